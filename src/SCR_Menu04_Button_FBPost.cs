/*
 * Opens a share dialog with a fixed link, name, picture and caption, then reports the press to the
 * stat manager.
 */
using UnityEngine;
using System.Collections.Generic;

public class SCR_Menu04_Button_FBPost: SCR_Menu04_Button 
{

	#region event functions
	
	public override void Activate()
	{
		// do the base version of activate
		base.Activate();

		// Hook up
		Dictionary<string, string> param = new Dictionary<string, string>() {
			{"link", "http://www.studio.example/"},
			{"name", "DeadCorps"},
			{"picture", "http://www.studio.example/images/dead-corps-market-icon.png"},
			{"caption", "Saving humanity, one zombie at a time!" },
		};
		// The dialog opens first and the stat is sent after it, on every press.
		FacebookCombo.showDialog("stream.publish", param);

		// track the button press
		SCR_StatManager.Instance().SendFacebookStat();
	}
	#endregion
}
