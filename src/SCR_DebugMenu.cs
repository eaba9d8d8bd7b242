/*
 * Debug overlay with buttons that unlock all levels or reset level statuses. The back button or
 * Space hides it and lets the main menu navigator take input again.
 */
using UnityEngine;

public class SCR_DebugMenu : MonoBehaviour {
	
	public SCR_TapButton m_BackButton;
	
	public SCR_MainMenuNavigator m_MenuNavigator;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if(m_BackButton.IsFingerDown() || Input.GetKeyDown(KeyCode.Space))
		{
			m_MenuNavigator.m_InMenu = false;
			gameObject.SetActiveRecursively(false);
		}
	}
	
	void OnGUI()
	{
		Rect buttonPos = new Rect(Screen.width*0.5f - 100, Screen.height*0.5f, 100, 100);
		if( GUI.Button(buttonPos,"UnlockAllLevels") )
		{
			SCR_GameInfo.UnlockAllLevels();
		}
		// The second button sits right next to the first. Both are 100 by 100 pixels, starting at
		// the screen centre.
		buttonPos.x += 100;
		if( GUI.Button(buttonPos,"ResetLevels") )
		{
			SCR_GameInfo.ResetLevelStatuses();
		}
	}
}
