/*
 * Store tab button that switches the store to the page number held in m_Page.
 */
using UnityEngine;

public class SCR_Menu03_Store_TabButton : SCR_Menu03_Button_Base
{
	public int m_Page;
	
	public override void Activate(GameObject Obj)
	{
		base.Activate(Obj);
		
		Obj.GetComponent<SCR_Menu03_Controller>().m_StoreSubmenu.SwitchPage(m_Page);
	}
}
