/*
 * Pause-menu button that reloads the currently loaded level from the start.
 */
using UnityEngine;

public class SCR_GUI_Button_Pause_Restart : SCR_GUI_Button_PauseMenu
{
	public override void Activate ()
	{
		base.Activate();

		Application.LoadLevel(Application.loadedLevel);
	}
}
