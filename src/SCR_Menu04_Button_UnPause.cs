using UnityEngine;

public class SCR_Menu04_Button_UnPause : SCR_Menu04_Button 
{
	
	public override void Activate()
	{
		// do the base version of activate
		base.Activate();
		
		// Unpause goes through the controller, not the owning page.
		m_Controller.GetComponent<SCR_PauseMenu>().Unpause(true);
	}
}
