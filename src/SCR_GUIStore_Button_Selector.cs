/*
 * Button that passes its m_SelectorID to the store controller, the inventory controller, or both,
 * whichever are assigned.
 */
using UnityEngine;

public class SCR_GUIStore_Button_Selector : SCR_GUIStore_Button
{
	public int	m_SelectorID;

	public override void Activate()
	{
		base.Activate();

		if(m_StoreController)
			m_StoreController.SelectWeapon(m_SelectorID);

		if(m_InventoryController)
			m_InventoryController.SelectItem(m_SelectorID);
	}
}
