/*
 * Resume confirmation panel. Cancel or Space closes it. Confirm or Return starts the highest
 * unlocked level through the loading scene.
 */
using UnityEngine;

public class SCR_ResumeConfirm : MonoBehaviour {

	public SCR_TapButton m_CancelButton;
	public SCR_TapButton m_ConfirmButton;

	public SCR_MainMenuNavigator m_MenuNavigator;

	// Use this for initialization
	void Start () {
		m_ConfirmButton.SetDefaultRect(new Rect((Screen.width * 0.5f) + m_ConfirmButton.guiTexture.pixelInset.width,
			Screen.height * 0.5f,
			m_ConfirmButton.guiTexture.pixelInset.width,
			m_ConfirmButton.guiTexture.pixelInset.height));

		// Cancel is placed from 40% of the width rather than the centre, so on an 800-wide screen
		// its x is 320 minus its width.
		m_CancelButton.SetDefaultRect(new Rect((Screen.width * 0.4f) - m_CancelButton.guiTexture.pixelInset.width,
			Screen.height * 0.5f,
			m_CancelButton.guiTexture.pixelInset.width,
			m_CancelButton.guiTexture.pixelInset.height));
	}
	
	// Update is called once per frame
	void Update () {
		if(m_CancelButton.IsFingerDown() || Input.GetKeyDown(KeyCode.Space))
		{
			m_MenuNavigator.m_InMenu = false;
			gameObject.SetActiveRecursively(false);
		}
		if(m_ConfirmButton.IsFingerDown() || Input.GetKeyDown(KeyCode.Return))
		{
			bool[] levels = SCR_GameInfo.LoadLevelStatuses();

			int numToStart = 0;

			// Scans from the end for the last unlocked entry. Statuses {true, true, false} give
			// level 2; if none is unlocked, the result stays 0.
			for(int i = levels.Length-1; i >= 0; --i)
			{
				if(levels[i])
				{
					numToStart = i+1;
					break;
				}
			}
			
			PlayerPrefs.SetInt("currentlevel", numToStart);
			PlayerPrefs.Save();
			Application.LoadLevel("LoadingScene");
		}
	}
}
