/*
 * Steps the linked extras display's pos up or down by one when pressed, with no range check of its
 * own.
 */
using UnityEngine;

public class SCR_Menu04_Button_Extra_Arrow : SCR_Menu04_Button 
{	
	public bool m_Increase = false;
	public SCR_Display_Extras m_Display;

	
	public override void Activate()
	{
		// do the base version of activate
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
