/*
 * Toggles mute, stored as the saved muted flag. Setup reads the flag to pick the overlay, and
 * Activate flips it, saves it and passes it to the audio manager when that object exists.
 */
using UnityEngine;

public class SCR_Menu04_Button_SoundToggle : SCR_Menu04_Button 
{
	private bool	m_Mute = false;
	public Texture[] m_Overlay;


	
	public override void Setup()
		{
			base.Setup();
	
			// work out which way we should be
			m_Mute = PlayerPrefsX.GetBool("muted", false);

			Debug.Log(m_Mute);

			if (!m_Mute)
			{
				// Overlay 0 shows sound on and overlay 1 shows muted.
				guiTexture.texture = m_Overlay[0];
			}
			else
			{
				guiTexture.texture = m_Overlay[1];
			}
		}
	
	
	public override void Activate()
		{
				// do the base version of activate
				base.Activate();
			
				m_Mute = !m_Mute;

				Debug.Log(m_Mute);
				PlayerPrefsX.SetBool("muted", m_Mute);
			
				if (GameObject.Find("MAN_AudioManager"))
				{
					SCR_AudioManager audioMan = SCR_AudioManager.Instance();
					audioMan.MuteSound(m_Mute);
				}
					
				if (!m_Mute)
				{
					guiTexture.texture = m_Overlay[0];
				}
				else
				{
					guiTexture.texture = m_Overlay[1];
				}
			
				PlayerPrefs.Save();

		}
}
