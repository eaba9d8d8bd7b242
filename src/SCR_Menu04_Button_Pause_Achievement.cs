using UnityEngine;

public class SCR_Menu04_Button_Pause_Achievement : SCR_Menu04_Button 
{
	public override void Activate()
	{
		// do the base version of activate
		base.Activate();
		
		// Delegates to the game manager's m_GC member.
		SCR_GameManager.Instance().m_GC.ShowAchievements();
	}
}
