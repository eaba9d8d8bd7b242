/*
 * Steps the collectibles display position up or down by one per press; no bounds are applied here.
 */
using UnityEngine;

public class SCR_Menu04_Button_Collect_Arrow : SCR_Menu04_Button
{
	public	bool m_Increase = false;
	
	public	SCR_Display_Collectibles m_Display;
	
	//----------------
	override public void Activate()	
	//----------------
	{
		base.Activate();
		if (m_Increase)
		{
			m_Display.pos++;
		}
		else
		{
			m_Display.pos--;
		}
	}
}
