using UnityEngine;

public class SCR_Menu04_Button_SendEmail : SCR_Menu04_Button 
{
	#region event functions
	
	public override void Activate()
	{
		// do the base version of activate
		base.Activate();

		// The body is pre-encoded, with %20 for spaces in the mailto URL.
		Application.OpenURL("mailto:" + "INSERT%20EMAIL%20ADDRESS%20HERE" + "?subject=DeadCorps&body=Come%20join%20us!");

		// track the button press
		SCR_StatManager.Instance().SendEmailStat();
	}
	#endregion
}
