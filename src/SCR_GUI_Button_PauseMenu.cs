/*
 * Base pause-menu button: each frame a single beginning touch, or otherwise a left mouse press,
 * inside m_TouchRect calls the virtual Activate that subclasses override. SetRect sets that area
 * and mirrors it onto an attached GUITexture.
 */
using UnityEngine;

public class SCR_GUI_Button_PauseMenu : MonoBehaviour
{
	public SCR_PauseMenu m_PauseMenu;
	Rect m_TouchRect;

	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
		if(Input.touchCount == 1)
		{
			Touch t = Input.GetTouch(0);
			if(t.phase == TouchPhase.Began)
			{
				Debug.Log (t.position + " " + m_TouchRect.ToString());
				if(m_TouchRect.Contains(t.position))
				{
					Activate();
				}
			}
		}
		else if(Input.GetMouseButtonDown(0))
		{
			Vector3 mousePos = Input.mousePosition;
			if(m_TouchRect.Contains(mousePos))
			{
				Activate();
			}
		}
	}
	
	public void SetRect(Rect rect)
	{
		m_TouchRect = rect;

		if(guiTexture)
			guiTexture.pixelInset = rect;
	}
	
	public virtual void Activate()
	{
		Debug.Log("Pause button " + name + " was Activated"); 
	}
}
