/*
 * Rotates the menu left or right. Leaving the current view also closes the store if it is open,
 * and closes the options screen after writing its values back.
 */
using UnityEngine;

public class SCR_Menu02_NavigateButton : SCR_MenuButton02 
{
	public bool m_Right;
	
	public override void Activate (SCR_MenuController ctlr)
	{
		base.Activate (ctlr);
		
		ctlr.Rotate(m_Right);
		if(ctlr.m_Store.m_InStore)
		{
			ctlr.m_Store.QuitStore();
			// Clears the controller's menu flag so other buttons, such as level buttons, respond
			// again.
			ctlr.m_InMenu = false;
		}
		
		if(ctlr.m_Options.enabled)
		{
			// Quit writes the option values to preferences before the options object is hidden.
			ctlr.m_Options.Quit();
			ctlr.m_Options.gameObject.SetActiveRecursively(false);
		}
	}
}
