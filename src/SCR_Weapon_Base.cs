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

	/// <summary>
	/// The weapon in the player's hand (under the first-person kit) counts the rounds the kit has
	/// loaded in the weapon in hand; any other weapon its own counter.
	/// </summary>
	public int GetAmmoInClip()
	{
		vp_SimpleInventory kit = transform.root.GetComponent<vp_SimpleInventory>();
		if( kit != null && kit.GetCurrentWeaponStatus() != null )
			return kit.GetCurrentWeaponStatus().LoadedAmmo;
		return m_AmmoInClip;
	}

	/// <summary>
	/// The weapon in the player's hand counts the player's rounds of the ammo type the kit has
	/// loaded; any other weapon its own counter.
	/// </summary>
	public int GetAmmoInBag()
	{
		vp_SimpleInventory kit = transform.root.GetComponent<vp_SimpleInventory>();
		if( kit != null )
			return transform.root.GetComponent<SCR_PlayerStats>().GetAmmoAmmount( kit.AmmoType );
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
