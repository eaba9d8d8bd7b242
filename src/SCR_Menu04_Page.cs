/*
 * Base class for a menu page: a full-screen background GUITexture and the buttons on it, which
 * SetupPage wires to the page and its controller before the page is used. Subclasses override
 * SetupPage to place their buttons.
 */
using UnityEngine;

public class SCR_Menu04_Page : MonoBehaviour {
	
	public SCR_Menu04_Controller m_Controller;
	public SCR_Menu04_Button[] m_Buttons;
	public SCR_Menu04_Confirm m_ConfirmButton;
	
	// Use this for initialization
	public virtual void Awake () 
	{
		Rect tempRect = new Rect(0.0f, 0.0f, Screen.width, Screen.height);
		
		if (guiTexture)
			guiTexture.pixelInset = tempRect;
	}
	
	public virtual void Start()
	{
	}
	
	// Update is called once per frame
	public virtual void Update () 
	{
	}
	
	public virtual void SetupPage()
	{
		float aspectMod = SCR_Utils.GetAspectMod();
		Rect tempRect = new Rect(0.0f, 0.0f, 0.0f, 0.0f);
		// Width is scaled by the aspect factor and centred: a width of 1000 with a factor of 0.75
		// gives 750 wide at x 125.
		tempRect.width = Screen.width * aspectMod;
		tempRect.height = Screen.height;
		tempRect.x = 0.0f + (Screen.width - tempRect.width) * 0.5f;
		tempRect.y = 0.0f;
		
		guiTexture.pixelInset = tempRect;
		
		for (int i = 0; i < m_Buttons.Length; ++i)
		{
			m_Buttons[i].m_Owner = this;
			m_Buttons[i].m_Controller = m_Controller;
			m_Buttons[i].Highlight(false);
			m_Buttons[i].Setup();
		}
	}
	
	public virtual void ExitPage()
	{
	}
	
	public void ToggleButtons(bool isActive)
	{
		for (int i = 0; i < m_Buttons.Length; ++i)
		{
			m_Buttons[i].gameObject.SetActive(isActive);
		}
	}
}
