/*
 * Opens the store submenu from a 3D button press, on the controller object passed in.
 */
using UnityEngine;

public class SCR_Menu03_Button_Store : SCR_Menu03_Button_Base
{
	//----------------------------
	public override void Activate(GameObject obj)
	//----------------------------
	{
		// Get info as per SCR_Menu03_Button_Base
		base.Activate(obj);
				
		SCR_Menu03_Controller controller = obj.GetComponent<SCR_Menu03_Controller>();
		if (controller)
		{
			controller.m_StoreSubmenu.gameObject.SetActiveRecursively(true);
			// Setup runs after the submenu is enabled, and m_InMenu then makes the controller
			// disable the 3D button colliders.
			controller.m_StoreSubmenu.Setup();
			controller.m_InMenu = true;
		}
	}
}
