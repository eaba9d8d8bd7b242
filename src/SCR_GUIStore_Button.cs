/*
 * Screen-space button for the store-style menus: each frame a single beginning touch, or else a
 * left mouse press, inside m_TouchRect calls the virtual Activate, which subclasses override to
 * call a linked controller.
 */
using UnityEngine;

public class SCR_GUIStore_Button : MonoBehaviour
{
	Rect m_TouchRect;

	public SCR_GUI_Store_Controller m_StoreController;
	public SCR_GUI_Social_Controller m_SocialController;
	public SCR_GUI_Rewards_Controller m_RewardsController;
	public SCR_GUI_Inventory_Controller m_InventoryController;
	public SCR_GUI_Menu_Controller m_MenuController;
	
	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
		// Any touch count other than exactly one falls through to the mouse test.
		if(Input.touchCount == 1)
		{
			Touch t = Input.GetTouch(0);
			if(t.phase == TouchPhase.Began)
			{
				Debug.Log (t.position + " " + m_TouchRect.ToString());
				if(m_TouchRect.Contains(t.position))
				{
					Activate();
				}
			}
		}
		else if(Input.GetMouseButtonDown(0))
		{
			Vector3 mousePos = Input.mousePosition;
			if(m_TouchRect.Contains(mousePos))
			{
				Activate();
			}
		}
	}
	
	/// <summary>
	/// Keeps the hit area and the drawn texture in the same pixel rect; until this runs the rect is
	/// empty and no press lands inside it.
	/// </summary>
	public void SetRect(Rect rect)
	{
		m_TouchRect = rect;

		if(guiTexture)
			guiTexture.pixelInset = rect;
	}
	
	public virtual void Activate()
	{
		Debug.Log("Store button " + name + " was Activated");
	}
}
