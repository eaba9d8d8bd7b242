using UnityEngine;

public class SCR_Menu04_Button : MonoBehaviour
{
	public SCR_Menu04_Page m_Owner;
	public SCR_Menu04_Controller m_Controller;
	public	Rect		m_ButtonRect;
	public bool m_Debug = false;
	public bool m_Clicked = false;
	public	float sizeMod;
	
	public AudioClip m_ButtonReleased;
	
	//----------------
	virtual public void Activate()	
	//----------------
	{
		Debug.Log("Button "+name+" Activated");
		Highlight(false);
		
		// Own clip if set, else the controller's default; no sound when neither is available.
		if (!m_ButtonReleased)
		{
			if (m_Controller)
			{
				// play with the default 256 priority
				SCR_AudioManager.Instance().PlaySound(m_Controller.m_ButtonReleased, Vector3.zero, 1.0f, 1.0f, false, 256);
			}
		}
		else
		{
			SCR_AudioManager.Instance().PlaySound(m_ButtonReleased, Vector3.zero, 1.0f, 1.0f, false, 256);
		}
	}
	
	//-----------------------
	public void SetRect(Rect newRect)
	//-----------------------
	{
		// Set the rect for the button
		m_ButtonRect = newRect;
		
		// resize the rect to be a little bigger
		float size = (newRect.center.x - newRect.xMin)*sizeMod;
		// The hit area grows by sizeMod of the half-size on each side: width 100 with sizeMod 0.2
		// gives 120. The drawn texture keeps the unenlarged rect.
		m_ButtonRect.xMin -= size;
		m_ButtonRect.xMax += size;
		
		size = (newRect.center.y - newRect.yMin)*sizeMod;
		m_ButtonRect.yMin -= size;
		m_ButtonRect.yMax += size;
		
		// If we are a GUITexture kind of button, move us!
		if (guiTexture)
		{
			guiTexture.pixelInset = newRect;
		}
	}
	
	//----------------------
	public void Highlight(bool HL)
	//----------------------
	{
		// For the GUITEXTURE
		if (HL)
		{
			// Shown on a GUITexture if this object has one; m_Clicked mirrors the highlight for
			// IsHighlighted.
			if (guiTexture)
				guiTexture.enabled = true;
			m_Clicked = true;
		}
		else 
		{
			if (guiTexture)
				guiTexture.enabled = false;
			m_Clicked = false;
		}	
	}
	
	//----------
	virtual public void Update()
	//----------
	{	
		if (m_Debug && guiTexture)
		{
			guiTexture.enabled = true;
		}
		
	}
	
	//----------
	virtual public void Setup()
	//----------
	{
	}
	
	//-------------
	public bool IsHighlighted()
	//-------------
	{
		return (m_Clicked);
	}
}
