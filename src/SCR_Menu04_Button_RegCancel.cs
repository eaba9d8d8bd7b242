/*
 * Closes the registration panel, resets it to menu index 0 with confirm set, and turns the social
 * page's buttons back on.
 */
using UnityEngine;

public class SCR_Menu04_Button_RegCancel : SCR_Menu04_Button {

	public override void Activate() {
		base.Activate();

		// Found while still active, because GameObject.Find skips inactive objects.
		GameObject regMenu = GameObject.Find("GUI_Register");
		regMenu.SetActive(false);
		regMenu.GetComponent<SCR_Menu04_Page_Reg>().menuIndex = 0;
		regMenu.GetComponent<SCR_Menu04_Page_Reg>().confirm = true;

		GameObject socialMenu = GameObject.Find("MenuPage_Social");
		socialMenu.GetComponent<SCR_Menu04_Page_Social>().isShowingReg = false;
		socialMenu.GetComponent<SCR_Menu04_Page_Social>().ToggleButtons(true);
	}
}
