using UnityEngine;

/// <summary>
/// After a press, Activate is ignored for 0.25 s.
/// </summary>
public class SCR_Menu03_Button_MuteSFX : SCR_Menu03_Button_Base
{
	private SCR_Menu03_OptionsMenu m_Options;
	private	bool m_Active = true;
	private	float timer = 0.25f;
	
	// Use this for initialization
	void Start()
	{
		m_Options = transform.parent.GetComponent<SCR_Menu03_OptionsMenu>();
	}
	
	// Update is called once per frame
	void Update()
	{
		if (!m_Active)
		{
			timer -= Time.deltaTime;
			if (timer <= 0.0f)
			{
				m_Active = true;
				timer = 0.25f;
			}
		}
	}
	
	//----------------------------
	public override void Activate(GameObject obj)
	//----------------------------
	{
		if (m_Active)
		{
			if (!m_Options)
			{
				// Covers Activate running before Start.
				m_Options = transform.parent.GetComponent<SCR_Menu03_OptionsMenu>();
			}
			m_Active = false;
			// Get info as per SCR_Menu03_Button_Base
			base.Activate(obj);
			
			// Options specific code
			m_Options.MuteSFX();
		}
	}
}
