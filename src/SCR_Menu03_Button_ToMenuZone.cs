/*
 * Sends the controller's camera to a zone location chosen in the inspector.
 */
using UnityEngine;

public class SCR_Menu03_Button_ToMenuZone : SCR_Menu03_Button_Base
{
	/// <summary>
	/// This is one-based in the inspector, and Activate subtracts one, so zone 1 moves the camera
	/// to m_ZoneLocations[0].
	/// </summary>
	public int m_ZoneNumber;
	//----------------------------
	public override void Activate(GameObject obj)
	//----------------------------
	{
		// Get info as per SCR_Menu03_Button_Base
		base.Activate(obj);
		obj.GetComponent<SCR_Menu03_Controller>().ToMenuZone(m_ZoneNumber-1);
	}
}
