/*
 * Gives a random sum of money in steps of five on pickup: with MIN 1 and MAX 4 the roll is 1 to 3,
 * so the player gets 5, 10 or 15.
 */
using UnityEngine;

public class SCR_Pickup_Money  : SCR_Pickup_Base{

	public int m_MoneyToGive_MIN;
	public int m_MoneyToGive_MAX;
		
	int m_MoneyToGive;

	public override void Pickup()
	{
		base.Pickup();

		m_MoneyToGive = Random.Range(m_MoneyToGive_MIN, m_MoneyToGive_MAX);


		m_MoneyToGive *= 5;
		m_Player.ModifyMoney(m_MoneyToGive);
		
		if(m_Indicator)
		{
			m_Spawned.ShowIndicator("+" + m_MoneyToGive.ToString() + " Money!", 1.0f, new Vector2(Screen.width * 0.5f, Screen.height * 0.5f), eIndicatorTypes.eIT_Max, eGrenadeTypes.eGT_None);
		}
	}
}
