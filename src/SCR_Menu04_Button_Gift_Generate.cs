/*
 * Builds a gift code for the selected store weapon and hands it to the gift panel. The code is the
 * last eight characters of the device identifier, then the gift counter and the weapon number as
 * two digits each. The counter is saved after each code and wraps from 99 back to 0, and weapons
 * above index 22 get a failure message instead.
 */
using UnityEngine;

public class SCR_Menu04_Button_Gift_Generate : SCR_Menu04_Button
{
	SCR_Menu04_Page_Store storeScript;

	#region event functions
	
	public override void Activate()
	{
		// do the base version of activate
		base.Activate();

		storeScript = GameObject.Find("MenuPage_Store").GetComponent<SCR_Menu04_Page_Store>();

		// Generate Code
		if(storeScript.m_SelectedWeapon <= 22) {

			int giftNum = PlayerPrefs.GetInt("GiftCount", 0);
			int weaponNum = storeScript.m_SelectedWeapon;
			string code;
			
			code = SystemInfo.deviceUniqueIdentifier.Substring(SystemInfo.deviceUniqueIdentifier.Length - 8);
			
			// Numbers under 10 get a leading zero, so gift count 7 and weapon 12 give the suffix
			// 0712.
			if(giftNum > 9) code += giftNum;
			else if(giftNum <= 9) code += "0" + giftNum;
			
			if(weaponNum > 9) code += weaponNum;
			else if(weaponNum <= 9) code += "0" + weaponNum;
			
			Debug.Log("Generated: " + code);
			
			GameObject.Find("GUI_GiftIt").GetComponent<SCR_Menu04_GiftItMenu>().genCode = code;
			
			if (giftNum == 99)
				giftNum = 0;
			else giftNum += 1;
			
			PlayerPrefs.SetInt("GiftCount", giftNum);

			GameObject.Find("GUI_GiftIt").GetComponent<SCR_Menu04_GiftItMenu>().SetMessage("Generation succeeded: \n press confirm to activate!");

		} else GameObject.Find("GUI_GiftIt").GetComponent<SCR_Menu04_GiftItMenu>().SetMessage("Generation failed: \n have you selected a gun to gift!");
	}
	#endregion
}
