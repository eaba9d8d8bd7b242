/*
 * Pause-menu button that calls Unpause(false), activates the stats screen and clears its
 * m_EndOfGame flag.
 */
using UnityEngine;

public class SCR_GUI_Button_Pause_Stats : SCR_GUI_Button_PauseMenu
{
	public SCR_EndLevelSplash m_StatsMenu;

	public override void Activate ()
	{
		base.Activate();

		m_PauseMenu.Unpause(false);
		m_StatsMenu.gameObject.SetActiveRecursively(true);
		m_StatsMenu.m_EndOfGame = false;
	}
}
