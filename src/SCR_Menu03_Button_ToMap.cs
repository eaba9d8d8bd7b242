/*
 * Starts the controller's camera glide to the map position; obj must carry a
 * SCR_Menu03_Controller.
 */
using UnityEngine;

public class SCR_Menu03_Button_ToMap : SCR_Menu03_Button_Base
{
	//----------------------------
	public override void Activate(GameObject obj)
	//----------------------------
	{
		// Get info as per SCR_Menu03_Button_Base
		base.Activate(obj);
		obj.GetComponent<SCR_Menu03_Controller>().ToMap();
	}
}
