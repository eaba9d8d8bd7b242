using UnityEngine;

public class SCR_Menu04_Button_EndSplashAgain : SCR_Menu04_Button 
{
	
	public override void Activate()
	{
		// do the base version of activate
		base.Activate();
		
		// load level in-game but no menu
		PlayerPrefs.SetInt("currentlevel", Application.loadedLevel - 1);
		PlayerPrefs.Save();
		Application.LoadLevel("LoadingScene");
	}
}
