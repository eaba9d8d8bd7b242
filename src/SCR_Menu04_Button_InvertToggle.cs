/*
 * Toggles inverted controls. The setting is saved as InverControl: 1 for normal, -1 for inverted,
 * with normal as the default. Setup reads it to pick the overlay, and Activate flips it, saves it
 * and, when a game manager object exists, applies it to the player.
 */
using UnityEngine;

public class SCR_Menu04_Button_InvertToggle : SCR_Menu04_Button 
{
	private bool m_On = false;
	public Texture[] m_Overlay;
	
	public override void Setup()
	{
		base.Setup();
		
		// work out which way we should be
		int currentOption = PlayerPrefs.GetInt("InverControl", 1);
		
		if (currentOption == 1)
		{
			m_On = false;
			// Overlay 1 shows normal controls and overlay 0 shows inverted controls.
			guiTexture.texture = m_Overlay[1];
		}
		else
		{
			m_On = true;
			guiTexture.texture = m_Overlay[0];
		}
	}
	
	
	public override void Activate()
	{
		// do the base version of activate
		base.Activate();
		
		if (m_On)
		{
			guiTexture.texture = m_Overlay[1];
			PlayerPrefs.SetInt("InverControl", 1);
			m_On = false;
		}
		else
		{
			guiTexture.texture = m_Overlay[0];
			PlayerPrefs.SetInt("InverControl", -1);
			m_On = true;
		}
		
		if (GameObject.Find("MAN_GameManager"))
		{
			if (m_On)
			{
				SCR_GameManager.Instance().GetPlayer().controls.SetInvert(-1);
			}
			else
			{
				SCR_GameManager.Instance().GetPlayer().controls.SetInvert(1);
			}
		}
		
		PlayerPrefs.Save();
	}
}
