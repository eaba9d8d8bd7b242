/*
 * Acts on the gift panel's state when confirm is pressed. In state 0 with a generated code, it
 * posts the code and weapon name to the server. On a "Success" reply it removes one of that
 * weapon, saves the counts, opens a mail draft holding the code and moves the panel to state 1;
 * any other reply moves it to state 2. In state 1 it grants the chosen reward and closes the
 * panel, and any other case just closes the panel and resets it to state 0.
 */
using UnityEngine;

public class SCR_Menu04_Button_Gift_Confirm : SCR_Menu04_Button 
{
	SCR_Menu04_Page_Store storeScript;
	
	#region event functions
	
	public override void Activate()
	{
		// do the base version of activate
		base.Activate();

		SCR_Menu04_GiftItMenu scrGIControl = GameObject.Find("GUI_GiftIt").GetComponent<SCR_Menu04_GiftItMenu>();

		// Generate Mode
		if (scrGIControl.state == 0 && scrGIControl.genCode != string.Empty) {

			storeScript = GameObject.Find("MenuPage_Store").GetComponent<SCR_Menu04_Page_Store>();
			string code = scrGIControl.genCode;

			if (code != string.Empty) {
				// upload code via http
				string weapon = ((eWeapons)storeScript.m_SelectedWeapon).ToString().Substring(3);
				// The enum name loses its first three characters, so eWI_BulletRegular_250 would
				// be sent as BulletRegular_250.
				SCR_HTTP_Methods.MyWebRequest webHttp = new SCR_HTTP_Methods.MyWebRequest(
					                                        "http://www.studio.example/clients/DBUpdate.php",
															"POST",
					                                        "Action=16&Name=" + System.Uri.EscapeDataString(weapon) + "&Code=" + System.Uri.EscapeDataString(code));

				string data  = webHttp.GetResponse();
				Debug.Log(data);

				// success status
				if(data == "Success") {
					// The count is lowered and saved only after the server accepts the code.
					storeScript.m_WeaponCounts[storeScript.m_SelectedWeapon]--;
					PlayerPrefsX.SetIntArray("WeaponCounts", storeScript.m_WeaponCounts);
					// The mail body's line break is a raw newline on iPhone and an encoded %0A on
					// other platforms.
					if(Application.platform == RuntimePlatform.IPhonePlayer)
						Application.OpenURL("mailto:" + "INSERT%20EMAIL%20ADDRESS%20HERE" + "?subject=DeadCorps&body=I have decided to give you a weapon for the game DeadCorps. Please use the following code to recieve it. \n GiftCode:  "
					                    + code);
					else // Launching mail app from the app for android platform
						Application.OpenURL("mailto:" + "INSERT%20EMAIL%20ADDRESS%20HERE" + "?subject=DeadCorps&body=I have decided to give you a weapon for the game DeadCorps. Please use the following code to recieve it. %0A GiftCode:  "
					                    + code);


					scrGIControl.ChangeState(1);
				}
				else scrGIControl.ChangeState(2);

			}
			else scrGIControl.ChangeState(2);
		}
		// Claim Mode
		else if (scrGIControl.state == 1) {

			// Rewards 0 to 2 each grant one item through WeaponWasPurchased, close the panel and
			// reset it to state 0 with no reward chosen; any other selection leaves the panel open
			// and unchanged.
			switch(scrGIControl.selectedReward) {
			case 0:
				storeScript.WeaponWasPurchased((int)eWeapons.eWI_BulletRegular_250);
				
				GameObject.Find("GUI_GiftIt").gameObject.SetActive(false);
				GameObject.Find("MenuPage_Store").GetComponent<SCR_Menu04_Page_Store>().ToggleButtons(true);
				
				scrGIControl.ChangeState(0);
				scrGIControl.selectedReward = -1;
				
				break;
				
			case 1:
				storeScript.WeaponWasPurchased((int)eWeapons.eWS_Meat);
				
				GameObject.Find("GUI_GiftIt").gameObject.SetActive(false);
				GameObject.Find("MenuPage_Store").GetComponent<SCR_Menu04_Page_Store>().ToggleButtons(true);
				
				scrGIControl.ChangeState(0);
				scrGIControl.selectedReward = -1;
				
				break;
				
			case 2:
				storeScript.WeaponWasPurchased((int)eWeapons.eWS_Frag);
				
				GameObject.Find("GUI_GiftIt").gameObject.SetActive(false);
				GameObject.Find("MenuPage_Store").GetComponent<SCR_Menu04_Page_Store>().ToggleButtons(true);
				
				scrGIControl.ChangeState(0);
				scrGIControl.selectedReward = -1;
				
				break;
			}

		// Failure Mode
		} else {
			// Reached for any state other than 1, including state 0 with an empty code.
			GameObject.Find("GUI_GiftIt").gameObject.SetActive(false);
			GameObject.Find("MenuPage_Store").GetComponent<SCR_Menu04_Page_Store>().ToggleButtons(true);
			
			scrGIControl.ChangeState(0);
		}
	}
	#endregion
}
