using UnityEngine;

/// <summary>
/// A spent casing from the player's shell pool (SCR_PlayerControl.DropShell).
/// </summary>
public class SCR_Shell : MonoBehaviour
{
	public eShellTypes m_ShellType;

	/// <summary>
	/// Puts the casing at the weapon's ejection point.
	/// </summary>
	public void DropShell( Vector3 position, Quaternion rotation, eShellTypes shellType )
	{
		m_ShellType = shellType;
		transform.position = position;
		transform.rotation = rotation;
		gameObject.SetActive( true );
	}
}
