// Stand-in for the first-person kit the game was built with: the player's event handler, through
// which scripts ask the kit to act (switch to the next weapon, reload).
using UnityEngine;

public class vp_FPPlayerEventHandler : MonoBehaviour
{
	public vp_Attempt SetNextWeapon = new vp_Attempt(null);
	public vp_Activity Reload = new vp_Activity(null);

	void Awake()
	{
		SetNextWeapon = new vp_Attempt(() => GetComponent<vp_SimpleInventory>().SetNextWeapon());
		Reload = new vp_Activity(OnStart_Reload);
	}

	/// <summary>
	/// Fills the weapon in hand up to its MaxAmmo from the player's ammo of the loaded type;
	/// false when no weapon is in hand or no round goes in.
	/// </summary>
	bool OnStart_Reload()
	{
		vp_SimpleInventory inventory = GetComponent<vp_SimpleInventory>();
		SCR_PlayerStats stats = GetComponent<SCR_PlayerStats>();
		vp_SimpleInventory.WeaponStatus weapon = inventory.GetCurrentWeaponStatus();
		if (weapon == null)
		{
			return false;
		}

		int left = stats.GetAmmoAmmount(inventory.AmmoType);
		int rounds = Mathf.Clamp(weapon.MaxAmmo - weapon.LoadedAmmo, 0, left);
		weapon.LoadedAmmo += rounds;
		stats.SetAmmoAmmount(inventory.AmmoType, left - rounds);
		return rounds > 0;
	}
}

/// <summary>
/// A one-off request to the kit; Try answers whether it was done.
/// </summary>
public class vp_Attempt
{
	private System.Func<bool> m_Try;

	public vp_Attempt(System.Func<bool> tryIt)
	{
		m_Try = tryIt;
	}

	public bool Try()
	{
		return m_Try != null && m_Try();
	}
}

/// <summary>
/// An activity of the kit that lasts a while (e.g. reloading); TryStart answers whether it started.
/// </summary>
public class vp_Activity
{
	private System.Func<bool> m_Start;

	public vp_Activity(System.Func<bool> start)
	{
		m_Start = start;
	}

	public bool TryStart()
	{
		return m_Start != null && m_Start();
	}
}
