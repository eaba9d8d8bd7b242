/*
 * Hides the rewards page's prompt, then opens its website and sends the click-through stat.
 */
using UnityEngine;

public class SCR_Menu04_Button_Prompt_Confirm : SCR_Menu04_Button 
{
	public SCR_Menu04_Page_Rewards page;
	
	public override void Activate()
	{
		base.Activate();
		page.HidePrompt();
		page.OpenWebsite();
		page.SendClickThrew();
	}
}
