/*
 * Runs a three-page store (weapons, coupon inventory, items) whose weapon state lives in parallel
 * arrays indexed by the integer value of eWeapons; money and some counters are kept in
 * PlayerPrefs. Start finds or creates the PlayerInventory object and hides every page, Setup opens
 * the store and reloads the unlock and equip flags from saved arrays, and QuitStore writes the
 * flags, the equipped weapons and the money back. Button scripts call DisplayWeapon, SwitchPage
 * and SwitchWeaponPage and set m_ItemSelected, while OnGUI draws one action button whose label
 * decides what a click does.
 */
using UnityEngine;
using System;

public class SCR_Menu03_Store : MonoBehaviour 
{
	SCR_PlayerInventory m_Inventory;
	/// <summary>
	/// 0 is weapons, 1 is inventory and 2 is items; OnGUI draws a button only on pages 0 and 2.
	/// </summary>
	int m_StorePage= 0;
	public GameObject m_StoreDisplay;
	/// <summary>
	/// World distance the weapon button holder moves for each weapon page.
	/// </summary>
	public float m_PageSize = 16f;
	
	//Money
	public int m_MoneyAmount;
	public TextMesh m_MoneyDisplay;
	
	//Page 1
	public GameObject m_WeaponPage;
	
	public GameObject m_WeaponDisplay;
	public GameObject m_WeaponButtonsHolder;
	public GameObject m_SelectIndicator;
	public TextMesh m_SlotsLeftDisplay;
	/// <summary>
	/// Number of true entries in m_Equipped; Equip clicks compare it with m_NumOfSlots, and
	/// QuitStore sizes its weapon array by it.
	/// </summary>
	private int m_NumEquipped = 1;
	public TextMesh m_WeaponStats;
	public TextMesh m_WeaponInfo;
	public SCR_Menu03_Store_WeaponButton[] m_WeaponButtons;
	public Texture m_LockedTexture;
	/// <summary>
	/// m_WeaponStatuses, m_Equipped and m_WeaponInfos share one index, the integer value of
	/// eWeapons, and m_WeaponButtons is read at the same indices, so it needs at least as many
	/// entries.
	/// </summary>
	public bool[] m_WeaponStatuses;
	public bool[] m_Equipped;
	public WeaponInfo[] m_WeaponInfos;
	
	/// <summary>
	/// Read from the "weaponSlots" preference; a stored 0 or a missing key becomes 1 slot.
	/// </summary>
	private int m_NumOfSlots;
	
	
	/// <summary>
	/// Highest page index SwitchWeaponPage allows, so the default of 2 gives pages 0, 1 and 2.
	/// </summary>
	public int m_MaxWeaponPage = 2;
	private int m_CurrWeaponPage;
	private int m_SelectedWeapon;
	/// <summary>
	/// Page-0 position of the button holder; each other page is an offset from it.
	/// </summary>
	private Vector3 m_Page1Pos;
	
	/// <summary>
	/// This label also acts as state: OnGUI picks purchase, equip or unequip by comparing it as a
	/// string.
	/// </summary>
	private string m_ButtonText= "Equip"; 
	
	//Inventory
	public GameObject m_InventoryPage;
	
	public GameObject m_CouponDisplay;
	public SCR_Menu2_CouponButton[] m_CouponButtons;
	
	//items page
	
	public GameObject m_ItemPage;
	public SCR_Menu03_Store_ItemButton[] m_ItemButtons;
	public TextMesh m_ItemDescription;
	public TextMesh m_ItemName;
	/// <summary>
	/// eIT_None means no item is chosen, and OnGUI then hides the purchase button on the items
	/// page.
	/// </summary>
	public eItemTypes m_ItemSelected;
	
	
	public GUISkin customSkin;
	
	/// <summary>
	/// OnGUI draws nothing unless this is true.
	/// </summary>
	public bool m_InStore;
	
	// Use this for initialization
	void Start () 
	{
		m_ItemSelected =eItemTypes.eIT_None;
		
		// GetInt returns 0 for a missing key, so a new player, or one with exactly $0 saved, is
		// reset to $200.
		m_MoneyAmount = PlayerPrefs.GetInt("playermoneytotal");
		if(m_MoneyAmount == 0)
		{
			m_MoneyAmount = 200;
			PlayerPrefs.SetInt("playermoneytotal",m_MoneyAmount);
		}
		
		// An existing inventory is reused; otherwise the prefab is instantiated and renamed so
		// that the later GameObject.Find in Setup can locate it.
		GameObject tempInventory = GameObject.Find("PlayerInventory");
		if(!tempInventory)
		{
			//load the prefab
			tempInventory =  Instantiate(Resources.Load("Prefabs/Menu/PlayerInventory" )) as GameObject;
			tempInventory.name = "PlayerInventory";
		}
		m_Inventory = tempInventory.GetComponent<SCR_PlayerInventory>();
		
		if(m_Inventory)
		{
			// The unlock list sets the length of the other two weapon arrays.
			m_WeaponStatuses = m_Inventory.GetUnlockedWeapons();
			m_WeaponInfos = new WeaponInfo[m_WeaponStatuses.Length];
			m_Equipped = new bool[m_WeaponStatuses.Length];
			
			for(int i = 0; i < m_WeaponInfos.Length; i++)
			{
				m_WeaponInfos[i] = SCR_WeaponStats.GetWeaponInfo((eWeapons)i);
				m_Equipped[i] = false;
			}
			
			// Here weapon 0 always starts equipped, so the count starts at 1.
			m_Equipped[0] = true;
			m_NumEquipped = 1;
			
			m_NumOfSlots = PlayerPrefs.GetInt("weaponSlots");
			if(m_NumOfSlots ==0)
			{
				m_NumOfSlots = 1;
			}
		}
		
		
		// Every page stays hidden until Setup opens the store.
		m_WeaponPage.SetActiveRecursively(false);
		m_ItemPage.SetActiveRecursively(false);
		m_InventoryPage.SetActiveRecursively(false);
		m_CouponDisplay.active = false;
	}
	
	// Update is called once per frame
	void Update () 
	{
		
			// The money label is refreshed every frame, so purchases show at once.
			m_MoneyDisplay.text = "Money: $" + m_MoneyAmount.ToString();
		
		if(Input.GetKey(KeyCode.D))
		{
			Setup();
		}
		
		if(Input.GetKeyDown(KeyCode.Q))
		{
			QuitStore();	
		}
		
		// While the first weapon page is shown, the holder's current position is taken as the
		// page-0 anchor and lock textures are refreshed each frame.
		if(m_CurrWeaponPage == 0)
		{
			m_Page1Pos = m_WeaponButtonsHolder.transform.position;
			m_SlotsLeftDisplay.text = "Equip slots left: " + (m_NumOfSlots-m_NumEquipped);
			for(int i = 0; i < m_WeaponStatuses.Length; i++)
			{
				if(!m_WeaponStatuses[i])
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
		m_Page1Pos = m_WeaponPage.transform.position;
		m_StoreDisplay.SetActiveRecursively(true);
		
		m_InStore = true;
		m_StorePage = 0;
		
		m_WeaponPage.SetActiveRecursively(true);
		m_ItemPage.SetActiveRecursively(false);
		
		// Relies on the PlayerInventory object that Start found or created.
		m_Inventory = GameObject.Find("PlayerInventory").GetComponent<SCR_PlayerInventory>();
		
		// The saved unlock array decides how many weapons the store handles.
		m_WeaponStatuses = PlayerPrefsX.GetBoolArray("WeaponStatus");
		m_WeaponInfos = new WeaponInfo[m_WeaponStatuses.Length];
		
		m_Equipped = PlayerPrefsX.GetBoolArray("equiplist");
		// If no equip list was saved, or the saved one is shorter, a fresh one is made with only
		// weapon 0 equipped.
		if(m_Equipped.Length < m_WeaponStatuses.Length)
		{
			m_Equipped = new bool[m_WeaponStatuses.Length];
			m_Equipped[0] = true;
		}
		
		// The saved flags are kept and counted, which keeps m_NumEquipped in step with them.
		m_NumEquipped = 0;
		for(int i = 0; i < m_WeaponInfos.Length; i++)
		{
			m_WeaponInfos[i] = SCR_WeaponStats.GetWeaponInfo((eWeapons)i);
			if(m_Equipped[i])
				m_NumEquipped++;
		}
		
		// Same default as in Start: 0 becomes 1 slot.
		m_NumOfSlots = PlayerPrefs.GetInt("weaponSlots");
		if(m_NumOfSlots ==0)
		{
			m_NumOfSlots = 1;
		}
		
		// Weapons that are not unlocked show the locked texture instead of their own.
		for(int i = 0; i < m_WeaponStatuses.Length; i++)
		{
			if(!m_WeaponStatuses[i])
			{
				m_WeaponButtons[i].gameObject.renderer.material.mainTexture = m_LockedTexture; 
			}
			else
			{
				m_WeaponButtons[i].gameObject.renderer.material.mainTexture = m_WeaponButtons[i].m_Texture;
			}
		}
		
		m_ItemSelected = eItemTypes.eIT_None;
		m_WeaponPage.SetActiveRecursively(true);
		m_ItemPage.SetActiveRecursively(false);
		m_InventoryPage.SetActiveRecursively(false);
		m_CouponDisplay.active = false;
	}
	
	public void QuitStore()
	{
		m_StoreDisplay.SetActiveRecursively(false);
		
		m_Inventory.SetUnlockedWeapons(m_WeaponStatuses);
		m_Inventory.SaveUnlockedWeapons();
		
		// Equipped indices are collected in ascending order, e.g. flags {true, false, true} give
		// weapons 0 and 2; the array length assumes m_NumEquipped matches the number of true
		// flags.
		eWeapons[] tempWeapons = new eWeapons[m_NumEquipped];
		int count = 0;
		for(int i = 0; i < m_Equipped.Length; i++)
		{
			if(m_Equipped[i])
			{
				tempWeapons[count] = (eWeapons)i;
				count++;
			}	
		}
		
		m_Inventory.SetWeapons(tempWeapons);
		
		m_InStore = false;
		
		PlayerPrefs.SetInt("playermoneytotal",m_MoneyAmount);
		PlayerPrefs.Save();
		
		PlayerPrefsX.SetBoolArray("equiplist", m_Equipped);
		
		InventoryClear();
	}
	
	//Switch from storepage 0 weapons, 1 inventory and 2 items
	public void SwitchPage(int page)
	{
		// Choosing the page already shown does nothing.
		if(m_StorePage != page)
		{
			m_StorePage = page;
			if(page ==0)
			{
				m_WeaponPage.SetActiveRecursively(true);
				m_ItemPage.SetActiveRecursively(false);
				m_InventoryPage.SetActiveRecursively(false);
				InventoryClear();
			}else if(page == 1)
			{
				m_WeaponPage.SetActiveRecursively(false);
				m_ItemPage.SetActiveRecursively(false);
				m_InventoryPage.SetActiveRecursively(true);
				m_CouponDisplay.active = false;
				InventorySetup();
			}else
			{
				m_WeaponPage.SetActiveRecursively(false);
				m_ItemPage.SetActiveRecursively(true);
				m_InventoryPage.SetActiveRecursively(false);
				InventoryClear();
			}
		}
	}
	
	//Switch pages
	
	public void SwitchWeaponPage(bool right)
	{
		// The page is clamped to 0..m_MaxWeaponPage and the holder is moved against its right
		// vector, e.g. page 2 with a page size of 16 sits 32 units to the left of the anchor.
		if(right)
		{
			m_CurrWeaponPage++;
		
			if(m_CurrWeaponPage >= m_MaxWeaponPage)
			{
				m_CurrWeaponPage = m_MaxWeaponPage;
			}
			m_WeaponButtonsHolder.transform.position = m_Page1Pos - (m_CurrWeaponPage*m_PageSize)*m_WeaponButtonsHolder.transform.right;
		}else
		{
			m_CurrWeaponPage--;
		
			if(m_CurrWeaponPage <=0)
			{
				m_CurrWeaponPage =0;
			}
			
			m_WeaponButtonsHolder.transform.position = m_Page1Pos - (m_CurrWeaponPage*m_PageSize)*m_WeaponButtonsHolder.transform.right;
		}
	}
	
	public void InventorySetup()
	{
		// Coupon buttons start 26 units in front of the inventory page along the camera's forward
		// direction.
		Vector3 tempPos = m_InventoryPage.transform.position + Camera.mainCamera.transform.forward*26f;
		
		int rowCount = 0;
		
		if(m_Inventory.m_Coupons != null)
		{
			m_CouponButtons = new SCR_Menu2_CouponButton[m_Inventory.m_Coupons.Length];
			for(int i = 0; i < m_Inventory.m_Coupons.Length; i++)
			{
				Debug.Log(i%6);
				
				// Six coupons per row; rowCount rises at i = 0, 6, 12, …, so the first row already
				// uses rowCount 1.
				if(i%6 == 0)
				{
					rowCount++;
				}
				
				
				GameObject tempCouponButton =  Instantiate(Resources.Load ("Prefabs/Menu/CouponButton"), Vector3.zero,Quaternion.LookRotation(-Camera.mainCamera.transform.up)) as GameObject;
				tempCouponButton.transform.position = tempPos;
				m_CouponButtons[i] = tempCouponButton.GetComponent<SCR_Menu2_CouponButton>();
				
				m_CouponButtons[i].m_CouponObject = m_CouponDisplay;
				m_CouponButtons[i].m_CouponTexture = m_Inventory.m_Coupons[i].m_CouponTexture;
				
				// The column offset is 16 - 6 * (i % 6), so column 0 sits at +16 and column 5 at
				// -14; each row is pushed a further 4 units forward.
				m_CouponButtons[i].transform.position += m_CouponButtons[i].transform.right * (16f-6f*(i%6));
				m_CouponButtons[i].transform.position += m_CouponButtons[i].transform.forward * (rowCount * 4f);
			}
		}
	}
	
	public void InventoryClear()
	{
	}
	
	//Set the display variables for weapons
	public void DisplayWeapon(eWeapons weapon)
	{
		// The texture is copied from the weapon's button, so a locked weapon shows the locked
		// texture.
		m_WeaponDisplay.renderer.material.mainTexture = m_WeaponButtons[(int)weapon].renderer.material.mainTexture;
		WeaponInfo infos = SCR_WeaponStats.GetWeaponInfo(weapon);
		m_WeaponStats.text = "Accuracy: " + infos.Accuracy + "\nClip Size: " + infos.BulletCap + "\nDamage " + infos.Damage + "\nRange " + infos.Range + "\nROF " + infos.RateOfFire;
		m_WeaponInfo.text = infos.WpnInfo;
		
		int tempWeapon = ((int)weapon);
		m_SelectedWeapon = tempWeapon;
		m_SelectIndicator.transform.position = m_WeaponButtons[tempWeapon].transform.position;
		
		// Owned weapons offer Equip or Unequip depending on their flag; unowned ones offer
		// Purchase.
		if(m_WeaponStatuses[tempWeapon])
		{
			if(!m_Equipped[tempWeapon])
			{
				m_ButtonText = "Equip";
			}
			else
			{
				m_ButtonText = "Unequip";
			}
		}else
		{
			m_ButtonText = "Purchase";
		}
	}
	
	private void OnGUI()
	{
		// One fixed 100 by 50 button at 75% of the screen width and 50% of its height serves both
		// pages.
		Rect tempRect = new Rect(Screen.width* 0.75f, Screen.height*0.5f, 100.0f, 50.0f);
		//Weapon page
		if(m_InStore && m_StorePage == 0)
		{
			if(GUI.Button(tempRect, m_ButtonText))
			{
				// A purchase needs enough money; otherwise the click does nothing. The bought
				// weapon is unlocked but not equipped, so the label becomes Equip.
				if(m_ButtonText == "Purchase" && m_WeaponInfos[m_SelectedWeapon].Cost <= m_MoneyAmount)
				{
					m_MoneyAmount -= m_WeaponInfos[m_SelectedWeapon].Cost;
					m_WeaponStatuses[m_SelectedWeapon] = true;
					m_ButtonText = "Equip";
					
					for(int i = 0; i < m_WeaponStatuses.Length; i++)
					{
						if(!m_WeaponStatuses[i])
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
					// Unequipping frees one slot.
					m_Equipped[m_SelectedWeapon] = false;
					m_NumEquipped--;
					m_ButtonText = "Equip";
				}
				else if(m_ButtonText == "Equip" && m_NumEquipped < m_NumOfSlots)
				{
					// Equipping happens only while a slot is free: with one slot and one weapon
					// equipped, the click does nothing.
					m_Equipped[m_SelectedWeapon] = true;
					m_NumEquipped++;
					m_ButtonText = "Unequip";
				}
			}
		}
		//items
		else if(m_InStore && m_StorePage == 2)
		{
				if(m_ItemSelected!= eItemTypes.eIT_None)
				{
					if(GUI.Button(tempRect,"Purchase") )
					{
						// m_ItemButtons is indexed by the integer value of eItemTypes, so its
						// order must follow that enum.
						if(m_ItemButtons[(int)m_ItemSelected].m_Cost <= m_MoneyAmount)
						{
							switch(m_ItemSelected)
							{
							case eItemTypes.eIT_Ammo:
								m_Inventory.m_BaseAmmoBonus += m_ItemButtons[(int)m_ItemSelected].m_Amount;
								m_MoneyAmount -= m_ItemButtons[(int)m_ItemSelected].m_Cost;	
								break;
							case eItemTypes.eIT_Armour:
								//if you already have 60 aromour, no buy for you
								if(m_Inventory.m_ArmourAmount < 60)
								{
									// The 60 limit is checked before adding, so armour can pass
									// it, e.g. 50 plus a pack of 20 gives 70.
									m_Inventory.m_ArmourAmount  += m_ItemButtons[(int)m_ItemSelected].m_Amount;
									Debug.Log(m_Inventory.m_ArmourAmount);
									m_MoneyAmount -= m_ItemButtons[(int)m_ItemSelected].m_Cost;	
								}
								break;
							case eItemTypes.eIT_Health:
								m_Inventory.m_HealthBonus += m_ItemButtons[(int)m_ItemSelected].m_Amount;
								m_MoneyAmount -= m_ItemButtons[(int)m_ItemSelected].m_Cost;	
								break;
							case eItemTypes.eIT_Grenade:
								// Grenades go straight into the "grenadecount" preference instead
								// of the inventory, starting from 0 when the key is missing.
								int tempCount = PlayerPrefs.GetInt("grenadecount",0);
								
								tempCount += m_ItemButtons[(int)m_ItemSelected].m_Amount;
								
								PlayerPrefs.SetInt("grenadecount",tempCount);
								
								m_MoneyAmount -= m_ItemButtons[(int)m_ItemSelected].m_Cost;	
								break;
							case eItemTypes.eIT_Level:
								break;
							}
						}
					}
				}
		}
	}
	
	
}
