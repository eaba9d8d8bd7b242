/*
 * Runs the in-menu shop with weapon, coupon and item pages. Setup loads unlocked and equipped
 * weapons from preferences and opens the weapon page. Button scripts then call DisplayWeapon,
 * SwitchPage, SwitchWeaponPage and the item selection, while OnGUI draws one action button that
 * buys, equips, unequips or purchases items and changes the money total. QuitStore compacts the
 * equipped flags into a weapon list for the inventory and saves money, unlocks and the equip list.
 * The arrays m_WeaponStatuses, m_Equipped, m_WeaponInfos and m_WeaponButtons all share the weapon
 * index.
 */
using UnityEngine;

public class SCR_Menu2_Store_Controller : MonoBehaviour 
{
	SCR_PlayerInventory m_Inventory;
	/// <summary>
	/// 0 is the weapon page, 1 the coupon inventory page and 2 the item page. OnGUI draws the
	/// action button only on pages 0 and 2.
	/// </summary>
	int m_StorePage;
	
	public GameObject m_StoreDisplay;
	public int m_MoneyAmount;
	public TextMesh m_MoneyDisplay;
	
	public GameObject m_WeaponPage;
	
	public GameObject m_WeaponDisplay;
	public GameObject m_WeaponButtonsHolder;
	public GameObject m_SelectIndicator;
	public TextMesh m_SlotsLeftDisplay;
	
	public TextMesh m_WeaponStats;
	public TextMesh m_WeaponInfo;
	
	public SCR_Menu2_Store_WeaponButton[] m_WeaponButtons;
	public Texture m_LockedTexture;
	/// <summary>
	/// Unlocked flag per weapon index. m_Equipped runs parallel to it.
	/// </summary>
	public bool[] m_WeaponStatuses;
	public bool[] m_Equipped;
	public WeaponInfo[] m_WeaponInfos;
	/// <summary>
	/// Count of true entries in m_Equipped. OnGUI limits it to m_NumOfSlots, and QuitStore sizes
	/// the saved weapon list from it.
	/// </summary>
	private int m_NumEquipped = 1;
	private int m_NumOfSlots;
	
	/// <summary>
	/// Stays within 0 to m_MaxWeaponPage and scales how far the weapon button row is shifted.
	/// </summary>
	private int m_CurrWeaponPage = 0;
	public int m_MaxWeaponPage = 2;
	public float m_PageSize = 16.0f;
	private int m_SelectedWeapon;
	/// <summary>
	/// Position of the weapon button row on its first page, used as the base for scrolling.
	/// </summary>
	private Vector3 m_Page1Pos;
	
	public GameObject m_InventoryPage;
	public GameObject m_CouponDisplay;
	public SCR_Menu2_CouponButton[] m_CouponButtons;
	
	public GameObject m_ItemPage;
	public SCR_Menu2_Store_ItemButton[] m_ItemButtons;
	
	public TextMesh m_ItemDescription;
	public TextMesh m_ItemName;
	public eItemTypes m_ItemSelected;
	
	/// <summary>
	/// Serves as both the OnGUI button label and the action taken on a click, so the exact strings
	/// "Purchase", "Equip" and "Unequip" matter.
	/// </summary>
	private string m_ButtonText = "Equip";
	
	public GUISkin customSkin;
	
	public bool m_InStore = false;
	
	void Start () 
	{
		m_ItemSelected = eItemTypes.eIT_None;
		
		// A stored total of 0 or a missing key is treated as a new player, who gets 200, and that
		// amount is written back.
		m_MoneyAmount = PlayerPrefs.GetInt("playermoneytotal");
		
		if(m_MoneyAmount == 0)
		{
			m_MoneyAmount = 200;
			PlayerPrefs.SetInt("playermoneytotal", m_MoneyAmount);
		}
		
		//Set up the inventory manager.
		GameObject inventoryObject = GameObject.Find("PlayerInventory");
		// Reuses an existing inventory object or creates one from the prefab, named so later Find
		// calls locate it.
		if(!inventoryObject)
		{
			inventoryObject = Instantiate(Resources.Load("Prefabs/Menu/PlayerInventory")) as GameObject;
			inventoryObject.name = "PlayerInventory";
		}
		m_Inventory = inventoryObject.GetComponent<SCR_PlayerInventory>();
		
		if(m_Inventory)
		{
			//Get the weapon statuses and create a new WeaponInfo array
			//with them in mind.
			
			m_WeaponStatuses = m_Inventory.GetUnlockedWeapons();
			
			// Sized to the unlock list. Only weapon 0 starts equipped, which uses one slot.
			m_WeaponInfos = new WeaponInfo[m_WeaponStatuses.Length];
			m_Equipped = new bool[m_WeaponStatuses.Length];
			
			int i;
			for(i = 0; i < m_WeaponInfos.Length; i ++)
			{
				m_WeaponInfos[i] = SCR_WeaponStats.GetWeaponInfo((eWeapons)i);
				
				m_Equipped[i] = false;
			}
			
			m_Equipped[0] = true;
			m_NumEquipped = 1;
			
			// A stored 0 or a missing key gives one equip slot.
			m_NumOfSlots = PlayerPrefs.GetInt("weaponSlots");
			
			if(m_NumOfSlots == 0)
			{
				m_NumOfSlots = 1;
			}
		}
		
		// All pages start hidden until Setup opens the store.
		m_WeaponPage.SetActiveRecursively(false);
		m_ItemPage.SetActiveRecursively(false);
		m_InventoryPage.SetActiveRecursively(false);
		
		m_CouponDisplay.active = false;
	}
	
	void Update () 
	{
		// Money is redrawn every frame, so purchases show without any other refresh.
		m_MoneyDisplay.text = "Money: $" + m_MoneyAmount.ToString();
		
		
		// Holding D reruns Setup every frame, reloading from preferences, while Q closes the store
		// once per press.
		if(Input.GetKey(KeyCode.D))
		{
			Setup();
		}
		if(Input.GetKeyDown(KeyCode.Q))
		{
			QuitStore();
		}
		
		// While the first weapon page is shown, the row position is recaptured as the scroll base
		// and the slot count and button textures are refreshed.
		if(m_CurrWeaponPage == 0)
		{
			m_Page1Pos = m_WeaponButtonsHolder.transform.position;
			
			m_SlotsLeftDisplay.text = "Equip slots left: " + (m_NumOfSlots - m_NumEquipped);
			
			int i;
			// Indexes m_WeaponButtons by weapon number, so that array needs at least as many
			// entries as the unlock list.
			for(i = 0; i < m_WeaponStatuses.Length; i ++)
			{
				if(m_WeaponStatuses[i] == false)
				{
					m_WeaponButtons[i].gameObject.renderer.material.mainTexture = m_LockedTexture;
				}
				else
				{
					m_WeaponButtons[i].gameObject.renderer.material.mainTexture = m_WeaponButtons[i].m_Texture;
				}
			}
		}
	}
	
	public void Setup()
	{
		// The base is taken from the page here, and Update replaces it with the row position while
		// page 0 is showing.
		m_Page1Pos = m_WeaponPage.transform.position;
		
		m_StoreDisplay.SetActiveRecursively(true);
		m_InStore = true;
		m_StorePage = 0;
		m_WeaponPage.SetActiveRecursively(true);
		m_ItemPage.SetActiveRecursively(false);
		
		//Set up the inventory manager.
		m_Inventory = GameObject.Find("PlayerInventory").GetComponent<SCR_PlayerInventory>();
		
		
		// Unlocks are read straight from preferences here, while Start read them from the
		// inventory.
		m_WeaponStatuses = PlayerPrefsX.GetBoolArray("WeaponStatus");
		
		m_WeaponInfos = new WeaponInfo[m_WeaponStatuses.Length];
		
		// A longer saved equip list is kept as it is, and QuitStore counts across its full length.
		m_Equipped = PlayerPrefsX.GetBoolArray("equiplist");
		
		// An "equiplist" shorter than the unlock list gets a fresh array sized to the unlock list.
		if(m_Equipped.Length < m_WeaponStatuses.Length)
		{
			m_Equipped = new bool[m_WeaponStatuses.Length];
			m_Equipped[0] = true;
		}
		int i;
		m_NumEquipped = 0;
		for(i = 0; i < m_WeaponInfos.Length; i ++)
		{
			m_WeaponInfos[i] = SCR_WeaponStats.GetWeaponInfo((eWeapons)i);
			
			// The loaded flags are kept and counted, so QuitStore saves the same weapons.
			if(m_Equipped[i])
				m_NumEquipped ++;
		}
		
		
		// As in Start, a missing or zero slot count becomes one slot.
		m_NumOfSlots = PlayerPrefs.GetInt("weaponSlots");
		
		if(m_NumOfSlots == 0)
		{
			m_NumOfSlots = 1;
		}
		
		// Locked weapons show the shared locked texture, and unlocked ones show their own.
		for(i = 0; i < m_WeaponStatuses.Length; i ++)
		{
			if(m_WeaponStatuses[i] == false)
			{
				m_WeaponButtons[i].gameObject.renderer.material.mainTexture = m_LockedTexture;
			}
			else
			{
				m_WeaponButtons[i].gameObject.renderer.material.mainTexture = m_WeaponButtons[i].m_Texture;
			}
		}
		
		// Clears any item choice so the item page's purchase button stays hidden until an item is
		// picked.
		m_ItemSelected = eItemTypes.eIT_None;
		
		m_WeaponPage.SetActiveRecursively(true);
		m_ItemPage.SetActiveRecursively(false);
		m_InventoryPage.SetActiveRecursively(false);
		
		m_CouponDisplay.active = false;
	}
	
	/// <summary>
	/// Writes unlocks and equipped weapons to the inventory, then saves money and the equip list,
	/// and finally removes any coupon buttons.
	/// </summary>
	public void QuitStore()
	{
		m_StoreDisplay.SetActiveRecursively(false);
		
		m_Inventory.SetUnlockedWeapons(m_WeaponStatuses);
		m_Inventory.SaveUnlockedWeapons();
		
		// Compacts the flags into weapon numbers. For example, equipped flags true, false, true
		// give a list of weapons 0 and 2 with a count of 2.
		eWeapons[] tempWeps = new eWeapons[m_NumEquipped];
		                          
		int count = 0;
		int i;
		for(i = 0; i < m_Equipped.Length; i ++)
		{
			if(m_Equipped[i])
			{
				tempWeps[count] = (eWeapons)i;
				count ++;
			}
		}
		
		m_Inventory.SetWeapons(tempWeps);
		
		m_InStore = false;
		
		// Money is flushed to preferences here. The equip list is written afterwards through
		// PlayerPrefsX.
		PlayerPrefs.SetInt("playermoneytotal", m_MoneyAmount);
		PlayerPrefs.Save();
		
		PlayerPrefsX.SetBoolArray("equiplist",m_Equipped);
		
		InventoryClear();
	}
	
	/// <summary>
	/// Does nothing when the page is already shown, so coupon buttons are not duplicated by
	/// pressing the inventory tab twice.
	/// </summary>
	public void SwitchPage(int page)
	{
		if(m_StorePage != page)
		{
			m_StorePage = page;
			if(page == 0)
			{
				m_WeaponPage.SetActiveRecursively(true);
				m_ItemPage.SetActiveRecursively(false);
				m_InventoryPage.SetActiveRecursively(false);
				InventoryClear();
			}
			else if(page == 1)
			{
				m_WeaponPage.SetActiveRecursively(false);
				m_ItemPage.SetActiveRecursively(false);
				m_InventoryPage.SetActiveRecursively(true);
				
				m_CouponDisplay.active = false;
				
				// Coupon buttons exist only on page 1. The other pages call InventoryClear so none
				// are left behind.
				InventorySetup();
			}
			else
			{
				m_WeaponPage.SetActiveRecursively(false);
				m_ItemPage.SetActiveRecursively(true);
				m_InventoryPage.SetActiveRecursively(false);
				InventoryClear();
			}
		}
	}
	
	/// <summary>
	/// Page changes are clamped. For example, with a page size of 16, moving right onto page 2
	/// shifts the row 32 units along its left direction from the first-page position.
	/// </summary>
	public void SwitchWeaponPage(bool right)
	{
		if(right)
		{
			m_CurrWeaponPage ++;
			if(m_CurrWeaponPage >= m_MaxWeaponPage)
				m_CurrWeaponPage = m_MaxWeaponPage;
			
			m_WeaponButtonsHolder.transform.position = m_Page1Pos - m_CurrWeaponPage * (m_PageSize) * m_WeaponButtonsHolder.transform.right;
		}
		else
		{
			m_CurrWeaponPage --;
			if(m_CurrWeaponPage <= 0)
				m_CurrWeaponPage = 0;
			
			m_WeaponButtonsHolder.transform.position = m_Page1Pos - m_CurrWeaponPage * (m_PageSize) * m_WeaponButtonsHolder.transform.right;
		}
	}
	
	public void InventorySetup()
	{
		// Coupon rows are laid out from a point 26 units in front of the inventory page along the
		// camera's view.
		Vector3 placePos = m_InventoryPage.transform.position + 26 * Camera.mainCamera.transform.forward;
		
		int rowCount = 0;
		
		// With no coupons, no buttons are made and m_CouponButtons keeps its previous value.
		if(m_Inventory.m_Coupons!= null)
		{
			m_CouponButtons = new SCR_Menu2_CouponButton[m_Inventory.m_Coupons.Length];
			int i;
			for(i = 0; i < m_Inventory.m_Coupons.Length; i ++)
			{
				Debug.Log (i%6);
				// rowCount grows at i = 0, 6, 12, so the first row already sits 4 units forward, the
				// second 8.
				if(i%6 == 0)
				{
					rowCount ++;
				}
				// Each button is rotated to face along the camera's down direction, then moved
				// into its grid cell.
				GameObject couponButton = Instantiate(Resources.Load("Prefabs/Menu/CouponButton"),new Vector3(),Quaternion.LookRotation(-Camera.mainCamera.transform.up)) as GameObject;
				
				couponButton.transform.position = placePos;
				
				m_CouponButtons[i] = couponButton.GetComponent<SCR_Menu2_CouponButton>();
				
				m_CouponButtons[i].m_CouponObject = m_CouponDisplay;
				m_CouponButtons[i].m_CouponTexture = m_Inventory.m_Coupons[i].m_CouponTexture;
				
				// Six columns per row at 16, 10, 4, -2, -8 and -14 units along the button's right.
				// For example, coupon 7 sits in column 1 (10 units) on the second row.
				m_CouponButtons[i].transform.position = m_CouponButtons[i].transform.position + m_CouponButtons[i].transform.right * (16 - 6*(i%6));
				m_CouponButtons[i].transform.position = m_CouponButtons[i].transform.position + m_CouponButtons[i].transform.forward * (rowCount * 4);
			}
		}
			
	}
	
	/// <summary>
	/// Destroys every coupon button and nulls the array, so a repeated call does nothing.
	/// </summary>
	public void InventoryClear()
	{
		if(m_CouponButtons != null)
		{
			int i;
			for(i = 0; i < m_CouponButtons.Length; i ++)
			{
				Destroy(m_CouponButtons[i].gameObject);
			}
			m_CouponButtons = null;
		}
	}
	
	/// <summary>
	/// Copies the button's current texture, so a locked weapon shows the locked picture.
	/// </summary>
	public void DisplayWeapon(eWeapons weapon)
	{
		m_WeaponDisplay.renderer.material.mainTexture = m_WeaponButtons[(int)weapon].renderer.material.mainTexture;
		
		WeaponInfo info = SCR_WeaponStats.GetWeaponInfo(weapon);
		m_WeaponStats.text = "Accuracy: " + info.Accuracy +
			"\nClip Size: " + info.BulletCap +
			"\nDamage " + info.Damage +
			"\nRange " + info.Range +
			"\nROF " + info.RateOfFire;
		
		m_WeaponInfo.text = info.WpnInfo;
		
		int weaponIndex = (int)weapon;
		m_SelectedWeapon = weaponIndex;
		
		m_SelectIndicator.transform.position = m_WeaponButtons[weaponIndex].transform.position;
		
		// Picks the action for OnGUI. A locked weapon offers Purchase, and an unlocked one offers
		// Equip or Unequip based on its equipped flag.
		if(m_WeaponStatuses[weaponIndex])
		{	
			if(m_Equipped[weaponIndex] == false)
			{
				m_ButtonText = "Equip";
			}
			else
			{
				m_ButtonText = "Unequip";
			}
		}
		else
		{
			m_ButtonText = "Purchase";
		}
	}
	
	void OnGUI()
	{
		// The button is 100 by 50 pixels, with its corner at three quarters of the screen width
		// and half its height.
		Rect buttonRect = new Rect(Screen.width * 0.75f, Screen.height * 0.5f, 100,50);
		if(m_InStore && m_StorePage == 0)
		{	
			if(GUI.Button(buttonRect, m_ButtonText))
			{
				// Too little money makes the click do nothing, and the label stays "Purchase".
				if(m_ButtonText == "Purchase" && m_WeaponInfos[m_SelectedWeapon].Cost <= m_MoneyAmount)
				{
					m_MoneyAmount -= m_WeaponInfos[m_SelectedWeapon].Cost;
					m_WeaponStatuses[m_SelectedWeapon] = true;
					
					m_ButtonText = "Equip";
					
					// Button textures are redrawn at once so the bought weapon shows unlocked.
					int i;
					for(i = 0; i < m_WeaponStatuses.Length; i ++)
					{
						if(m_WeaponStatuses[i] == false)
						{
							m_WeaponButtons[i].gameObject.renderer.material.mainTexture = m_LockedTexture;
						}
						else
						{
							m_WeaponButtons[i].gameObject.renderer.material.mainTexture = m_WeaponButtons[i].m_Texture;
						}
					}
				}
				else if(m_ButtonText == "Unequip")
				{
					// A slot is freed, so another weapon can now be equipped.
					m_Equipped[m_SelectedWeapon] = false;
					m_NumEquipped --;
					
					m_ButtonText = "Equip";
				}
				else if(m_ButtonText == "Equip" && m_NumEquipped < m_NumOfSlots)
				{
					// Reached only while a slot is free. With 2 slots and 1 equipped, Equip
					// succeeds, after which further Equip clicks do nothing until a weapon is
					// unequipped.
					m_Equipped[m_SelectedWeapon] = true;
					m_NumEquipped ++;
					
					m_ButtonText = "Unequip";
				}
			}
		}
		else if(m_InStore && m_StorePage == 2 && m_ItemSelected != eItemTypes.eIT_None)
		{
			if(GUI.Button(buttonRect, "Purchase"))
			{
				// The item buttons array is indexed by the item type's value, so its order must
				// match eItemTypes.
				if(m_ItemButtons[(int)m_ItemSelected].m_Cost <= m_MoneyAmount)
				{
					switch(m_ItemSelected)
					{
					case eItemTypes.eIT_Ammo:
						m_Inventory.m_BaseAmmoBonus += m_ItemButtons[(int)m_ItemSelected].m_Amount;
						m_MoneyAmount -= m_ItemButtons[(int)m_ItemSelected].m_Cost;
						break;
					case eItemTypes.eIT_Armour:
						// The limit of 60 is tested before the pack is added, so a purchase at 50
						// with a pack of 20 brings armour to 70.
						if(m_Inventory.m_ArmourAmount < 60)
						{
							m_Inventory.m_ArmourAmount += m_ItemButtons[(int)m_ItemSelected].m_Amount;
							
							Debug.Log(m_Inventory.m_ArmourAmount);
							
							m_MoneyAmount -= m_ItemButtons[(int)m_ItemSelected].m_Cost;
						}
						break;
					case eItemTypes.eIT_Health:
						m_Inventory.m_HealthBonus += m_ItemButtons[(int)m_ItemSelected].m_Amount;
						m_MoneyAmount -= m_ItemButtons[(int)m_ItemSelected].m_Cost;
						break;
					case eItemTypes.eIT_Grenade:
						// The pack amount is added to the stored grenade count.
						int grenadeCount = PlayerPrefs.GetInt("grenadecount", 0);
						grenadeCount += m_ItemButtons[(int)m_ItemSelected].m_Amount;
						PlayerPrefs.SetInt("grenadecount", grenadeCount);
						m_MoneyAmount -= m_ItemButtons[(int)m_ItemSelected].m_Cost;
						break;
					// Level items are neither granted nor charged.
					case eItemTypes.eIT_Level:
						break;
					default:
						break;
					}
				}
			}
		}
	}
}

/// <summary>
/// Shop entry for one consumable item. It shows the item's name and price in the store and records
/// the selection that OnGUI buys.
/// </summary>
public class SCR_Menu2_Store_ItemButton : SCR_MenuButton02
{
	public int m_Amount;
	public int m_Cost;
	
	public eItemTypes m_Type;
	
	void Start()
	{
		
	}
	
	void Update()
	{
		
	}
	
	public override void Activate (SCR_MenuController ctlr)
	{
		base.Activate (ctlr);
		
		switch(m_Type)
		{
		case eItemTypes.eIT_Ammo:
			ctlr.m_Store.m_ItemName.text = "Ammo";
			// The description text is rebuilt on every activation from this button's amount and
			// cost.
			ctlr.m_Store.m_ItemDescription.text = "A pack of " + m_Amount + " ammo for $" + m_Cost + ".";
			break;
		case eItemTypes.eIT_Armour:
			ctlr.m_Store.m_ItemName.text = "Armour";
			ctlr.m_Store.m_ItemDescription.text = m_Amount + "% damage resistance for $" + m_Cost + ".";
			break;
		case eItemTypes.eIT_Health:
			ctlr.m_Store.m_ItemName.text = "Health Pack";
			ctlr.m_Store.m_ItemDescription.text = m_Amount + "extra health for $" + m_Cost + ".";
			break;
		case eItemTypes.eIT_Grenade:
			ctlr.m_Store.m_ItemName.text = "Grenade";
			ctlr.m_Store.m_ItemDescription.text = "A pack of " + m_Amount + " grenades for $" + m_Cost + ".";
			break;
		case eItemTypes.eIT_Level:
			break;
		default:
			break;
		}
		
		// Recording the type makes OnGUI show the purchase button on the item page.
		ctlr.m_Store.m_ItemSelected = m_Type;
	}
}
