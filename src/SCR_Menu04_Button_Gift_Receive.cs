/*
 * Redeems a typed gift code. Its last two characters, where generated codes hold the weapon
 * number, must parse to a defined weapon. The code and weapon name are then posted to the server,
 * and only a "Success" reply grants the weapon through the store page. Each outcome sets a message
 * on the gift panel.
 */
using UnityEngine;

public class SCR_Menu04_Button_Gift_Receive : SCR_Menu04_Button 
{

	#region event functions
	
	public override void Activate()
	{
		// do the base version of activate
		base.Activate();
		
		string code = GameObject.Find("GUI_GiftIt").GetComponent<SCR_Menu04_GiftItMenu>().recCode;

		int weaponNum;
		// A code ends in the two digits of a weapon's number.
		if (code.Length >= 2 && int.TryParse(code.Substring(code.Length - 2), out weaponNum) && System.Enum.IsDefined(typeof(eWeapons), weaponNum)) {

			// Dropping the first three characters of the enum name gives the name that is sent to
			// the server and shown to the player.
			string weapon = ((eWeapons)weaponNum).ToString().Substring(3);

			// verify code request
			SCR_HTTP_Methods.MyWebRequest webHttp = new SCR_HTTP_Methods.MyWebRequest(
				"http://www.studio.example/clients/DBUpdate.php",
				"POST",
				"Action=17&Code=" + System.Uri.EscapeDataString(code) + "&Name=" + System.Uri.EscapeDataString(weapon));
			string data = webHttp.GetResponse();

			// success
			if (data == "Success") { 
				GameObject.Find("MenuPage_Store").GetComponent<SCR_Menu04_Page_Store>().WeaponWasPurchased(weaponNum);
				// Codes with this prefix get a different message, but the weapon is granted the
				// same way.
				if(code.StartsWith("BVRBUZZ")) {
					GameObject.Find("GUI_GiftIt").GetComponent<SCR_Menu04_GiftItMenu>().SetMessage("Success! You have redeemed:\nBeaverBuzz " + weapon);
				}
				else {
					GameObject.Find("GUI_GiftIt").GetComponent<SCR_Menu04_GiftItMenu>().SetMessage("Success! You have redeemed:\n" + ((eWeapons)weaponNum).ToString().Substring(3));
				}
			}
			else GameObject.Find("GUI_GiftIt").GetComponent<SCR_Menu04_GiftItMenu>().SetMessage("Verifying this code failed, \n please try again later.");

		} else GameObject.Find("GUI_GiftIt").GetComponent<SCR_Menu04_GiftItMenu>().SetMessage("Please enter a valid code!");
	}
	#endregion
}
