/*
 * Pages through coupons on the owning rewards page in the direction set in the inspector.
 */
using UnityEngine;

public class SCR_Menu04_Button_Coupon_Arrow : SCR_Menu04_Button
{
	public bool m_Increase;
	
	//----------------
	override public void Activate()	
	//----------------
	{
		base.Activate();
		
		m_Owner.GetComponent<SCR_Menu04_Page_Rewards>().ChangeCoupons(m_Increase);
	}
}
