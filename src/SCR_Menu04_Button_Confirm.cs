/*
 * The Yes or No button of a confirmation, which forwards Accept or Cancel to the owning page's
 * confirm button.
 */
using UnityEngine;

public class SCR_Menu04_Button_Confirm : SCR_Menu04_Button
{
	public bool m_Yes;
	
	//----------------
	override public void Activate()	
	//----------------
	{
		base.Activate();
		if (m_Yes)
		{
			m_Owner.GetComponent<SCR_Menu04_Page>().m_ConfirmButton.Accept();
		}
		else
		{
			m_Owner.GetComponent<SCR_Menu04_Page>().m_ConfirmButton.Cancel();
		}
	}
}
