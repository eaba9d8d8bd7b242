// Stand-in for the first-person kit the game was built with: the player's input script, which
// hands input to the player's event handler.
using UnityEngine;

public class vp_FPInput : MonoBehaviour
{
	/// <summary>
	/// The event handler on the same player object.
	/// </summary>
	public vp_FPPlayerEventHandler Player
	{
		get { return GetComponent<vp_FPPlayerEventHandler>(); }
	}
}
