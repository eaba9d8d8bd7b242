/*
 * Rewards page of the screen-space menu: SetupMenu, called each time the page is shown, stretches
 * the background over the screen and lays out the inventory, social and store tabs in one row as
 * fractions of the screen size.
 */
using UnityEngine;

public class SCR_GUI_Rewards_Controller : SCR_GUI_BaseMenu
{
	public SCR_GUI_Button_SwitchMenu m_InventoryButton;
	public SCR_GUI_Button_SwitchMenu m_SocialButton;
	public SCR_GUI_Button_SwitchMenu m_StoreButton;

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

		// On 1024x768 the inventory tab spans x 333.824 to 497.664 at y 725.76.
		backRect.x = Screen.width * .326f;
		backRect.y = Screen.height * 0.945f;
		backRect.width = Screen.width * 0.16f;
		backRect.height = Screen.height * .03f;
		m_InventoryButton.SetRect(backRect);
		
		backRect.x = Screen.width * .51f;
		backRect.width = Screen.width * 0.3f;
		m_SocialButton.SetRect(backRect);
		
		backRect.x = Screen.width * .83f;
		backRect.width = Screen.width * 0.15f;
		m_StoreButton.SetRect(backRect);
	}
}
