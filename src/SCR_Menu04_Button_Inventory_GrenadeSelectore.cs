/*
 * Hands itself, together with its grenade type and slot number fields, to the inventory page's
 * SwitchGrenadeType.
 */
using UnityEngine;

public class SCR_Menu04_Button_Inventory_GrenadeSelectore : SCR_Menu04_Button 
{
	public int		m_CurrentGrenadeType;
	public int		m_SlotNumber;

	public override void Activate()
	{
		// do the base version of activate
		base.Activate();
		
		m_Owner.GetComponent<SCR_Menu04_Page_Inventory>().SwitchGrenadeType(this);
	}
	

}
