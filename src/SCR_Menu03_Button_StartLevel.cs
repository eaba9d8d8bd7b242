/// <summary>
/// This script sends the player to thier desired Stage
/// </summary>
using UnityEngine;

public class SCR_Menu03_Button_StartLevel : SCR_Menu03_Button_Base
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
			// Starts the level number last set on the level submenu; does nothing if obj has no
			// controller.
			controller.m_LevelSubMenu.StartLevel();
		}
	}
}
