/*
 * Holds the 3D options menu's settings in fields. Setup loads mute, difficulty and sensitivity
 * from PlayerPrefs. The mute, difficulty and sensitivity buttons call the toggle and step methods,
 * which change the fields and the button texts. Quit writes the fields back under the same keys.
 * Setup only reads values, so the displayed texts change only when a toggle or step runs.
 */
using UnityEngine;

public class SCR_Menu03_OptionsMenu : MonoBehaviour
{
	private bool m_Muted;
	private bool m_MusicMuted;
	private int m_Difficulty;
	private float m_Sensitivity;
	
	/// <summary>
	/// This is the step applied on each sensitivity press, and after each step the value is clamped
	/// to the range m_SensitivityMIN to m_SensitivityMAX.
	/// </summary>
	public float m_SensitivityMod;
	public float m_SensitivityMIN;
	public float m_SensitivityMAX;
	
	public SCR_Menu03_Button_MuteSFX m_SFXButton;
	public SCR_Menu03_Button_MuteMusic m_MusicMuteButton;
	public SCR_Menu03_Button_Difficulty m_DiffButton;
	public TextMesh m_SensitivityDisplay;
	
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
		m_Muted = PlayerPrefsX.GetBool("muted", false);
		m_MusicMuted = PlayerPrefsX.GetBool("MusicMute", false);
		// When no difficulty has been stored, this defaults to 1, which the switch below shows as
		// Normal.
		m_Difficulty = PlayerPrefs.GetInt("difficulty", 1);
		m_Sensitivity = PlayerPrefs.GetFloat("sensitivity", 1.0f);
	}
	
	//-------------
	// Called when hte user leaves the submenu
	//-------------
	public void Quit()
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
		// Muted shows "Off" and unmuted shows "On"; the text goes on the TextMesh of the button's
		// own object.
		m_Muted = !m_Muted;
		
		if (m_Muted)
		{
			m_SFXButton.GetComponent<TextMesh>().text = "Off";
		}
		else
		{
			m_SFXButton.GetComponent<TextMesh>().text = "On";
		}
	}
	
	//------------------------
	public void MuteMusic()
	//------------------------
	{
		m_MusicMuted = !m_MusicMuted;
		
		if (m_MusicMuted)
		{
			m_MusicMuteButton.GetComponent<TextMesh>().text = "Off";
		}
		else
		{
			m_MusicMuteButton.GetComponent<TextMesh>().text = "On";
		}
	}
		
	//------------------------
	public void ChangeDifficulty()
	//------------------------
	{
		// Cycles 0, 1, 2 and then back to 0, matching Easy, Normal and Hard below.
		++m_Difficulty;
		if (m_Difficulty > 2)
		{
			m_Difficulty = 0;
		}
		
		// Set the text on the button
		switch (m_Difficulty)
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
	
	//------------------------
	public void Sensitvity(bool increase)
	//------------------------
	{
		// Increase and toss it in the clamps
		if (increase)
		{
			// Example: with a mod of 0.1, a max of 2.0 and a value of 1.95, the value becomes 2.05
			// and is clamped to 2.0, which is shown as "2.00".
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
}
