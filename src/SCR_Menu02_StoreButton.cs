/*
 * Opens or closes the store controller named "Store" and keeps the menu controller's in-menu flag
 * in step with it.
 */
using UnityEngine;

public class SCR_Menu02_StoreButton : SCR_MenuButton02 
{
	SCR_Menu2_Store_Controller m_Store;
	
	bool m_InStore;
	
	void Start()
	{
		// Requires a scene object named exactly "Store" that carries the store controller.
		m_Store = GameObject.Find("Store").GetComponent<SCR_Menu2_Store_Controller>();
	}
	
	public override void Activate (SCR_MenuController ctlr)
	{
		base.Activate (ctlr);
	
		// The toggle follows the store's own flag, so the store opens on one press and closes on
		// the next.
		if(m_Store.m_InStore)
		{
			m_InStore = false;
			m_Store.QuitStore();
			ctlr.m_InMenu = false;
		}
		else
		{
			m_InStore = true;
			m_Store.Setup();
			ctlr.m_InMenu = true;
		}
	}
}
