/*
 * Social page of the screen-space menu: SetupMenu, called each time the page is shown, stretches
 * the background over the screen and lays out the inventory, store and rewards tabs in one row as
 * fractions of the screen size.
 */
using UnityEngine;

public class SCR_GUI_Social_Controller : SCR_GUI_BaseMenu
{
	public SCR_GUI_Button_SwitchMenu m_InventoryButton;
	public SCR_GUI_Button_SwitchMenu m_StoreButton;
	public SCR_GUI_Button_SwitchMenu m_RewardsButton;
	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}

	public override void SetupMenu()
	{
		base.SetupMenu ();

		Rect backRect = new Rect(0,0,Screen.width+1, Screen.height);
		m_Background.pixelInset = backRect;

		// On 1024x768 the inventory tab ends at x 670.72, leaving a 15.36 pixel gap before the
		// store tab at 686.08.
		backRect.x = Screen.width * .495f;
		backRect.y = Screen.height * 0.945f;
		backRect.width = Screen.width * 0.16f;
		backRect.height = Screen.height * .03f;
		m_InventoryButton.SetRect(backRect);
		
		backRect.x = Screen.width * .67f;
		backRect.width = Screen.width * 0.15f;
		m_StoreButton.SetRect(backRect);
		
		backRect.x = Screen.width * .835f;
		backRect.width = Screen.width * 0.145f;
		m_RewardsButton.SetRect(backRect);
	}
}
