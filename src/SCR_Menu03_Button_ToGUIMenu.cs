/*
 * Switches the menu controller into GUI menu mode, passing the inspector-set submenu index.
 */
using UnityEngine;

public class SCR_Menu03_Button_ToGUIMenu : SCR_Menu03_Button_Base
{
	public int m_SubmenuIndex;
	//----------------------------
	public override void Activate(GameObject obj)
	//----------------------------
	{
		// Get info as per SCR_Menu03_Button_Base
		base.Activate(obj);
		// There is no null check, so obj must carry a SCR_Menu03_Controller; afterwards its
		// FixedUpdate stops raycasting presses.
		obj.GetComponent<SCR_Menu03_Controller>().ActivateGUImenu(m_SubmenuIndex);
	}
}
