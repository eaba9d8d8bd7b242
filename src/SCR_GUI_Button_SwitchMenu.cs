/*
 * Button that makes the menu controller show the page at index m_MenuIndex.
 */
using UnityEngine;

public class SCR_GUI_Button_SwitchMenu : SCR_GUIStore_Button
{
	public int m_MenuIndex;

	public override void Activate()
	{
		base.Activate();

		m_MenuController.SwitchMenu(m_MenuIndex);
	}
}
