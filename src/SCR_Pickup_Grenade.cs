/*
 * Picks grenade type 0 or 1 at random and adds m_Count of it to the first slot holding that type,
 * or to its stored PlayerPrefs count, then shows the count with that type's icon.
 */
using UnityEngine;

public class SCR_Pickup_Grenade : SCR_Pickup_Base {

	public int m_Count;

	public override void Pickup()
	{
		base.Pickup();

		// Integer Random.Range excludes the maximum, so only 0 and 1 can be rolled.
		int type = Random.Range(0, 2);

		if((int)m_Player.m_Inventory.m_GrenadeSlot01 == type)
		{
			m_Player.m_Inventory.m_Grenade01_Count += m_Count;
		}
		else if((int)m_Player.m_Inventory.m_GrenadeSlot02 == type)
		{
			m_Player.m_Inventory.m_Grenade02_Count += m_Count;
		}
		else if((int)m_Player.m_Inventory.m_GrenadeSlot03 == type)
		{
			m_Player.m_Inventory.m_Grenade03_Count += m_Count;
		}
		else
		{
            PlayerPrefs.SetInt("grenadecount" + ((eGrenadeTypes)type).ToString(), PlayerPrefs.GetInt("grenadecount" + ((eGrenadeTypes)type).ToString(), 3) + m_Count);
		}
		
		if(m_Indicator)
		{
			m_Spawned.ShowIndicator("+" + m_Count.ToString(), 1.0f, new Vector2(Screen.width * 0.5f, Screen.height * 0.5f), eIndicatorTypes.eIT_Grenade, (eGrenadeTypes)type);
		}
	}
}
