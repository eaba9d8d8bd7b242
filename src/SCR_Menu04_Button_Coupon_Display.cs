/*
 * Closes the enlarged coupon view by showing page buttons 3 to 6 again and then hiding itself.
 */
using UnityEngine;

public class SCR_Menu04_Button_Coupon_Display : SCR_Menu04_Button
{
	//----------------
	override public void Activate()	
	//----------------
	{
		base.Activate();
		
		m_Owner.m_Buttons[3].gameObject.active = true;
		m_Owner.m_Buttons[4].gameObject.active = true;
		m_Owner.m_Buttons[5].gameObject.active = true;
		m_Owner.m_Buttons[6].gameObject.active = true;
		
		// This runs last, so this object ends hidden even if it is one of slots 3 to 6.
		gameObject.active = false;
	}
	
	//----------
	override public void Setup()
	//----------
	{
		base.Setup();
	}
}
