/*
 * Each time the end screen is enabled, fills its child GUI text with the player's score.
 */
using UnityEngine;

public class SCR_LevelEndScreen : MonoBehaviour {

	GUIText m_LevelEndText;
	
	// Use this for initialization
	void Awake () {
	
		m_LevelEndText = transform.GetComponentInChildren<GUIText>();
        m_LevelEndText.pixelOffset = new Vector2(Screen.width, Screen.height);


	}
	
	void OnEnable () {
   
        // Awake runs before the first OnEnable, so m_LevelEndText is already set here.
        m_LevelEndText.text = "LevelCompleted!\nyour score is: " + SCR_GameManager.Instance().GetPlayer().GetScore();


	}
	

}
