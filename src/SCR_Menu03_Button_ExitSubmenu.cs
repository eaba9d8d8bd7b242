/*
 * Menu button that hides its parent object and all its children, then, if the activating
 * controller is on the map, sends that controller back to its current zone.
 */
using UnityEngine;

public class SCR_Menu03_Button_ExitSubmenu : SCR_Menu03_Button_Base
{
	public override void Activate(GameObject obj)
	{
		base.Activate(obj);
		if(transform.parent)
		{
			transform.parent.gameObject.SetActiveRecursively(false);
			
			SCR_Menu03_Controller controller = obj.GetComponent<SCR_Menu03_Controller>();
			if(controller.m_InMap)
			{
				Debug.Log(controller.m_CurrentZone + " back to zone");
				controller.m_InMenu = false;
				controller.ToMenuZone(controller.m_CurrentZone);
			}
		}
	}

}
