using UnityEngine;

public class SCR_Menu04_Button_SwitchZone : SCR_Menu04_Button 
{
	public bool m_Increase;
	
	
	public override void Activate()
	{
		// do the base version of activate
		base.Activate();
		// m_Increase picks the direction the zone changes.
		m_Owner.GetComponent<SCR_Menu04_Page_LevelSelect>().ChangeZone(m_Increase);
	}
}
