/*
 * Heals the player by a fixed inspector amount on pickup and shows that amount if an indicator was
 * spawned.
 */
using UnityEngine;

public class SCR_Pickup_Health : SCR_Pickup_Base {


	public int m_HealthBonus;


	public override void Pickup()
	{
		base.Pickup();

		m_Player.ModifyHealth(m_HealthBonus);
		if(m_Spawned)
		{
			m_Spawned.ShowIndicator("+" + m_HealthBonus.ToString() + " Health!", 1.0f, new Vector2(Screen.width * 0.5f, Screen.height * 0.5f), eIndicatorTypes.eIT_Health, eGrenadeTypes.eGT_None);
		}
	}
	
}
