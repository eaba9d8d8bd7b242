/*
 * Hides the rewards page's prompt and takes no other action.
 */
using UnityEngine;

public class SCR_Menu04_Button_Prompt_Cancel : SCR_Menu04_Button 
{
	public SCR_Menu04_Page_Rewards page;
	
	public override void Activate()
	{
		base.Activate();
		page.HidePrompt();
	}
}
