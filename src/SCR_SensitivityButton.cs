/*
 * Options button that asks the parent's SCR_Menu02_Options to raise or lower sensitivity per
 * m_Increase; Start needs a parent.
 */
using UnityEngine;

public class SCR_SensitivityButton : SCR_MenuButton02
{
	public bool m_Increase;
	SCR_Menu02_Options m_Options;
	bool m_Active = true;
	float timer = .25f;

	void Start()
	{
		m_Options = transform.parent.GetComponent<SCR_Menu02_Options>();
	}

	void Update()
	{
		if (!m_Active)
		{
			// Counts frame time down from 0.25, then rearms the button and restores the timer for
			// the next press.
			timer -= Time.deltaTime;
			if (timer <= 0)
			{
				m_Active = true;
				timer = .25f;
			}
		}
	}
	public override void Activate(SCR_MenuController ctlr)
	{
		// Ignores presses for 0.25 s after each one.
		if (m_Active)
		{
			m_Active = false;
			base.Activate(ctlr);
			m_Options.Sensitvity(m_Increase);
		}
	}
}
