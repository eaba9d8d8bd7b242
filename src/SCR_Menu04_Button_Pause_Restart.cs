/*
 * Shows the page's confirm button with the Restart action, starting at 45% of screen width and a
 * quarter of the screen wide.
 */
using UnityEngine;

public class SCR_Menu04_Button_Pause_Restart : SCR_Menu04_Button 
{
	
	public override void Activate()
	{
		base.Activate();
		Rect pos = m_ButtonRect;
		pos.x = Screen.width * 0.45f;
		pos.width = Screen.width * 0.25f;
		m_Owner.GetComponent<SCR_Menu04_Page>().m_ConfirmButton.Show(pos, "Restart");
	}
}
