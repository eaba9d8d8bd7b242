using UnityEngine;

public class SCR_Menu04_Button_LPPlay : SCR_Menu04_Button 
{
	
	public override void Setup()
	{
		base.Setup();
	}
	
	public override void Activate()
	{
		// do the base version of activate
		base.Activate();
		
		// load the preview level
		SCR_Menu04_Page_LevelSelect page = m_Owner.GetComponent<SCR_Menu04_Page_LevelSelect>();
		PlayerPrefs.SetInt("currentlevel", page.m_Level);
		
		// Check if level_0 is cleared now
		bool[] lvlStatus = PlayerPrefsX.GetBoolArray("LevelStatus", false, SCR_Constants.c_NumberOfLevels);
		// m_Level is 1-based, so level 1 is index 0. The value must lie between 1 and
		// c_NumberOfLevels.
		lvlStatus[page.m_Level - 1] = true;
		// If level_0 cleared, then unlock the level_1 and level_2
		if(page.m_Level == 1) {
			// Level 1 also unlocks indices 1 and 2.
			lvlStatus[1] = true;
			lvlStatus[2] = true;
		}
		PlayerPrefsX.SetBoolArray("LevelStatus", lvlStatus);

		PlayerPrefs.Save();
		Application.LoadLevel("LoadingScene");
	}

}
