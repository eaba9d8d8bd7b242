using UnityEngine;

/// <summary>
/// Moves the menu camera between fixed spots and routes touch or mouse hits on 3D buttons to
/// Activate.
/// </summary>
public class SCR_Menu03_Controller : MonoBehaviour
{
	public GUIText m_DEBUG;
	public SCR_Menu03_LevelSubMenu m_LevelSubMenu;
	public GameObject m_OptionsSubmenu;
	public SCR_Menu03_Store m_StoreSubmenu;
	public bool m_InMenu = false;
	
	public SCR_Menu03_Button_Base[] m_3DButtons;
	
	public bool m_InMap = false;
	private bool m_ToMap = false;
	private bool m_ToMapStart = false;
	private bool m_ToMenuStart = false;
	private bool m_ToLevelPos = false;
	private bool m_ToNewZone = false;
	
	private bool m_IsMoving = false;
	private bool m_Pressed = false;
	private Vector3 m_PressAt;
	
	public float m_TravelSpeed = 30;
	
	public Transform m_MenuPos;
	public Transform m_LevelPos;
	public Transform m_MapPos;
	public int m_CurrentZone;
	public Transform[] m_ZoneLocations;
	
	public SCR_GUI_Menu_Controller m_GUIcontroller;
	private bool m_InGUIMenu = false;
	
	//----------
	void Start ()
	//----------
	{
		m_InMenu = false;
		// Creates PlayerInventory and GameCenter only when no object of that name exists, so
		// re-entering the menu scene adds no duplicates.
		GameObject PlayerInventory = GameObject.Find("PlayerInventory");
		if (PlayerInventory == null)
		{
			PlayerInventory = (GameObject)Instantiate(Resources.Load("Prefabs/Menu/PlayerInventory"));
			// Renamed because Instantiate appends "(Clone)" and Find matches the exact name.
			PlayerInventory.name = "PlayerInventory";
		}
		
		GameObject GameCenter = GameObject.Find("GameCenter");
		if (GameCenter == null)
		{
			GameCenter = (GameObject)Instantiate(Resources.Load("Prefabs/GameCenter"));
			GameCenter.name = "GameCenter";
		}
	}
	
	//--------------
	void Update ()
	//--------------
	{
		// A press (a touch starting or a click) and its point are kept for the next fixed step,
		// which may come a frame later or twice in one frame, and is read there once.
		if (Input.GetMouseButtonDown(0) || (Input.touchCount == 1 && Input.GetTouch(0).phase == TouchPhase.Began))
		{
			m_Pressed = true;
			m_PressAt = Input.touchCount == 1 ? (Vector3)Input.GetTouch(0).position : Input.mousePosition;
		}
		
		// To maps
		if (m_ToMapStart)
		{
			// Threshold
			float distance = Vector3.Distance(transform.position, m_MapPos.transform.position);
			
			// move to position
			transform.position = transform.position + (m_MapPos.transform.position-transform.position).normalized*distance*Time.deltaTime;
			
			// Rotate to desired angle based on distance
			transform.forward = Vector3.RotateTowards(transform.forward, m_MapPos.transform.forward, 0.45f*Time.deltaTime, 1.0f);
			
			// if distance is close enough, stop going into map mode
			if ( (distance < 3.0f) &&  (transform.forward == m_MapPos.transform.forward) )
			{
				// Each frame covers distance*deltaTime of the gap, so it slows near the end (10
				// units at 60 fps moves about 0.17) and never lands exactly, hence the thresholds.
				// RotateTowards at 0.45 rad/s does reach the target direction, which the == check
				// needs.
				m_ToMapStart = false;
				m_IsMoving = false;
			}
		}
		// To menu
		else if (m_ToMenuStart)
		{
			// Threshold
			float distance = Vector3.Distance(transform.position, m_MenuPos.transform.position);
			
			// move to position
			transform.position = transform.position + (m_MenuPos.transform.position-transform.position).normalized*distance*Time.deltaTime;
			
			// Rotate to desired angle based on distance
			transform.forward = Vector3.RotateTowards(transform.forward, m_MenuPos.transform.forward, 0.45f*Time.deltaTime, 1.0f);
			
			// if distance is close enough, stop going to menu mode
			if ( (distance < 0.50f) &&  (transform.forward == m_MenuPos.transform.forward) )
			{
				// Branches are exclusive: with several flags set, the first in this chain runs
				// until done, then the next.
				m_ToMenuStart = false;
				m_IsMoving = false;
			}
		}
		// To spawn a level object
		else if (m_ToLevelPos)
		{
			// Threshold
			float distance = Vector3.Distance(transform.position, m_LevelPos.transform.position);
			
			// move to position
			transform.position = transform.position + (m_LevelPos.transform.position-transform.position).normalized*distance*Time.deltaTime;
			
			float angleMod = 0.40f;
			
			// Rotate to desired angle based on distance
			transform.forward = Vector3.RotateTowards(transform.forward, m_LevelPos.transform.forward, angleMod*Time.deltaTime, 1.0f);
			
			// Turn the submenu on if we get close
			if (distance < 1.5f)
			{
				// Shown once within 1.5 units, before the move ends at 0.5.
				m_LevelSubMenu.gameObject.SetActiveRecursively(true); 
			}
			
			// if distance is close enough, stop going into map mode
			if ( (distance < 0.50f) && (transform.forward == m_LevelPos.transform.forward) )
			{
				m_ToLevelPos = false;
				m_IsMoving = false;
			}
		}
		// To new zone
		else if (m_ToNewZone)
		{
			// Threshold
			float distance = Vector3.Distance(transform.position, m_ZoneLocations[m_CurrentZone].position);
			
			// move to position
			transform.position = transform.position + (m_ZoneLocations[m_CurrentZone].position-transform.position).normalized*distance*Time.deltaTime;
			
			float angleMod = 0.40f;
			
			// Rotate to desired angle based on distance
			transform.forward = Vector3.RotateTowards(transform.forward, m_ZoneLocations[m_CurrentZone].forward, angleMod*Time.deltaTime, 1.0f);
			
			// if distance is close enough, stop going into map mode
			if ( (distance < 0.50f) && (transform.forward == m_ZoneLocations[m_CurrentZone].forward) )
			{
				m_ToNewZone = false;
				m_IsMoving = false;
			}
		}
	}
	
	//------------------
	void FixedUpdate()
	//------------------
	{
		// Don't process input while in the GUI 
		if (!m_InGUIMenu)
		{
			GameObject HitObject = null;
			// Input is read only while the camera is still and no GUI menu is open.
			if (!m_IsMoving)
			{
				// Grab info from user input
				if (	Application.platform == RuntimePlatform.Android 
				    ||	Application.platform == RuntimePlatform.IPhonePlayer
				    )
				{
					// Grab the location of the touch
					if (m_Pressed)
					{
						// Only a single touch counts, once where it started, so a held finger hits
						// the button once.
						Vector2 touch = m_PressAt;
						Vector3 touch3D = new Vector3(touch.x, touch.y, 0.0f);
						
						Ray ray = Camera.mainCamera.ScreenPointToRay(touch3D);
						RaycastHit hit;
						
						if (Physics.Raycast(ray, out hit))
						{
							HitObject = hit.collider.gameObject;
						}
						
					}
				}
				else // for unity game mode
				{
					// Grab the location of the Mouse
					Ray ray = Camera.mainCamera.ScreenPointToRay(m_PressAt);
					RaycastHit hit;
					
					// A hit counts only on the first fixed step after the left button goes down.
					if (Physics.Raycast(ray, out hit) && m_Pressed)
					{
						HitObject = hit.collider.gameObject;
					}
				}
				
				// Do stuff on hitting the object
				// If a button is hit, call the proper function
				if (HitObject)
				{
					SCR_Menu03_Button_Base button = HitObject.GetComponent<SCR_Menu03_Button_Base>();	
					if (button)
					{
						button.Activate(gameObject);		
		
						// Turn off the 3D buttons if we are in a menu
						for (int i = 0; i < m_3DButtons.Length; ++i)
						{
							// Runs after Activate, because Options and Store set m_InMenu there;
							// every m_3DButtons entry needs a collider.
							m_3DButtons[i].collider.enabled = !m_InMenu;
						}
					}
				}
			}
		}
		m_Pressed = false;
	}
	
	//-------------------
	public void ToMap()
	//-------------------
	{
		m_ToMapStart = true;
		m_InMap = true;
		m_IsMoving = true;
	}
	
	//--------------------
	public void ToMenu()
	//--------------------
	{
		m_ToMenuStart = true;
		m_InMap = false;
		m_IsMoving = true;
	}
	
	//--------------------------
	public void ToMenuZone(int zoneNum)
	//--------------------------
	{
		m_CurrentZone = zoneNum;
		m_ToNewZone = true;
		m_IsMoving = true;
		m_InMap = true;
	}
	
	//--------------------------
	public void ToLevelButton(Transform levelPos)
	//--------------------------
	{
		m_ToLevelPos = true;
		m_LevelPos = levelPos;
		m_IsMoving = true;
		m_InMap = true;
	}
	
	//---------------------------
	public void ActivateGUImenu(int index)
	//---------------------------
	{
		// Blocks all 3D input in FixedUpdate until DeactivateGUIMenu is called.
		m_InGUIMenu = true;
	}
	
	//--------------------------
	public void DeactivateGUIMenu()
	//--------------------------
	{
		m_InGUIMenu = false;
	}
}
