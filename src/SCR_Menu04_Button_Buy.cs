/*
 * Buys the weapon currently selected on the owning page's store component when this button is
 * pressed.
 */
using UnityEngine;

public class SCR_Menu04_Button_Buy : SCR_Menu04_Button
{
		
	//----------------
	override public void Activate()	
	//----------------
	{
		base.Activate();
		Debug.Log(PlayerPrefsX.GetBool("UsingPlayStore", false));
		m_Owner.GetComponent<SCR_Menu04_Page_Store>().BuyWeapon(m_Owner.GetComponent<SCR_Menu04_Page_Store>().m_SelectedWeapon);
	}
}
