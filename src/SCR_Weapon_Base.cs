using UnityEngine;

/// <summary>
/// A weapon object of the player: its clip and bag counters, the ammo type it fires, and where its
/// casings drop.
/// </summary>
public class SCR_Weapon_Base : MonoBehaviour
{
	public int m_AmmoInClip;
	public int m_AmmoInBag;
	public eAmmoTypes m_AmmoType = eAmmoTypes.eAT_Normal;
	public float m_Range = 100.0f;
	public Vector3 m_ShellStartPos;
	public eShellTypes m_ShellType;

	public int GetAmmoInClip()
	{
		return m_AmmoInClip;
	}

	public int GetAmmoInBag()
	{
		return m_AmmoInBag;
	}

	public void ModifyAmmoInBag( int amount )
	{
		m_AmmoInBag += amount;
	}

	public void SwitchAmmo( eAmmoTypes ammoType )
	{
		m_AmmoType = ammoType;
	}

	/// <summary>
	/// True when the first thing along the weapon's aim within m_Range belongs to an enemy (its
	/// root is tagged "Enemy", as SCR_HitObject tells enemy hits).
	/// </summary>
	public bool HasTarget()
	{
		RaycastHit hit;
		if( Physics.Raycast( new Ray( transform.position, transform.forward ), out hit, m_Range ) )
		{
			return hit.transform.root.tag == "Enemy";
		}
		return false;
	}
}
