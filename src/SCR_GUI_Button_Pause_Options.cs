/*
 * Pause-menu button that calls Unpause(false), then activates the options menu object and calls
 * its Setup.
 */
using UnityEngine;

public class SCR_GUI_Button_Pause_Options : SCR_GUI_Button_PauseMenu
{
	public SCR_Menu_Pause_Options m_OptionsMenu;

	public override void Activate ()
	{
		base.Activate();
		m_PauseMenu.Unpause(false);
		m_OptionsMenu.gameObject.SetActiveRecursively(true);
		m_OptionsMenu.Setup();
	}
}
