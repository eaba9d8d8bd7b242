using UnityEngine;

public class SCR_Menu03_Button_Level : SCR_Menu03_Button_Base
{
	public int m_LevelNumber;
	
	// Use this for initialization
	void Start ()
	{
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}
	
	/// <summary>
	/// The button needs at least one child, used as the move target. Without a controller on obj,
	/// only the log runs.
	/// </summary>
	public override void Activate(GameObject obj)
	{
		base.Activate(obj);
		
		SCR_Menu03_Controller cont = obj.GetComponent<SCR_Menu03_Controller>();
		
		if(cont)
		{
			cont.m_LevelSubMenu.SetLevelNumber(m_LevelNumber);
			
			cont.ToLevelButton(transform.GetChild(0));
			
			cont.m_InMenu = true;
		}
	}
}
