using UnityEngine;

/// <summary>
/// The score flash under the HUD's top bar (object "HUD_ScoreIndicator" with a GUIText). The HUD
/// places it and sets its font.
/// </summary>
public class SCR_ScoreIndicator : MonoBehaviour
{
	public float m_ShowTime = 1.0f;

	private float m_ShowTimer = 0.0f;

	void Start()
	{
		guiText.enabled = false;
	}

	void Update()
	{
		if( guiText.enabled )
		{
			m_ShowTimer -= Time.deltaTime;
			if( m_ShowTimer <= 0.0f )
			{
				guiText.enabled = false;
			}
		}
	}

	/// <summary>
	/// Shows the text for m_ShowTime seconds; a new score restarts the time.
	/// </summary>
	public void ShowIndicator( string text )
	{
		guiText.text = text;
		guiText.enabled = true;
		m_ShowTimer = m_ShowTime;
	}
}
