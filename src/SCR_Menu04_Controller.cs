/*
 * Drives a menu made of pages: it shows one page at a time, makes sure shared manager objects
 * exist, and turns pointer input into button highlights and activations. Update hit-tests the
 * pointer against every button on each active page, highlights the button under it and remembers
 * that button in m_ClickedButton. When the mouse button is no longer held after such a frame, that
 * button is activated. SwitchPage gives every page a reference to this controller before the
 * chosen page's SetupPage runs.
 */
using UnityEngine;

public class SCR_Menu04_Controller : MonoBehaviour 
{
	public SCR_Menu04_Page[] m_Pages;
	bool m_Highlighted = false;
	protected SCR_Menu04_Button m_ClickedButton;
	
	public AudioClip m_MenuMusic;
	public AudioClip m_ButtonPressed;
	public AudioClip m_ButtonReleased;
	
	// Use this for initialization
	public virtual void Awake () 
	{
		SwitchPage (0);
	}
	
	void OnDestroy()
	{
	}

	public virtual void Start()
	{
		// Each manager is looked up by name and created from Resources only if it is absent.
		// Renaming the clone keeps the name exact, so later lookups find it instead of creating a
		// duplicate.
		GameObject newObj = GameObject.Find("PlayerInventory");
		if (newObj == null)
		{
			newObj = (GameObject)Instantiate( Resources.Load("Prefabs/Menu/PlayerInventory") );
			newObj.name = "PlayerInventory";
		}
		
		GameObject gc = GameObject.Find("GameCenter");
		if (gc == null)
		{
			gc = (GameObject)Instantiate( Resources.Load("Prefabs/GameCenter") );
			gc.name = "GameCenter";
		}
		
		GameObject cm = GameObject.Find("MAN_ChallengeManager");
		if (cm == null)
		{
			cm = (GameObject)Instantiate( Resources.Load("Prefabs/Managers/MAN_ChallengeManager") );
			cm.name = "MAN_ChallengeManager";
		}
		
		GameObject am = GameObject.Find("MAN_AudioManager");
		if (am == null)
		{
			am = (GameObject)Instantiate( Resources.Load("Prefabs/Managers/MAN_AudioManager") );
			am.name = "MAN_AudioManager";
		}
		
		// Placed after the audio manager object is ensured, so that object exists when Instance()
		// is called.
		SCR_AudioManager.Instance().PlayBGM(m_MenuMusic);
		
		GameObject ads = GameObject.Find("MAN_AdManager");
		if (ads == null)
		{
			ads = (GameObject)Instantiate( Resources.Load("Prefabs/Managers/MAN_AdManager") );
			ads.name = "MAN_AdManager";
		}
	}

	// Update is called once per frame
	public virtual void Update () 
	{
		if (Input.touchCount == 1)
		{
			m_Highlighted = true;
			
			Touch touch = Input.GetTouch(0);
			Vector2 mousePos = touch.position;
			m_Highlighted = false;

			for (int k = 0; k < m_Pages.Length; ++k)
			{
				if (m_Pages[k].gameObject.active)
				{
					for (int i = 0; i < m_Pages[k].m_Buttons.Length; ++i)
					{
						if (m_Pages[k].m_Buttons[i].m_ButtonRect.Contains(mousePos) &&
							m_Pages[k].m_Buttons[i].gameObject.active)
						{
							// The press sound plays only when the button becomes highlighted, not
							// on every frame it stays under the pointer.
							if (!m_Pages[k].m_Buttons[i].IsHighlighted())
							{
								SCR_AudioManager.Instance().PlaySound(m_ButtonPressed, Vector3.zero, 1.0f, 1.0f, false, 256);
							}
							
							m_ClickedButton = m_Pages[k].m_Buttons[i];
							m_Pages[k].m_Buttons[i].Highlight(true);
							m_Highlighted = true;
						}
						else
						{
							m_Pages[k].m_Buttons[i].Highlight(false);
						}
					}
				}
			}
		}

		if (Input.GetMouseButton(0))
		{
			m_Highlighted = false;
			
			Vector2 mousePos = (Vector2)Input.mousePosition;
			for (int k = 0; k < m_Pages.Length; ++k)
			{
				if (m_Pages[k].gameObject.active)
				{
					for (int i = 0; i < m_Pages[k].m_Buttons.Length; ++i)
					{
						if (m_Pages[k].m_Buttons[i].m_ButtonRect.Contains(mousePos) &&
							m_Pages[k].m_Buttons[i].gameObject.active)
						{
							if (!m_Pages[k].m_Buttons[i].IsHighlighted())
							{
								SCR_AudioManager.Instance().PlaySound(m_ButtonPressed, Vector3.zero, 1.0f, 1.0f, false, 256);
							}
							
							m_ClickedButton = m_Pages[k].m_Buttons[i];
							m_Pages[k].m_Buttons[i].Highlight(true);
							m_Highlighted = true;
						}
						else
						{
							m_Pages[k].m_Buttons[i].Highlight(false);
						}
					}
				}
			}
		}
		else if (m_Highlighted)
		{
			m_Highlighted = false;
			m_ClickedButton.Activate();
		}
	}
	
	public virtual void SwitchPage(int page)
	{
		// m_Controller is assigned before SetupPage because SetupPage passes it on to each button.
		// A page index out of range throws.
		for (int i = 0; i < m_Pages.Length; ++i)
		{
			m_Pages[i].m_Controller = this;
			m_Pages[i].gameObject.SetActiveRecursively(false);
		}
		
		m_Pages[page].gameObject.SetActiveRecursively(true);
		m_Pages[page].SetupPage();
	}
}
