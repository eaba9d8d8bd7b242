/*
 * Opens the store's gift panel, tells it whether the selected weapon has any count left, and
 * disables the store page's buttons while the panel shows.
 */
using UnityEngine;

public class SCR_Menu04_Button_Gift : SCR_Menu04_Button 
{

	#region event functions
	
	public override void Activate()
	{
		// do the base version of activate
		base.Activate();
		
		SCR_Menu04_Page_Store storeScript = m_Owner.gameObject.GetComponent<SCR_Menu04_Page_Store>();

		GameObject giftItMenu = m_Owner.gameObject.transform.FindChild("GUI_GiftIt").gameObject;


		// A count of zero means nothing to give, so the panel is flagged as having no item.
		if(storeScript.m_WeaponCounts[storeScript.m_SelectedWeapon] != 0) {
			giftItMenu.GetComponent<SCR_Menu04_GiftItMenu>().hasItemSelected = true;
		}
		else {
			giftItMenu.GetComponent<SCR_Menu04_GiftItMenu>().hasItemSelected = false;
		}

			giftItMenu.gameObject.SetActive(true);


		m_Owner.ToggleButtons(false);		
	}
	#endregion
}
