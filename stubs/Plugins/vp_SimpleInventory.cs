// Stand-in for the first-person kit the game was built with: the player's weapon inventory, with
// one status per weapon (by lowercase weapon name), the weapon in hand and the ammo type loaded.
using UnityEngine;
using System.Collections.Generic;

public class vp_SimpleInventory : MonoBehaviour
{
	public class WeaponStatus
	{
		public int Have = 0;
		public int MaxAmmo = 0;
		public int LoadedAmmo = 0;
	}

	public eAmmoTypes AmmoType = eAmmoTypes.eAT_Normal;

	/// <summary>
	/// The name of the weapon in hand; empty until the first weapon change.
	/// </summary>
	public string CurrentWeapon = "";

	private Dictionary<string, WeaponStatus> m_WeaponStatuses = new Dictionary<string, WeaponStatus>();
	// The names in the order they were first asked for, which is the order weapons change in.
	private List<string> m_WeaponNames = new List<string>();

	/// <summary>
	/// The status of the named weapon; a weapon not asked for before starts not had and empty.
	/// </summary>
	public WeaponStatus GetWeaponStatus(string name)
	{
		WeaponStatus status;
		if (!m_WeaponStatuses.TryGetValue(name, out status))
		{
			status = new WeaponStatus();
			m_WeaponStatuses[name] = status;
			m_WeaponNames.Add(name);
		}
		return status;
	}

	/// <summary>
	/// The status of the weapon in hand, or null while no weapon is in hand.
	/// </summary>
	public WeaponStatus GetCurrentWeaponStatus()
	{
		return m_WeaponStatuses.ContainsKey(CurrentWeapon) ? m_WeaponStatuses[CurrentWeapon] : null;
	}

	/// <summary>
	/// Takes the next weapon after the one in hand that the player has, going round the list;
	/// false when there is no other weapon to take.
	/// </summary>
	public bool SetNextWeapon()
	{
		int current = m_WeaponNames.IndexOf(CurrentWeapon);
		for (int i = 1; i <= m_WeaponNames.Count; i++)
		{
			string name = m_WeaponNames[(current + i) % m_WeaponNames.Count];
			if (name != CurrentWeapon && m_WeaponStatuses[name].Have > 0)
			{
				CurrentWeapon = name;
				return true;
			}
		}
		return false;
	}

	public void SwitchAmmo(eAmmoTypes ammoType)
	{
		AmmoType = ammoType;
	}
}
