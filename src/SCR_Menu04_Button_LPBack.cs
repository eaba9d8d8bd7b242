using UnityEngine;

public class SCR_Menu04_Button_LPBack : SCR_Menu04_Button 
{
	public SCR_Menu04_Page_LevelSelect	m_Page;
	
	public override void Setup()
	{
		base.Setup();
	}
	
	/// <summary>
	/// Returns from a level preview to the zone view. It re-shows the page, hides the preview
	/// controls and text, resets tints and clears the ad flag.
	/// </summary>
	public override void Activate()
	{
		// do the base version of activate
		base.Activate();
	
		// switch back
		SCR_Menu04_Page_LevelSelect page = m_Owner.GetComponent<SCR_Menu04_Page_LevelSelect>();
		page.gameObject.SetActiveRecursively(true);
		page.SwitchZone(page.m_CurrentZone);
		
		// hide the preview buttons
		transform.parent.gameObject.SetActiveRecursively(false);
		
		// hide the preview text
		page.m_PreviewText.gameObject.active = false;
		
		// clear the alpha values
		m_Page.guiTexture.color = m_Page.m_NormalColour;
		// Every level button's tint is reset, not just the one previewed.
		for (int i = 0; i < m_Page.m_Buttons.Length; i++)
		{
			m_Page.m_Buttons[i].guiTexture.color = m_Page.m_NormalColour;
		}
		
		// disable the ad flag
		page.isAdActive = false;

	}
}
