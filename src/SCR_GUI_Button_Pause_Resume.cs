/*
 * Pause-menu button that asks the game manager to unpause the game.
 */
using UnityEngine;

public class SCR_GUI_Button_Pause_Resume : SCR_GUI_Button_PauseMenu
{
	public override void Activate ()
	{
		base.Activate ();

		SCR_GameManager.Instance().UnPauseGame();
	}
}
