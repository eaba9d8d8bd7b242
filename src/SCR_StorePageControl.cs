/*
 * Scrolls store pages sideways under a one-finger drag and eases back to the current page, whose
 * target x is minus its index. It also tracks the weapon chosen for each slot. Each frame Update
 * measures the offset from the page target, then moves by the drag or eases back. A fling or the
 * arrow keys change the page, and slot names are written to m_Info. SetWeaponSlot stores a weapon
 * and pushes all slots to the player inventory, which Awake finds or creates from a prefab.
 */
using UnityEngine;

public class SCR_StorePageControl : MonoBehaviour {

	private int 		m_CurrentPage;
	private float 		m_ScrollSpeed;
	private float 		m_ScrollResetSpeed;
	private int 		m_MaxPages;
	private SCR_PlayerInventory inventory;
	public SCR_TapButton m_backButton;
	public GUIText		m_Info;
	/// <summary>
	/// Read once in Awake to size m_WeaponSlots.
	/// </summary>
	public int			m_NumberOfSlots = 1;
	private eWeapons[] m_WeaponSlots;
	private SCR_MainMenuNavigator m_MenuNavigator;
	private float pageDistance;
    // Use this for initialization
    void Awake () 
	{
		m_MenuNavigator = GameObject.Find("MainMenuNavigator").GetComponent<SCR_MainMenuNavigator>();

        m_ScrollSpeed 		= 0.1f;
        m_ScrollResetSpeed 	= 2.0f;
        m_CurrentPage 		= 0;
        // Pages run from 0 to 3, since the clamps compare against m_MaxPages inclusively.
        m_MaxPages			= 3;
		// Every slot starts as eW_None, which GetCurrentSlot treats as free.
		m_WeaponSlots = new eWeapons[m_NumberOfSlots];
		
		for(int i = 0; i < m_NumberOfSlots; i++)
		{
			m_WeaponSlots[i] = eWeapons.eW_None;	
		}
		//Get Inventory
		GameObject			m_PlayerInventory = GameObject.Find("PlayerInventory");
		
		//Create Inventory if it doesnt exist
		if(m_PlayerInventory == null){
			
			m_PlayerInventory	= (GameObject)Instantiate(Resources.Load("Prefabs/Menu/PlayerInventory"));
			m_PlayerInventory.name = "PlayerInventory";
		}
		inventory = m_PlayerInventory.GetComponent<SCR_PlayerInventory>();
	}
	
	// Update is called once per frame
	void Update () 
	{
		// Page n sits at x = -n. At x -1.3 on page 1 the distance is -0.3; a negative value means
		// dragged past the page toward the next one.
		pageDistance = transform.position.x - (float)(-m_CurrentPage);
		
        if (Input.touchCount >= 1 && Input.GetTouch(0).phase == TouchPhase.Moved)
        {
            // Moves by the touch delta in pixels, times deltaTime, times 0.1.
            float newX = transform.position.x + Input.GetTouch(0).deltaPosition.x * Time.deltaTime * m_ScrollSpeed;
            transform.position = new Vector3(newX, transform.position.y, transform.position.z);

            
            //Fling code to make it snap to nearest page
            if ( pageDistance < -0.2 && Input.GetTouch(0).deltaPosition.x < 0 )
            {
                // A leftward drag more than 0.2 past the page advances it, judged on the offset
                // from before this frame's move.
                m_CurrentPage += 1;
                //clamp
                if (m_CurrentPage > m_MaxPages)
                {
                    m_CurrentPage = m_MaxPages;
                }
            }
			
            else if (pageDistance > 0.2 && Input.GetTouch(0).deltaPosition.x > 0 )
            {
                m_CurrentPage -= 1;
                //clamp
                if(m_CurrentPage < 0 )
                {
                    m_CurrentPage = 0;
                }
            }
			
			// The back button is disabled while dragging and is enabled again only once the
			// control has settled on page 0.
			m_backButton.Touchable(false);
        }
        else if(Mathf.Abs(pageDistance) > 0.01f)
        {
            Vector3 temp = transform.position;
            // Eases back by a share of the offset each frame: an offset of 0.5 at 60 fps moves
            // about 0.0167 toward the target.
            temp.x -= pageDistance * Time.deltaTime * m_ScrollResetSpeed;
            transform.position = temp;
        }
		else if(m_CurrentPage == 0)
		{
			m_backButton.Touchable(true);
		}
		
		
		if( m_backButton.IsFingerDown() || Input.GetKeyDown(KeyCode.Space))
		{
			m_MenuNavigator.m_InMenu = false;
			// Hides the parent object, so the whole store closes, not just this control.
			transform.parent.gameObject.SetActiveRecursively(false);
		}

        if (Input.GetKeyDown(KeyCode.LeftArrow) )
        {
            m_CurrentPage -= 1;
            //clamp
            if(m_CurrentPage < 0)
            {
                m_CurrentPage = 0;
            }
        }
        if (Input.GetKeyDown(KeyCode.RightArrow))
        {
            m_CurrentPage += 1;
            //clamp
            if(m_CurrentPage > m_MaxPages)
            {
                m_CurrentPage = m_MaxPages;
            }
        }
		
        string[] slotNames = new string[m_NumberOfSlots];
		
		for(int i = 0; i < m_NumberOfSlots; i++)
		{
			slotNames[i] = m_WeaponSlots[i].ToString();	
		}
		// Shows the slot enum names joined by spaces.
		m_Info.text = string.Join(" ",slotNames);
		
    }

	public int GetCurrentPage()
	{
		return m_CurrentPage;	
	}
	
	public float GetPageDistance()
	{
		// Value from the latest Update, taken before that frame's movement.
		return pageDistance;	
	}
	
	public void SetWeaponSlot(int slot, eWeapons weaponTag)
	{
		if(slot < m_NumberOfSlots && slot >= 0)
		{
			m_WeaponSlots[slot] = weaponTag;
		}
		// The inventory is sent all slots even when slot is out of range, in which case nothing
		// changes.
		inventory.SetWeapons(m_WeaponSlots);
	}
	
	public int GetCurrentSlot()
	{
		for(int i = 0; i < m_NumberOfSlots; i++)
		{
			if(m_WeaponSlots[i] == eWeapons.eW_None)
			{
				return i;	
			}
		}
		// Returns -1 when every slot is filled; otherwise the first free index.
		return -1;
	}
}
