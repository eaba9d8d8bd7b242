/*
 * Pause menu that shows itself on page 0 when paused and hides when unpaused. It can also ask the
 * game manager to resume.
 */
using UnityEngine;

public class SCR_PauseMenu : SCR_Menu04_Controller {
	
	public float m_Time;

	public override void Start()
	{
		Rect r = new Rect();
	}

	public override void Update()
	{
		base.Update();
		m_Time = Time.timeScale;
	}

	public void Pause()
	{
		gameObject.SetActiveRecursively(true);
		SwitchPage(0);
	}

	/// <summary>
	/// The game manager is told only when CallGM is true.
	/// </summary>
	public void Unpause(bool CallGM = false)
	{
		gameObject.SetActiveRecursively(false);
		if(CallGM)
			SCR_GameManager.Instance().UnPauseGame();
	}
}
