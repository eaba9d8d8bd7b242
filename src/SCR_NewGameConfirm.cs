/*
 * New game confirmation panel. Cancel or Space closes it and returns input to the navigator.
 * Confirm or Return resets all level statuses and starts level 1 through the loading scene.
 */
using UnityEngine;

public class SCR_NewGameConfirm : MonoBehaviour {
	
	public SCR_TapButton m_CancelButton;
	public SCR_TapButton m_ConfirmButton;
	
	public SCR_MainMenuNavigator m_MenuNavigator;
	
	// Use this for initialization
	void Start () {
		// Confirm starts one button width right of centre and cancel one width left of it, leaving
		// a gap one button wide between them.
		m_ConfirmButton.SetDefaultRect(new Rect((Screen.width * 0.5f) + m_ConfirmButton.guiTexture.pixelInset.width,
			Screen.height * 0.5f,
			m_ConfirmButton.guiTexture.pixelInset.width,
			m_ConfirmButton.guiTexture.pixelInset.height));
		
		m_CancelButton.SetDefaultRect(new Rect((Screen.width * 0.5f) - m_CancelButton.guiTexture.pixelInset.width,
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
			SCR_GameInfo.ResetLevelStatuses();
			PlayerPrefs.SetInt("currentlevel", 1);
			PlayerPrefs.Save();
			Application.LoadLevel("LoadingScene");
		}
	}
}
