using UnityEngine;

public class SCR_Menu04_Button_LPSwitchPage : SCR_Menu04_Button 
{
	public eMenuPages m_PageToSwitchTo;
	public SCR_Menu04_Page_LevelSelect	m_Page;
	
	public override void Activate()
	{
		// do the base version of activate
		base.Activate();
		
		// disable the ad flag
		m_Page.isAdActive = false;
		
		// hide the preview text
		GameObject.Find("PreviewText").SetActive(false);
		
		
		// The tint is reset before leaving so the page is not left highlighted.
		m_Page.guiTexture.color = m_Page.m_NormalColour;
		
		// The new page is switched to before this one exits.
		m_Controller.SwitchPage((int)m_PageToSwitchTo);
		m_Owner.ExitPage();
	}
}
