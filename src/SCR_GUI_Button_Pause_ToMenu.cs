/*
 * Pause-menu button that restores normal time scale, saves the player's money to PlayerPrefs, then
 * calls Unpause(false) and ends the level through the game manager.
 */
using UnityEngine;

public class SCR_GUI_Button_Pause_ToMenu : SCR_GUI_Button_PauseMenu
{
	public override void Activate()
	{
		base.Activate();
		
		
		Time.timeScale= 1;
		PlayerPrefs.SetInt("playermoneytotal", SCR_GameManager.Instance().GetPlayer().GetMoney());
        PlayerPrefs.Save();
		m_PauseMenu.Unpause(false);
		SCR_GameManager.Instance().EndLevel(false);
	}
}
