/*
 * Keeps the mute, music, difficulty and sensitivity settings while the options screen is open.
 * Setup loads them from preferences, the toggle methods change them in memory and relabel their
 * buttons, and Quit writes them back. A change is kept only if Quit runs afterwards.
 */
using UnityEngine;

public class SCR_Menu02_Options : MonoBehaviour 
{
	private bool m_Muted = false;
	private bool m_MusicMuted = false;
	private int m_Difficulty;
	/// <summary>
	/// Held between m_SensitivityMIN and m_SensitivityMAX by Sensitvity, and changed in steps of
	/// m_SensitivityMod.
	/// </summary>
	private float m_Sensitivity;
	
	public float m_SensitivityMod;
	public float m_SensitivityMIN;
	public float m_SensitivityMAX;
	
	public SCR_Menu02_MuteSound m_SFXButton;
	public SCR_Menu02_MuteMusic m_MusicMuteButton;
	public SCR_Menu02_DifficultyButton m_DiffButton;
	
	public TextMesh m_SensitivityDisplay;
	
	void Start ()
	{
		
	}

	void Update ()
	{
		
	}
	
	public void Setup()
	{
		// Missing keys fall back to unmuted, difficulty 1 and sensitivity 1.
		m_Muted = PlayerPrefsX.GetBool("muted", false);
		m_MusicMuted = PlayerPrefsX.GetBool("MusicMute", false);
		m_Difficulty = PlayerPrefs.GetInt("difficulty", 1);
		m_Sensitivity = PlayerPrefs.GetFloat("sensitivity", 1);
	}
	
	public void Quit()
	{
		PlayerPrefsX.SetBool("muted", m_Muted);
		PlayerPrefsX.SetBool("MusicMute", m_MusicMuted);
		PlayerPrefs.SetInt("difficulty", m_Difficulty);
		PlayerPrefs.SetFloat("sensitivity", m_Sensitivity);
	}
	
	public void MuteSFX()
	{
		m_Muted = !m_Muted;
		
		if(m_Muted)
		{
			// The button reads "Off" when muted, because the label shows whether sound is playing.
			m_SFXButton.GetComponent<TextMesh>().text = "Off";
		}
		else
		{
			m_SFXButton.GetComponent<TextMesh>().text = "On";
		}
	}
	
	public void MuteMusic()
	{
		m_MusicMuted = !m_MusicMuted;
		
		if(m_MusicMuted)
		{
			m_MusicMuteButton.GetComponent<TextMesh>().text = "Off";
		}
		else
		{
			m_MusicMuteButton.GetComponent<TextMesh>().text = "On";
		}
	}
	
	public void ChangeDifficulty()
	{
		// Cycles 0, 1, 2 and back to 0. From Hard (2) it steps to 3, which wraps to 0 and shows
		// "Easy".
		m_Difficulty ++;
		
		if(m_Difficulty > 2)
		{
			m_Difficulty = 0;
		}
		
		switch(m_Difficulty)
		{
		case 0:
			m_DiffButton.GetComponent<TextMesh>().text = "Easy";
			break;
		case 1:
			m_DiffButton.GetComponent<TextMesh>().text = "Normal";
			break;
		case 2:
			m_DiffButton.GetComponent<TextMesh>().text = "Hard";
			break;
		}
	}
	
	public void Sensitvity(bool increase)
	{
		if(increase)
		{
			// Clamped after stepping. With a step of 0.1 and a maximum of 2, a value of 1.95
			// becomes 2.05 and then 2.
			m_Sensitivity += m_SensitivityMod;
			if(m_Sensitivity > m_SensitivityMAX)
				m_Sensitivity = m_SensitivityMAX;
		}
		else
		{
			m_Sensitivity -= m_SensitivityMod;
			if(m_Sensitivity < m_SensitivityMIN)
				m_Sensitivity = m_SensitivityMIN;
		}
		
		// "#0.00" always shows at least one integer digit and two decimals, for example 0.5 shows
		// as "0.50".
		m_SensitivityDisplay.text = m_Sensitivity.ToString("#0.00");
	}

}
