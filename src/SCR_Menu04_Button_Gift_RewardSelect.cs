/*
 * Stores this button's reward number on the gift panel, where confirm reads it in claim mode, and
 * shows this button's texture.
 */
using UnityEngine;

public class SCR_Menu04_Button_Gift_RewardSelect : SCR_Menu04_Button 
{
	public int selection;

	#region event functions
	
	public override void Activate()
	{
		// do the base version of activate
		base.Activate();

		GameObject.Find("GUI_GiftIt").GetComponent<SCR_Menu04_GiftItMenu>().selectedReward = selection;
		guiTexture.enabled = true;
	}
	#endregion
}
