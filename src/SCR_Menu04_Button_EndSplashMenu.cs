using UnityEngine;

public class SCR_Menu04_Button_EndSplashMenu : SCR_Menu04_Button 
{
	
	public override void Activate()
	{
		// do the base version of activate
		base.Activate();
		
		// load level in-game but no menu
		PlayerPrefs.SetInt("currentlevel", -1);
		Application.LoadLevel("LoadingScene");
	}
}
