/*
 * Fills the store page's name and description text with an explanation of gifting, passing the
 * description through SCR_Utils.lineWrap with 26 and false.
 */
using UnityEngine;

public class SCR_Menu04_Button_Store_Gift_Info : SCR_Menu04_Button 
{
	string m_Desc = "If you have extra weapons, you can 'Gift It'! When you give a gift, you'll recive a reward! Just select the item you want to gift and then hit the gift it button. Share the wealth and enjoy the wealth!";
	
	public override void Activate()
	{
		base.Activate();
		
			
		// set up the text
		m_Owner.GetComponent<SCR_Menu04_Page_Store>().m_WeaponName.text = "Gift it!";
		m_Owner.GetComponent<SCR_Menu04_Page_Store>().m_WeaponDescription.text = SCR_Utils.lineWrap(m_Desc, 26, false);
	}
}
