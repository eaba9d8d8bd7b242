/*
 * Play button that starts the level held by its parent level submenu.
 */
using UnityEngine;

public class SCR_Menu02_PlayLevel : SCR_MenuButton02 
{
	public void Start()
	{
		if(transform.parent)
		{
			// Stores the parent's submenu in the inherited m_Menu. Without a parent it stays
			// unset.
			m_Menu = transform.parent.GetComponent<SCR_Menu02_LevelSubmenu>();
		}
	}
	
	public override void Activate (SCR_MenuController ctlr)
	{
		base.Activate (ctlr);
	
		m_Menu.StartLevel();
	}
}
