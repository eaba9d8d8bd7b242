/*
 * Store arrow button that scrolls the weapon button row one page left or right.
 */
using UnityEngine;

public class SCR_Menu2_Store_WeaponArrow : SCR_MenuButton02 
{
	public bool m_Right;
	
	public override void Activate (SCR_MenuController ctlr)
	{
		base.Activate (ctlr);
		
		ctlr.m_Store.SwitchWeaponPage(m_Right);
	}
}
