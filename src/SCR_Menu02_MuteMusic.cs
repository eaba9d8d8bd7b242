/*
 * Toggles music muting on the parent options object when pressed. Further presses are ignored for
 * 0.25 seconds, so each press flips the setting only once.
 */
using UnityEngine;

public class SCR_Menu02_MuteMusic : SCR_MenuButton02 
{
	private SCR_Menu02_Options m_Options;
	private bool m_Active = true;
	
	float timer = 0.25f;
	
	void Start()
	{
		// Depends on this button being a child of the SCR_Menu02_Options object.
		m_Options =  transform.parent.GetComponent<SCR_Menu02_Options>();
	}
	
	void Update () 
	{
		
		if(!m_Active)
		{
			// Cooldown ticks down each frame while locked, then reopens the button and rearms to
			// 0.25 seconds.
			timer-= Time.deltaTime;
			if(timer <= 0)
			{
				m_Active = true;
				timer = 0.25f;
			}
		}
	}

	public override void Activate (SCR_MenuController ctlr)
	{
		if(m_Active)
		{
			m_Active = false;
			base.Activate (ctlr);
			
			m_Options.MuteMusic();
		}
	}
}
