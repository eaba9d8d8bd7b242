/*
 * Shows a story image that pauses the game. Show sizes the texture by m_Wide, stores the current
 * time scale in the game manager, sets it to zero and credits the player with a secret. While
 * showing, a click or first touch inside the image restores that stored scale and deactivates the
 * object.
 */
using UnityEngine;

public class SCR_StoryPopup : MonoBehaviour {
	
	public Texture m_Texture;
	public float m_ShowTime;
	float m_ShowTimer;
	bool m_IsShowing = false;
	public bool m_Wide = false;
	public bool activateUnlock;
	
	
	// Use this for initialization
	void Start () {
		m_IsShowing = false;
		
		guiTexture.texture = m_Texture;
		guiTexture.enabled = false;
		transform.position = new Vector3(0,0,4);
	}
	
	// Update is called once per frame
	void Update () {
		if (m_IsShowing)
		{
			// Touches are read only when the left mouse button is not held.
			if (Input.GetMouseButton(0))
			{
				if (guiTexture.pixelInset.Contains(Input.mousePosition))
				{
					Time.timeScale = SCR_GameManager.Instance().m_OldTimescale;
					gameObject.SetActiveRecursively(false);
				}	
			}
			else if (Input.touchCount > 0)
			{
				if(guiTexture.pixelInset.Contains(Input.GetTouch(0).position))
				{
					Time.timeScale = SCR_GameManager.Instance().m_OldTimescale;
					gameObject.SetActiveRecursively(false);
				}
				
			}
		}
		// Lets the flag be set from outside to credit one secret; clearing it first keeps it to
		// once.
		if (activateUnlock)
		{
			activateUnlock = false;
			GameObject.Find("Player").GetComponent<SCR_PlayerStats>().CollectSecret();
		}
	}
	
	public void Show()
	{
		guiTexture.texture = m_Texture;
		guiTexture.enabled = true;
		Rect pos = new Rect(Screen.width * 0.25f,Screen.height * 0.125f,Screen.width * 0.5f,Screen.height * 0.75f);
		if(m_Wide)
		{
			pos.x = Screen.width * 0.125f;
			pos.y = Screen.height * 0.25f;
			pos.width = Screen.width * 0.75f;
			pos.height = Screen.height * 0.5f;
		}
		else
		{
		// On an 1000x800 screen this gives x 275, y 100, width 450, height 600.
		pos.x = Screen.width * 0.275f;
			pos.y = Screen.height * 0.125f;
			pos.width = Screen.width * 0.45f;
			pos.height = Screen.height * 0.75f;
		}
		guiTexture.pixelInset = pos;
		gameObject.SetActiveRecursively(true);
		
		m_IsShowing = true;
		SCR_GameManager.Instance().m_OldTimescale = Time.timeScale;
		Time.timeScale = 0;
		
		GameObject.Find("Player").GetComponent<SCR_PlayerStats>().CollectSecret();
		
	}
	
	public void Hide()
	{
		guiTexture.enabled = false;
		gameObject.SetActiveRecursively(false);
		
		m_IsShowing = false;
		// Resets to normal speed rather than the stored scale.
		Time.timeScale = 1.0f;
	}
}
