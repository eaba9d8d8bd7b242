using UnityEngine;

/// <summary>
/// Rotates the 3D main menu between m_MenuLocations and routes touch and mouse raycast hits to
/// SCR_MenuButton02 components.
/// </summary>
public class SCR_MenuController : MonoBehaviour {
	

	public  bool m_InMenu;

	public SCR_MenuButton02[] m_Buttons;
	public SCR_Menu02_NavigateButton[] m_Arrows;
	public Transform[] m_MenuLocations;
	Vector3[]m_LocVectors;
	public int m_MenuLocIndex;

	bool m_Moving;
	bool m_Pressed;
	Vector3 m_PressAt;
	SCR_MenuButton02 m_OldButton = null;

	public SCR_Menu2_Store_Controller m_Store;
	public SCR_Menu02_Options m_Options;
	// Use this for initialization
	void Start () {
		m_MenuLocIndex = 0;
	// Objects are created only when none with that name exists. The name is then reset because
	// Instantiate appends "(Clone)", and later Find calls would miss that name.
	GameObject playerInventory = GameObject.Find("PlayerInventory");
	if(playerInventory == null)
	{
		playerInventory = (GameObject)Instantiate(Resources.Load("Prefabs/Menu/PlayerInventory"));
		playerInventory.name = "PlayerInventory";

	}
		GameObject gc = GameObject.Find("GameCenter");
		if(gc == null)
		{
			gc = (GameObject)Instantiate(Resources.Load("Prefabs/GameCenter"));
			gc.name = "GameCenter";
			
		}
		m_InMenu = false;
		m_LocVectors = new Vector3[m_MenuLocations.Length];
		for(int i= 0; i < m_MenuLocations.Length ; i++)
		{
			// Stores the unit direction from the controller to each location. FixedUpdate compares
			// transform.forward to these directions to detect arrival.
			m_LocVectors[i] = (m_MenuLocations[i].position - transform.position).normalized;
		}
		
	}
	
	// Update is called once per frame
	void Update () {

		if(Input.GetKeyDown(KeyCode.Space))
		{
			EnterExitMenu(!m_InMenu);
		}
		// A press (a touch starting or a click) and its point are kept for the next fixed step,
		// which may come a frame later or twice in one frame, and is handled there once.
		if(Input.GetMouseButtonDown(0) || (Input.touchCount == 1 && Input.GetTouch(0).phase == TouchPhase.Began))
		{
			m_Pressed = true;
			m_PressAt = Input.touchCount == 1 ? (Vector3)Input.GetTouch(0).position : Input.mousePosition;
		}
	}

	void FixedUpdate()
	{
		// Acts only on a single touch's press, and never while m_Moving. The touch also drives the
		// mouse, so its press is handled here alone.
		if(Input.touchCount == 1 && !m_Moving && m_Pressed)
		{
			m_Pressed = false;
			Vector2 pos = m_PressAt;
			Vector3 pos2 = new Vector3(pos.x, pos.y, 0);
			Ray ray = Camera.mainCamera.ScreenPointToRay(pos2);
			RaycastHit hit;
			if(Physics.Raycast(ray, out hit))
			{
				SCR_MenuButton02 button = hit.transform.GetComponent<SCR_MenuButton02>();
				if(!button && hit.transform.parent)
				{
					// The hit was on a child of a button, so the parent's name is matched against
					// each button.
					for(int i = 0; i < m_Buttons.Length; i++)
					{
						if(hit.transform.parent.name == m_Buttons[i].transform.name)
						{
							m_Buttons[i].Activate(this);
							break;
						}
					}
				}
				
				if(button)
				{
					button.Activate(this);
				}
			}
		}

		Ray ray2 = Camera.mainCamera.ScreenPointToRay(m_PressAt);
		RaycastHit hit2;
		if(Physics.Raycast(ray2, out hit2) && !m_Moving && m_Pressed)
		{
			SCR_MenuButton02 button = hit2.transform.GetComponent<SCR_MenuButton02>();
			if(!button && hit2.transform.parent)
			{
				for(int i = 0; i < m_Buttons.Length; i++)
				{
					if(hit2.transform.parent.name == m_Buttons[i].transform.name)
					{
						m_Buttons[i].Activate(this);
						break;
					}
				}
			}
		
			if(button)
			{
				button.Activate(this);
			}
		}
		m_Pressed = false;
		// Arrival means forward equals the target direction within Unity's Vector3 equality
		// tolerance.
		if(!m_InMenu && transform.forward == m_LocVectors[m_MenuLocIndex] && m_Moving== true)
		{
			m_Moving = false;
			for(int i = 0; i < m_Arrows.Length; i++)
		  	{
				m_Arrows[i].collider.enabled = true;
			}
			// Index 3 is the store and index 4 the options. Both turn off the level buttons'
			// colliders so those buttons cannot be hit while the panel is open.
			if(m_MenuLocIndex == 3)
			{
				m_Store.Setup();
				for(int i = 0; i < m_Buttons.Length; i++)
		  		{
					m_Buttons[i].transform.GetChild(0).collider.enabled = false;
				}
			}
			else
						if(m_MenuLocIndex == 4)
			{
				m_Options.gameObject.SetActiveRecursively(true);
				m_Options.Setup();
				for(int i = 0; i < m_Buttons.Length; i++)
		  		{
					m_Buttons[i].transform.GetChild(0).collider.enabled = false;
				}
			}
			else
			{
				for(int i = 0; i < m_Buttons.Length; i++)
		  		{
					m_Buttons[i].transform.GetChild(0).collider.enabled = true;
				}
			}
		}
	}
	
	/// <summary>
	/// Each button must have a first child with a collider. In menu mode those colliders are off,
	/// and leaving menu mode turns them back on.
	/// </summary>
	public void EnterExitMenu(bool enter)
	{
		if(enter)
		{
			m_InMenu = true;
			for(int i = 0; i < m_Buttons.Length; i++)
			{
				m_Buttons[i].transform.GetChild(0).collider.enabled = false;
			}
		}
		else	
		{
			m_InMenu = false;
			for(int i = 0; i < m_Buttons.Length; i++)
			{
				m_Buttons[i].transform.GetChild(0).collider.enabled = true;
			}
		}
	}
	
	/// <summary>
	/// Steps the index with wraparound. With 5 locations, right from 4 gives 0 and left from 0
	/// gives 4. m_Moving blocks input until FixedUpdate sees arrival.
	/// </summary>
	public void Rotate(bool right)
	{		
		if(right)
		{
			m_MenuLocIndex++;
			if(m_MenuLocIndex == m_MenuLocations.Length)
			{
				m_MenuLocIndex = 0;	
			}
		
		}
		else
		{
			m_MenuLocIndex--;
			if(m_MenuLocIndex < 0)
			{
				m_MenuLocIndex = m_MenuLocations.Length-1;	
			}
		}
		m_Moving = true;
	}
}
