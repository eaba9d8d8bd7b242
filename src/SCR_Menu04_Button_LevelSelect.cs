using UnityEngine;

public class SCR_Menu04_Button_LevelSelect : SCR_Menu04_Button 
{
	public int	m_LevelNumber;
	public bool m_Unlocked = false;
	
	private GUITexture	m_UnlockedTexture;
	public GUITexture	m_OtherArt;
	
	public override void Setup()
	{
		base.Setup();
		float aspectMod =  SCR_Utils.GetAspectMod();
		
		// get the unlocked texture
		m_UnlockedTexture = transform.GetChild(0).guiTexture;
		
		// make rect
		Rect scale  = new Rect();
		// The lock overlay is sized from screen fractions, with width scaled by aspect. On a
		// 1024x768 screen that is about 54.5 x 76 px before the aspect factor.
		scale.width = Screen.width * 0.05322f;
		scale.height = Screen.height * 0.09895f;
	
		// calculate accurate width
		scale.width *= aspectMod;
	
		// adjust pos
		scale.x = guiTexture.pixelInset.center.x - scale.width * 0.5f;
		// Centred on this button's own inset.
		scale.y = guiTexture.pixelInset.center.y - scale.height * 0.5f;
		
		// asign size
		m_UnlockedTexture.pixelInset = scale;
	}
	
	public override void Update()
	{
		base.Update();
		
		// are we unlocked?
		if (m_Unlocked)
		{
			// Unlocked levels hide the lock overlay.
			m_UnlockedTexture.gameObject.active = false;
			
		}
		else if (m_LevelNumber == SCR_Constants.c_NumberOfLevels)
		{
			// A locked button for the last level hides itself and its extra art entirely.
			m_OtherArt.gameObject.SetActiveRecursively(false);
			gameObject.SetActiveRecursively(false);
		}
		else
		{
			m_UnlockedTexture.gameObject.active = true;
		}
	}
	
	public override void Activate()
	{
		// do the base version of activate
		base.Activate();
		
		// load the level
		// load the preview level
		if (m_Unlocked)
		{
			// Locked levels do nothing beyond the base behaviour.
			SCR_Menu04_Page_LevelSelect page = m_Owner.GetComponent<SCR_Menu04_Page_LevelSelect>();
			page.SelectLevel(m_LevelNumber);
		}
	}
}
