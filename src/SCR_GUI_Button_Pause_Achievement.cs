/*
 * Pause-menu button that shows achievements through the game manager's m_GC object.
 */
using UnityEngine;

public class SCR_GUI_Button_Pause_Achievement : SCR_GUI_Button_PauseMenu
{
	public override void Activate ()
	{
		base.Activate ();

		SCR_GameManager.Instance().m_GC.ShowAchievements();
	}
}
