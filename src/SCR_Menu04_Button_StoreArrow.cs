using UnityEngine;

public class SCR_Menu04_Button_StoreArrow : SCR_Menu04_Button 
{
	public bool m_Increase = false;
	
	
	public override void Activate()
	{
		// do the base version of activate
		base.Activate();
		
		// Passes only the direction to the store page's selector scrolling.
		m_Owner.GetComponent<SCR_Menu04_Page_Store>().ChangeWeaponSelectors(m_Increase);
		
	}

}
