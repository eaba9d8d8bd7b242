/*
 * Abstract base for 3D menu buttons; Start caches the parent's SCR_Menu02_LevelSubmenu, when there
 * is a parent, into m_Menu.
 */
using UnityEngine;

public abstract class SCR_MenuButton02 : MonoBehaviour
{
	protected SCR_Menu02_LevelSubmenu m_Menu = null;
	public string m_ButtonName;
	
	void Start ()
	{
		if(transform.parent)
			m_Menu = transform.parent.GetComponent<SCR_Menu02_LevelSubmenu>();
	}
	
	void Update ()
	{
	
	}
	
	public virtual void Activate(SCR_MenuController ctlr)
	{
		
	}
}
