/*
 * Adds flares to the first grenade slot that holds the flare type, or to the stored count in
 * PlayerPrefs when no slot holds it, then shows the amount picked up.
 */
using UnityEngine;

public class SCR_Pickup_Flare : SCR_Pickup_Base {

	public int m_Count;
	
	public override void Pickup()
	{
		base.Pickup();

		eGrenadeTypes type = eGrenadeTypes.eGT_Flare;

		if(m_Player.m_Inventory.m_GrenadeSlot01 == type)
		{
			m_Player.m_Inventory.m_Grenade01_Count += m_Count;
		}
		else if(m_Player.m_Inventory.m_GrenadeSlot02 == type)
		{
			m_Player.m_Inventory.m_Grenade02_Count += m_Count;
		}
		else if(m_Player.m_Inventory.m_GrenadeSlot03 == type)
		{
			m_Player.m_Inventory.m_Grenade03_Count += m_Count;
		}
		else
		{
            // An absent key counts as 3, so a first pickup of 2 stores 5.
            PlayerPrefs.SetInt("grenadecount" + type.ToString(), PlayerPrefs.GetInt("grenadecount" + type.ToString(), 3) + m_Count);
		}

		if(m_Indicator)
		{
			m_Spawned.ShowIndicator("+" + m_Count.ToString() + " Flares!", 1.0f, new Vector2(Screen.width * 0.5f, Screen.height * 0.5f), eIndicatorTypes.eIT_Flare, eGrenadeTypes.eGT_None);
		}
	}
}
