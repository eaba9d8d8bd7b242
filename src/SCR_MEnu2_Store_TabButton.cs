/*
 * Activates like its base button, then switches the store to m_Page.
 */
using UnityEngine;

public class SCR_MEnu2_Store_TabButton : SCR_MenuButton02 
{
	public int m_Page;
	
	public override void Activate( SCR_MenuController ctlr)
	{
		base.Activate (ctlr);
		ctlr.m_Store.SwitchPage(m_Page);
	}
}
