/*
 * Store button that shifts the store's selector slots up or down according to m_Up.
 */
using UnityEngine;

public class SCR_GUI_Button_SelectorUpDown : SCR_GUIStore_Button
{
	public bool m_Up;

	public override void Activate ()
	{
		base.Activate ();

		m_StoreController.ShiftSelectorSlots(m_Up);
	}
}
