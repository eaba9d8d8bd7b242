/*
 * Shows a coupon in the shared display object when pressed.
 */
using UnityEngine;

public class SCR_Menu2_CouponButton : SCR_MenuButton02 
{
	public Texture m_CouponTexture;
	
	public GameObject m_CouponObject;
	
	void Start()
	{
		
	}
	
	public override void Activate (SCR_MenuController ctlr)
	{
		base.Activate (ctlr);
		
		// Both fields are filled by the store controller when it creates this button for a coupon.
		m_CouponObject.renderer.material.mainTexture = m_CouponTexture;
		m_CouponObject.active = true;
	}
	
}
