/*
 * Tells the store page to switch to this button's weapon selector type, passed as its int value.
 */
using UnityEngine;

public class SCR_Menu04_Button_Store_Type : SCR_Menu04_Button 
{
	public eWeaponSelectorTypes m_WeaponType;
	bool m_Selected = false;
	
	public override void Activate()
	{
		// do the base version of activate
		base.Activate();
		
		m_Owner.GetComponent<SCR_Menu04_Page_Store>().SwitchType((int)m_WeaponType);
	}
	
	
	public override void Update()
	{
		base.Update();
	}
}
