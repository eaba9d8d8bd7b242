/*
 * Store-menu button that returns to the main menu through m_MenuController.
 */
using UnityEngine;

public class SCR_GUI_Button_Back : SCR_GUIStore_Button
{
	public override void Activate ()
	{
		base.Activate();

		m_MenuController.BackToMainMenu();
	}
}
