/*
 * Runs the pause menu's options panel. Setup copies the pause menu's panel rectangle, loads the
 * settings from PlayerPrefs, lays out the music and SFX rows relative to screen size and writes
 * their On/Off texts. Bool button presses arrive through BoolButtonPressed, which toggles by
 * button name and saves at once. The difficulty and sensitivity methods change only fields and
 * texts, and reach PlayerPrefs on the next Save.
 */
using UnityEngine;

public class SCR_Menu_Pause_Options : MonoBehaviour
{
	public SCR_PauseMenu	m_PauseMenu;
	
	private bool m_Muted;
	private bool m_MusicMuted;
	private int m_Difficulty;
	private float m_Sensitivity;
	
	public float m_SensitivityMod;
	public float m_SensitivityMIN;
	public float m_SensitivityMAX;
	
	public SCR_GUI_Button_Options_Bool m_SFXButton;
	public GUIText m_SFXLable;
	
	public SCR_GUI_Button_Options_Bool m_MusicMuteButton;
	public GUIText m_MusicLable;
	
	public GUIText m_DiffButton;
	public GUIText m_DiffLable;
	
	public GUIText m_SensitivityDisplay;
	public GUIText m_SensitivityLable;
	
	//---------
	void Start ()
	//---------
	{
	}

	//-------------
	void Update ()
	//-------------
	{	
	}
	
	//-------------
	// SetUp
	//-------------
	public void Setup()
	{
		guiTexture.pixelInset = m_PauseMenu.guiTexture.pixelInset;
		
		m_Muted = PlayerPrefsX.GetBool("muted", false);
		m_MusicMuted = PlayerPrefsX.GetBool("MusicMute", false);
		// Defaults to 0 here, which the next line shows as Easy; any stored value other than 1 or
		// 2 also shows as Easy.
		m_Difficulty = PlayerPrefs.GetInt("difficulty", 0);
		m_Sensitivity = PlayerPrefs.GetFloat("sensitivity", 1.0f);
		m_DiffButton.text = m_Difficulty == 1 ? "Normal" : m_Difficulty == 2 ? "Hard" : "Easy";
		m_SensitivityDisplay.text = m_Sensitivity.ToString("#0.00");
		
		
		// The layout uses screen fractions: on a 1000x800 screen the music label sits at (240,
		// 544) and its On/Off text at (600, 544), and the SFX row sits at y 496.
		Vector2 pos = Vector2.zero;
		
		// Set the location of the first text label
		pos.x = Screen.width*0.24f;
		pos.y = Screen.height*0.68f;
		m_MusicLable.pixelOffset = pos;
		
		// Setup the button for Music mute
		pos.x = Screen.width*0.60f;
		m_MusicMuteButton.guiText.pixelOffset = pos;

		// Set the location of the bool text label
		pos.x = Screen.width*0.24f;
		pos.y = Screen.height*0.62f;
		m_SFXLable.pixelOffset = pos;
		
		// Setup the button for SFX mute
		pos.x = Screen.width*0.60f;
		m_SFXButton.guiText.pixelOffset = pos;
		
		// Each row's hit rect spans 24% to 68% of the width and is 5% of the height tall, for
		// example x 240, y 544, 440 by 40 on a 1000x800 screen.
		Rect temp = new Rect();
		temp.x = Screen.width*0.24f;
		temp.y = Screen.height*0.68f;
		temp.width = Screen.width*0.44f;
		temp.height = Screen.height*0.05f;
		m_MusicMuteButton.SetRect(temp);
		
		temp.x = Screen.width*0.24f;
		temp.y = Screen.height*0.62f;
		temp.width = Screen.width*0.44f;
		temp.height = Screen.height*0.05f;		
		m_SFXButton.SetRect(temp);
		
		if (m_MusicMuted)
		{
			m_MusicMuteButton.guiText.text = "Off";
		}
		else
		{
			m_MusicMuteButton.guiText.text = "On";
		}
		
		if (m_Muted)
		{
			m_SFXButton.guiText.text = "Off";
		}
		else
		{
			m_SFXButton.guiText.text = "On";
		}
	}
	
	//-------------
	// Called when hte user leaves the submenu
	//-------------
	public void Save()
	{
		PlayerPrefsX.SetBool("muted", m_Muted);
		PlayerPrefsX.SetBool("MusicMute", m_MusicMuted);
		PlayerPrefs.SetInt("difficulty", m_Difficulty);
		PlayerPrefs.SetFloat("sensitivity", m_Sensitivity);
	}

	//------------------------
	public void MuteSFX()
	//------------------------
	{
		m_Muted = !m_Muted;
		
		if (m_Muted)
		{
			m_SFXButton.guiText.text = "Off";
		}
		else
		{
			m_SFXButton.guiText.text = "On";
		}
	}
	
	//------------------------
	public void MuteMusic()
	//------------------------
	{
		m_MusicMuted = !m_MusicMuted;
		
		if (m_MusicMuted)
		{
			m_MusicMuteButton.guiText.text = "Off";
		}
		else
		{
			m_MusicMuteButton.guiText.text = "On";
		}
		
		// Unlike MuteSFX, this method also pushes the music state to the audio manager straight
		// away.
		SCR_AudioManager.Instance().MuteMusic(m_MusicMuted);
	}
		
	//------------------------
	public void ChangeDifficulty()
	//------------------------
	{
		// Cycles 0, 1, 2 and back to 0, and the new value is not stored until Save runs.
		++m_Difficulty;
		if (m_Difficulty > 2)
		{
			m_Difficulty = 0;
		}
		
		// Set the text on the button
		switch (m_Difficulty)
		{	
			case 0:
				m_DiffButton.guiText.text = "Easy";
			break;
		
			case 1:
				m_DiffButton.guiText.text = "Normal";
			break;
		
			case 2:
				m_DiffButton.guiText.text = "Hard";
			break;
		}
	}
	
	//------------------------
	public void Sensitvity(bool increase)
	//------------------------
	{
		// Increase and toss it in the clamps
		if (increase)
		{
			// Clamped on each step: with a mod of 0.25 and a min of 0.5, a value of 0.6 drops to
			// 0.35 and is raised to 0.5, which is shown as "0.50".
			m_Sensitivity += m_SensitivityMod;
			if (m_Sensitivity > m_SensitivityMAX)
			{
				m_Sensitivity = m_SensitivityMAX;
			}
		}
		// Decrease and toss it in the clamps
		else
		{
			m_Sensitivity -= m_SensitivityMod;
			if (m_Sensitivity < m_SensitivityMIN)
			{
				m_Sensitivity = m_SensitivityMIN;
			}
		}
	
		m_SensitivityDisplay.text = m_Sensitivity.ToString("#0.00");
	}
		
	/// <summary>
	/// Handles button functions for boolean options
	/// </summary>
	/// <param name='button'>
	/// Button.
	/// </param>
	/// <param name='buttonBool'>
	/// Button bool.
	/// </param>
	public void BoolButtonPressed(SCR_GUI_Button_Options_Bool button, bool buttonBool)
	{
		// Dispatch is by GameObject name, so renaming either button in the scene stops its toggle;
		// Save still runs for any button.
		if (button.name == "MuteMusicButton")
		{
			MuteMusic();
		}
		else if (button.name == "MuteSFXButton")
		{
			MuteSFX();
		}
		
		Save();
	}
	
	/// <summary>
	/// Raises the GUI event.
	/// </summary>
	void OnGUI()
	{
		// A 100x100 rect at the screen centre in GUI coordinates, and the second button sits 100
		// pixels to its right.
		Rect temp = new Rect(Screen.width*0.5f, Screen.height*0.5f, 100.0f, 100.0f);
		if(GUI.Button(temp, "Exit"))
		{
			SCR_GameManager.Instance().UnPauseGame();
		}
		
		temp.x += 100.0f;
		if (GUI.Button(temp, "invulnerable"))
		{
			SCR_PlayerStats player = SCR_GameManager.Instance().GetPlayer();
			// Flips the player's invulnerability flag on each click.
			player.m_Invulnerable = !player.m_Invulnerable;
		}
	}
}
