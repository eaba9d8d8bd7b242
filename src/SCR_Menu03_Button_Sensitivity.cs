using UnityEngine;

public class SCR_Menu03_Button_Sensitivity : SCR_Menu03_Button_Base
{
	// change in the inspector
	public	bool m_Increase;
	
	private SCR_Menu03_OptionsMenu m_Options;
	private	bool m_Active = true;
	/// <summary>
	/// After a press, further presses are ignored for 0.25 s.
	/// </summary>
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
	public override void Activate(GameObject Obj)
	//----------------------------
	{
		if (m_Active)
		{
			m_Active = false;
			
			// Get info as per SCR_Menu03_Button_Base
			base.Activate(Obj);
			
			// the sensitivity specific code
			m_Options.Sensitvity(m_Increase);
		}
	}
}
