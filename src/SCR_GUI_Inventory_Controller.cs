/*
 * Inventory page of the screen-space menu: SetupMenu, called after the page is activated,
 * stretches the background over the screen and places the three tab buttons and the first selector
 * as fractions of the screen size. It also links that selector back to this controller so its
 * presses reach SelectItem.
 */
using UnityEngine;

public class SCR_GUI_Inventory_Controller : SCR_GUI_BaseMenu
{
	public SCR_GUI_Button_SwitchMenu m_StoreButton;
	public SCR_GUI_Button_SwitchMenu m_SocialButton;
	public SCR_GUI_Button_SwitchMenu m_RewardsButton;

	public SCR_GUIStore_Button_Selector m_SelectorButton01;
	public SCR_GUIStore_Button_Selector m_SelectorButton02;
	public SCR_GUIStore_Button_Selector m_SelectorButton03;
	public SCR_GUIStore_Button_Selector m_SelectorButton04;
	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}

	public void SelectItem(int Index)
	{

	}

	public override void SetupMenu()
	{
		base.SetupMenu ();

		// The background is one pixel wider than the screen; the same Rect is then reused for each
		// button, changing only the fields that differ.
		Rect backRect = new Rect(0,0,Screen.width+1, Screen.height);
		m_Background.pixelInset = backRect;

		// Touch and mouse positions count y up from the bottom, so this row sits near the top; on
		// 1024x768 it starts at y 725.76 with height 23.04, and the store tab spans x 351.232 to
		// 499.712.
		backRect.x = Screen.width * .343f;
		backRect.y = Screen.height * 0.945f;
		backRect.width = Screen.width * 0.145f;
		backRect.height = Screen.height * .03f;
		m_StoreButton.SetRect(backRect);

		backRect.x = Screen.width * .51f;
		backRect.width = Screen.width * 0.3f;
		// The social tab keeps the row's y and height, changing only x and width.
		m_SocialButton.SetRect(backRect);

		backRect.x = Screen.width * .835f;
		backRect.width = Screen.width * 0.145f;
		m_RewardsButton.SetRect(backRect);

		// The selector cell sits lower and larger; setting its m_InventoryController makes its
		// Activate forward its ID to SelectItem.
		backRect.x = Screen.width * .827f;
		backRect.y = Screen.height * 0.625f;
		backRect.width = Screen.width * .1265f;
		backRect.height = Screen.height * 0.13f;
		m_SelectorButton01.SetRect(backRect);
		m_SelectorButton01.m_InventoryController = this;
	}
}
