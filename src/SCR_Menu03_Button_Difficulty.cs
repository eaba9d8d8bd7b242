/*
 * Menu button that asks the parent options menu to change the difficulty, then ignores further
 * activations for a quarter second.
 */
using UnityEngine;
public class SCR_Menu03_Button_Difficulty : SCR_Menu03_Button_Base
{	
	private SCR_Menu03_OptionsMenu m_Options;
	private bool m_Active = true;
	private float timer = 0.25f;
	// Use this for initialization
	void Start ()
	{
		m_Options = transform.parent.GetComponent<SCR_Menu03_OptionsMenu>();
	}
	
	// Update is called once per frame
	 void Update ()
	{
		// Counts down the lockout and re-arms the button once 0.25 seconds have passed.
		if(m_Active == false)
		{
			timer -= Time.deltaTime;
			if(timer<=0)
			{
				m_Active = true;
				timer = 0.25f;
			}
		}
	}
	
	public override void Activate (GameObject obj)
	{
		
		if(m_Active == true)
		{
			// Looks the options menu up again if Activate arrives before Start has found it.
			if(!m_Options)
			{
				m_Options = transform.parent.GetComponent<SCR_Menu03_OptionsMenu>();
			}
			
			m_Active = false;
			base.Activate (obj);
			
			m_Options.ChangeDifficulty();
		}
	}
}
