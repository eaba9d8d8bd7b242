/*
 * Hosts the screen-space menu pages: SetUpMenus shows one page by index, switch buttons call
 * SwitchMenu to swap pages, and the back button calls BackToMainMenu, which hides this object and
 * hands control to the 3D menu. Indexes into m_MenuControllers are not range-checked.
 */
using UnityEngine;

public class SCR_GUI_Menu_Controller : MonoBehaviour
{
	public SCR_GUI_BaseMenu[] m_MenuControllers;
	public SCR_GUI_BaseMenu m_CurrentMenu;
	
	public SCR_GUI_Button_Back m_BackButton;

	public SCR_Menu03_Controller m_3DMenu;
	// Use this for initialization
	void Start ()
	{
		for(int i = 0; i < m_MenuControllers.Length; i++)
			m_MenuControllers[i].gameObject.SetActiveRecursively(false);
	}
	
	public void SwitchMenu(int nextMenu)
	{
		// Needs m_CurrentMenu set before the first switch; SetupMenu runs after activation so the
		// new page lays out its buttons each time it is shown.
		m_CurrentMenu.gameObject.SetActiveRecursively(false);
		m_CurrentMenu = m_MenuControllers[nextMenu];
		m_CurrentMenu.gameObject.SetActiveRecursively(true);
		m_CurrentMenu.SetupMenu();
	}
	
	public void BackToMainMenu()
	{
		Debug.Log ("BACK");
		this.gameObject.SetActiveRecursively(false);
		m_3DMenu.DeactivateGUIMenu();
	}

	public void SetUpMenus(int menuIndex)
	{
		m_BackButton.gameObject.active = true;
		m_CurrentMenu = m_MenuControllers[menuIndex];
		for(int i = 0; i < m_MenuControllers.Length; i++)
			m_MenuControllers[i].gameObject.SetActiveRecursively(false);
		
		m_CurrentMenu.gameObject.SetActiveRecursively(true);
		m_CurrentMenu.SetupMenu();
		
		// On 1024x768 the back button spans x 921.6 to 1024 and y 0 to 76.8.
		Rect backRect = new Rect();
		backRect.x = Screen.width * 0.9f;
		backRect.y = 0;
		backRect.width = Screen.width * 0.1f;
		backRect.height = Screen.height * .1f;  
		m_BackButton.SetRect(backRect);
	}
}
