/*
 * Opens the options submenu from a 3D menu button press, on the controller object passed in by its
 * input handler.
 */
using UnityEngine;

public class SCR_Menu03_Button_Options : SCR_Menu03_Button_Base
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
			controller.m_OptionsSubmenu.gameObject.SetActiveRecursively(true);
			// Once Activate returns, the controller turns off every 3D button collider because
			// this flag is set.
			controller.m_InMenu = true;
		}
	}
}
