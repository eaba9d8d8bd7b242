/*
 * Level-select button that labels itself "Level N" and opens its submenu set to that level.
 */
using UnityEngine;

public class SCR_Menu02_LevelButton : SCR_Menu02_GenericButton 
{
	public int m_LevelNumber;
	
	public override void Start()
	{
		base.Start();
		transform.GetComponentInChildren<TextMesh>().text = "Level " + m_LevelNumber.ToString();
		
	}
	public override void Activate (SCR_MenuController ctlr)
	{
		// Ignored while the controller is already inside a menu, so a second level cannot be
		// opened over an open submenu.
		if(!ctlr.m_InMenu)
		{
			base.Activate (ctlr);
			// Runs after the base opening so this button's own number is the last one applied.
			m_SubMenu.GetComponent<SCR_Menu02_LevelSubmenu>().SetLevelNumber(m_LevelNumber);
		}
	}
}
