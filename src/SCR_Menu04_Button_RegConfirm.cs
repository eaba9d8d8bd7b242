/*
 * Works as both confirm and back: each frame, Update checks whether the controller is at menu
 * index 2 and swaps the button's texture and role to match.
 */
using UnityEngine;

public class SCR_Menu04_Button_RegConfirm : SCR_Menu04_Button 
{
	public SCR_Menu04_Page_Reg scrRegController;

	bool isConfirm = true;
	public Texture[] buttonTextures;

	#region event functions
	
	public override void Activate()
	{
		base.Activate();

		if(isConfirm)
			scrRegController.ConfirmRegistration();
		else {
			// As the back action, it returns the controller to menu index 0 with confirm set.
			scrRegController.menuIndex = 0;
			scrRegController.confirm = true;
		}
	}

	public override void Update()
	{
		base.Update();

		if(scrRegController.menuIndex == 2) {
			guiTexture.texture = buttonTextures[1];
			isConfirm = false;
		}
		else {
			guiTexture.texture = buttonTextures[0];
			isConfirm = true;
		}
	}
	#endregion
}
