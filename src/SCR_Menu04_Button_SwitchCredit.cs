/*
 * Steps the credits page's index, to the right when goRight is set.
 */
using UnityEngine;

public class SCR_Menu04_Button_SwitchCredit : SCR_Menu04_Button 
{
	public bool goRight = false;
	public SCR_Menu04_Page_Credits page;
	
	public override void Activate()
	{
		base.Activate();
			
		page.IncrementIndex(goRight);
	}
}
