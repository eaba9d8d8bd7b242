/*
 * Closes the gift panel, clears its generated code and turns the store buttons back on.
 */
using UnityEngine;

public class SCR_Menu04_Button_Gift_Cancel : SCR_Menu04_Button 
{

	#region event functions
	
	public override void Activate()
	{
		// do the base version of activate
		base.Activate();
		
		// The code is cleared before the panel is hidden, because GameObject.Find does not return
		// inactive objects.
		GameObject.Find("GUI_GiftIt").gameObject.GetComponent<SCR_Menu04_GiftItMenu>().genCode = string.Empty;
		GameObject.Find("GUI_GiftIt").gameObject.SetActive(false);
		GameObject.Find("MenuPage_Store").GetComponent<SCR_Menu04_Page_Store>().ToggleButtons(true);
	}
	#endregion
}
