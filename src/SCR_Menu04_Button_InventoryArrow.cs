/*
 * Asks the inventory page to step the weapon selectors of row m_Row up or down, as m_Increase
 * says.
 */
using UnityEngine;

public class SCR_Menu04_Button_InventoryArrow : SCR_Menu04_Button 
{
	public bool m_Increase = false;
	public int m_Row = 0;
	
	
	public override void Activate()
	{
		// do the base version of activate
		base.Activate();
		
		m_Owner.GetComponent<SCR_Menu04_Page_Inventory>().ChangeWeaponSelectors(m_Increase, m_Row);
		
	}

}
