using UnityEngine;

public class SCR_Menu03_Button_Base : MonoBehaviour 
{
	// Use this for initialization
	void Start () 
	{	
	
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}
	
	/// <summary>
	/// Logs only. Subclasses act through the SCR_Menu03_Controller on obj.
	/// </summary>
	public virtual void Activate(GameObject obj)
	{	
		
		Debug.Log(name + " Activated by " + obj.name);
	}
}
