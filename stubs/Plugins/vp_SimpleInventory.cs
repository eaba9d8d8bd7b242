// Stand-in for the first-person kit the game was built with: the player's weapon inventory, with
// one status per weapon (by lowercase weapon name) and the ammo type loaded.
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

	private Dictionary<string, WeaponStatus> m_WeaponStatuses = new Dictionary<string, WeaponStatus>();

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
		}
		return status;
	}

	public void SwitchAmmo(eAmmoTypes ammoType)
	{
		AmmoType = ammoType;
	}
}
