using UnityEngine;

public class SCR_Menu04_Button_SwitchPage : SCR_Menu04_Button 
{
	public eMenuPages m_PageToSwitchTo;
	
	public override void Activate()
	{
		// do the base version of activate
		base.Activate();
		
		// The target page is switched to before the current page exits.
		m_Controller.SwitchPage((int)m_PageToSwitchTo);
		m_Owner.ExitPage();
	}
}
