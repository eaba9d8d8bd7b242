/*
 * Handles a weapon pickup after the base pickup logic runs. It shows the weapon name without its
 * first four characters. If the player already holds a weapon of the same name, that weapon gets
 * 10 ammo in its bag. Otherwise a deactivated new instance is appended to the player's weapon
 * array.
 */
using UnityEngine;

public class SCR_Pickup_Weapon : SCR_Pickup_Base {

	public GameObject m_Weapon;
	private bool AlreadyHas;
	
	public override void Pickup() {
		
		base.Pickup();

		if(m_Weapon) {
		
			if(m_Spawned) {
				m_Spawned.ShowIndicator(m_Weapon.name.Substring(4), 2.0f, new Vector2(Screen.width * .5f, Screen.height * .5f), eIndicatorTypes.eIT_Max, eGrenadeTypes.eGT_None);
			}

			AlreadyHas = false;

			// Instantiate names the copy after the prefab with a "(Clone)" suffix, and that name
			// is what gets compared with the held weapons.
			GameObject newWeapon = Instantiate(m_Weapon, Vector3.zero, Quaternion.identity) as GameObject;

			for( int i = 0; i < m_Player.m_Weapons.Length; ++i ) {
				if( newWeapon.name == m_Player.m_Weapons[i].name ) {
					AlreadyHas = true;
					Destroy(newWeapon);
					m_Player.m_Weapons[i].ModifyAmmoInBag(10);
					break;
				}
			}

			if( !AlreadyHas) {
	
				//get the old array
				SCR_Weapon_Base[] WepSlots = m_Player.m_Weapons;
	
				//get the existing array and make it one bigger!
				m_Player.m_Weapons = new SCR_Weapon_Base[WepSlots.Length + 1];
				for(int i = 0; i < WepSlots.Length; ++i) {
					m_Player.m_Weapons[i] = WepSlots[i];
				}
				m_Player.m_Weapons[m_Player.m_Weapons.Length - 1] = newWeapon.GetComponent<SCR_Weapon_Base>();
				newWeapon.SetActiveRecursively(false);
			}
		}
	}
	
}
