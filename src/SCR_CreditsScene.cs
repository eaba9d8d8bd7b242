/*
 * Shows the credits text in black and counts m_LevelTimer down; when it runs out it saves current
 * level -1 and loads the loading scene.
 */
using UnityEngine;

public class SCR_CreditsScene : MonoBehaviour {

	public GUIText m_WinText;
	public float m_LevelTimer = 10.0f;

	/// <summary>
	/// Sets the credits text colour to black.
	/// </summary>
	void Start() {
		m_WinText.material.color = Color.black;
 	}
	
	// Update is called once per frame
	void Update () {
		m_LevelTimer -= Time.deltaTime;
		
		if(m_LevelTimer <= 0)
		{
			PlayerPrefs.SetInt("currentlevel", -1);
			PlayerPrefs.Save();
			Application.LoadLevel("LoadingScene");
		}
	}
}
