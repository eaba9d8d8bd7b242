/*
 * Opens a hidden submenu when pressed and marks the controller as inside a menu. Buttons with
 * particular object names also preload a level into that submenu.
 */
using UnityEngine;

public class SCR_Menu02_GenericButton : SCR_MenuButton02 
{
	public GameObject m_SubMenu;
	
	public virtual void Start()
	{
		// The submenu stays hidden until this button is activated.
		m_SubMenu.SetActiveRecursively(false);
	}
	
	public override void Activate (SCR_MenuController ctlr)
	{
		base.Activate (ctlr);
		
		ctlr.EnterExitMenu(true);
		m_SubMenu.SetActiveRecursively(true);
		// Chosen by object name. New Game always starts at level 1, and Resume reads the saved
		// "currentlevel", which is 0 when the key is missing. Level 0 shows the fallback
		// description.
		if(gameObject.name == "Button_NewGame")
		{
			m_SubMenu.GetComponent<SCR_Menu02_LevelSubmenu>().SetLevelNumber(1);
		}
		else if(gameObject.name == "Button_Resume")
		{
			m_SubMenu.GetComponent<SCR_Menu02_LevelSubmenu>().SetLevelNumber(PlayerPrefs.GetInt("currentlevel"));			
		}
	}
}
