/*
 * Shows a button for each unlocked level, using statuses loaded from saved data. Picking one
 * stores its number as the current level and loads the loading scene. The back button or Space
 * hides the menu and returns input to the navigator.
 */
using UnityEngine;

public class SCR_LevelSelectMenu : MonoBehaviour {
	private int m_NumofLevels;
	private bool[] levelUnlocked;
	
	public SCR_TapButton m_BackButton;
	
	public SCR_MainMenuNavigator m_MenuNavigator;
	
	// Use this for initialization
	void Start () {
		levelUnlocked = SCR_GameInfo.LoadLevelStatuses();
		// The count is fixed at Start, and UpdateLevels refreshes only the flags.
		m_NumofLevels = levelUnlocked.Length;

		// Pins the back button to the right edge, one button height down.
		m_BackButton.SetDefaultRect(new Rect(Screen.width - m_BackButton.guiTexture.pixelInset.width,
			m_BackButton.guiTexture.pixelInset.height,
			m_BackButton.guiTexture.pixelInset.width,
			m_BackButton.guiTexture.pixelInset.height));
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
		Rect buttonPos = new Rect(0, 0, 100, 100);
		for(int i = 0; i < m_NumofLevels; ++i)
		{
			if(levelUnlocked[i])
			{
				if( GUI.Button(buttonPos,"Level " + (i+1).ToString()) )
				{
					// Level numbers are stored one-based.
					PlayerPrefs.SetInt("currentlevel", i+1);
					PlayerPrefs.Save();
					Application.LoadLevel("LoadingScene");
				}
			}
			
			buttonPos.y += buttonPos.height;
			
			// Locked levels still take a slot. Rows wrap to the next column before the bottom:
			// with a 480-pixel screen, rows sit at y 0, 100, 200 and 300, then y 400 >= 380 starts
			// a new column.
			if(buttonPos.y >= Screen.height - buttonPos.height)
			{
				buttonPos.y = 0;
				buttonPos.x += buttonPos.width;
			}
		}
	}
	
	public void UpdateLevels()
	{
		levelUnlocked = SCR_GameInfo.LoadLevelStatuses();
	}
}
