/*
 * Store arrow button that moves the weapon button row one page left or right, as m_Right selects.
 */
using UnityEngine;

public class SCR_Menu03_Store_Arrow : SCR_Menu03_Button_Base
{
	public bool m_Right;
	
	public override void Activate(GameObject obj)
	{
		base.Activate(obj);
		
		obj.GetComponent<SCR_Menu03_Controller>().m_StoreSubmenu.SwitchWeaponPage(m_Right);
	}
}
