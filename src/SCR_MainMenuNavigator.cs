using UnityEngine;

public class SCR_MainMenuNavigator : MonoBehaviour {

	
	public bool 		m_InMenu;
	public Rect 		m_Boundary;
	private float 		m_ZoomLevel;
	private float 		m_OldZoom;
	public float 		m_Ymin;
	public float 		m_Ymax;
	public SCR_MenuButton3D[] buttons;
	private bool		m_Clicked;
	private Vector3		m_ClickAt;


	void Start () 
	{
		// Restores normal time in case an earlier scene left it changed.
		Time.timeScale 		= 1.0f;
		m_InMenu 			= false;
		// Inspector values are offsets from the start height and become absolute bounds here, e.g.
		// y 2 with m_Ymin 1 gives 1.
		m_Ymin 				= transform.position.y - m_Ymin;
		m_Ymax 				= transform.position.y + m_Ymax;	
		
		//Get Inventory
		GameObject			m_PlayerInventory = GameObject.Find("PlayerInventory");
		
		//Create Inventory if it doesnt exist
		if(m_PlayerInventory == null){
			
			m_PlayerInventory	= (GameObject)Instantiate(Resources.Load("Prefabs/Menu/PlayerInventory"));
			// Renamed because Instantiate appends "(Clone)" and the Find above matches the exact
			// name.
			m_PlayerInventory.name = "PlayerInventory";
		}
		ResetButtons();
	}
		
	public void ResetButtons()
	{
		for (int i = 0; i < buttons.Length; i++)
		{
			buttons[i].ResetPosition();
			// Each button is lifted by its index, e.g. button 2 sits 2 units above its reset spot.
			buttons[i].transform.position = buttons[i].transform.position + Vector3.up * i;
		}
	}

	void Update () 
	{

	
		// A click and its point are kept for the next fixed step, which may come a frame later or
		// twice in one frame.
		if (Input.GetMouseButtonDown(0))
		{
			m_Clicked = true;
			m_ClickAt = Input.mousePosition;
		}
	}
	
	void FixedUpdate()
	{
		if (!m_InMenu)
		{
			// Only single-finger touches select; two or more fingers are ignored.
			if (Input.touchCount == 1)
			{
				foreach (Touch touch in Input.touches)
				{
					if (touch.phase == TouchPhase.Began)
					{
						Vector3 touchPosition = new Vector3(touch.position.x, touch.position.y, 0);
						Ray ray = Camera.mainCamera.ScreenPointToRay(touchPosition);
						RaycastHit hit;

						if (Physics.Raycast(ray, out hit))
						{
							SCR_MenuButton3D button = hit.collider.gameObject.GetComponent<SCR_MenuButton3D>();
								
							
							if(button)
							{
								if (button.m_Light)
								{
									button.m_Light.enabled = true;
								}
								
								// ShowSubMenu runs before m_Selected is set, so the first tap only
								// selects and a second tap on the same button opens its submenu.
								button.ShowSubMenu(this);
								button.m_Selected = true;
								for (int i = 0; i < buttons.Length; i++)
								{
									if (button != buttons[i])
									{
										buttons[i].m_Selected = false;
									}
								}
							}
						}
					}
				}
			}
			
			// A click selects the button under the pointer, a click on the selected one opens its
			// submenu (a tap's touch above has selected it already).
			Ray ray1 = Camera.mainCamera.ScreenPointToRay(m_ClickAt);
			RaycastHit hit1;
			
			if (m_Clicked && Physics.Raycast(ray1, out hit1))
			{
				SCR_MenuButton3D button = hit1.collider.gameObject.GetComponent<SCR_MenuButton3D>();
					
				
				if(button)
				{
					
					
					button.ShowSubMenu(this);
					button.m_Selected = true;
					for (int i = 0; i < buttons.Length; i++)
					{
						if (button != buttons[i])
						{
							buttons[i].m_Selected = false;
						}
					}
				}
			}
		}
		m_Clicked = false;
	}
	
	void OnGUI()
	{
		if (!m_InMenu)
		{
			// The Reset button is drawn only while no submenu is open.
			Rect buttonPos = new Rect(Screen.width - 100, 0, 100, 100);
			if( GUI.Button(buttonPos,"Reset") )
			{
				ResetButtons();
			}
		}
	}
}
