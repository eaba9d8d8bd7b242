/*
 * Unless the saved hasRegistered flag is set, opens the registration panel, hides the social
 * page's buttons and marks the page as showing registration.
 */
using UnityEngine;

public class SCR_Menu04_Button_Register : SCR_Menu04_Button 
{
	#region event functions
	
	public override void Activate()
	{
		// do the base version of activate
		base.Activate();
		if(!PlayerPrefsX.GetBool("hasRegistered", false)) {

			// A transform lookup reaches the panel even when it is inactive, which GameObject.Find
			// cannot.
			GameObject regMenu = m_Owner.gameObject.transform.FindChild("GUI_Register").gameObject;

			regMenu.gameObject.SetActive(true);
			m_Owner.ToggleButtons(false);
			m_Owner.GetComponent<SCR_Menu04_Page_Social>().isShowingReg = true;
		}
	}
	#endregion
}
