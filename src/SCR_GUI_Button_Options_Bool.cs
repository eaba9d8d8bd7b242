/*
 * Pause-menu button that reports itself and its fixed m_Bool value to the options menu.
 */
using UnityEngine;

public class SCR_GUI_Button_Options_Bool : SCR_GUI_Button_PauseMenu
{
	public SCR_Menu_Pause_Options m_OptionsMenu;
	public bool m_Bool;

	public override void Activate ()
	{
		base.Activate ();

		m_OptionsMenu.BoolButtonPressed(this, m_Bool);
	}
}
