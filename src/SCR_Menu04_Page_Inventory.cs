/*
 * Builds and drives an inventory menu page with two rows of three weapon slots, three grenade
 * slots and four ammo counters, all read from the scene's SCR_PlayerInventory. SetupPage finds the
 * inventory, orders weapons so owned ones come first, lays out every element as fractions of the
 * screen, restores the saved scroll position of both rows and then restores the equipped weapons.
 * Update redraws each slot every frame from that state. SelectWeapon, ChangeWeaponSelectors and
 * SwitchGrenadeType react to button presses, write changes back to the inventory and persist
 * scroll positions through PlayerPrefs.
 */
using UnityEngine;

public class SCR_Menu04_Page_Inventory : SCR_Menu04_Page
{
	
	/// <summary>
	/// Assigned only in SetupPage, from the object named "PlayerInventory"; Start, SelectWeapon and
	/// SwitchGrenadeType all read it, so SetupPage has to have run first.
	/// </summary>
	private SCR_PlayerInventory m_Inventory;
	
	
	// Variables for the weapon select wheels.
	// Weapon select wheels
	public GUITexture[] m_WeaponSelectors_TopRow;
	/// <summary>
	/// Three positions in m_WeaponDisplayOrder shown by the top row's columns, kept consecutive by
	/// ChangeWeaponSelectors, e.g. 2,3,4; column i shows weapon id
	/// m_WeaponDisplayOrder[m_WeaponSelectorIndicies_TopRow[i]].
	/// </summary>
	private int[] m_WeaponSelectorIndicies_TopRow;
	/// <summary>
	/// Holds a weapon id (an eWeapons value as int), not a column or display position; SelectWeapon
	/// stores it in slot 0 of the inventory's weapon array.
	/// </summary>
	public int m_SelectedWeapon_TopRow;
	public GUITexture[] m_WeaponSelectors_BottomRow;
	/// <summary>
	/// Same scheme as the top row, used with the bottom row's columns.
	/// </summary>
	private int[] m_WeaponSelectorIndicies_BottomRow;
	/// <summary>
	/// Weapon id chosen in the bottom row, stored in slot 1 of the inventory's weapon array.
	/// </summary>
	public int m_SelectedWeapon_BottomRow;
	public Texture[] m_WeaponTextures;
	/// <summary>
	/// Indexed by weapon id and replaced in SetupPage by the inventory's unlock array.
	/// </summary>
	public bool[] m_WeaponOwned;
	public int[] m_WeaponCounts;
	
	// Grenade type variables and functions
	public GUITexture[] m_GrenadeSlotTextures;
	public Texture[] m_GrenadeTextures;
	public int m_MaxGrenadeTypes = 3;
	/// <summary>
	/// One flag per grenade type, true while some slot holds that type; SwitchGrenadeType only
	/// moves a slot onto a type whose flag is false.
	/// </summary>
	private bool[] m_GrenadeSlots;
	
	
	
	// the ammo counter variables for each type of ammo.
	public GUIText[] m_AmmoCounts;
	
	// locked texture
	public Texture m_LockedTexture;
	/// <summary>
	/// Entries 0-2 cover the top row's columns and 3-5 the bottom row's, matching Update's i and
	/// i+3.
	/// </summary>
	public GUITexture[] m_LockTextures;
	
	// The text elements, equipped
	public GUIText m_EquippedPrimary;
	public GUIText m_EquippedSecondary;
	
	// selected color for the weapons
	public Color m_SelectedColor;
	public Color m_OtherSelectedColor;
	
	// Strings for the owned text
	public GUIText[] m_OwnedText_Top;
	public GUIText[] m_OwnedText_Bottom;
	
	public GUIText[] m_GrenadeCountDisplays;
	
	public Color YellowColor;
	
	// Displays for the weapon count
	public GUIText[] m_WeaponCount_Top;
	public GUIText[] m_WeaponCount_Bottom;

	/// <summary>
	/// Weapon ids in the order the rows show them, owned weapons first; rebuilt in SetupPage.
	/// </summary>
	public int[] m_WeaponDisplayOrder;
	
	/// <summary>
	/// Both font arrays are indexed by SCR_Utils.GetScreenSize, so they need an entry for every
	/// value it returns.
	/// </summary>
	public Font[] m_Fonts;
	public Font[] m_AmmoFonts;
	public override void Awake ()
	{	
		base.Awake ();
		
		// Set up the initial parameters
		m_WeaponSelectorIndicies_TopRow = new int[3];
		m_WeaponSelectorIndicies_TopRow[0] = 0;
		m_WeaponSelectorIndicies_TopRow[1] = 1;
		m_WeaponSelectorIndicies_TopRow[2] = 2;
		
		m_WeaponSelectorIndicies_BottomRow = new int[3];
		m_WeaponSelectorIndicies_BottomRow[0] = 0;
		m_WeaponSelectorIndicies_BottomRow[1] = 1;
		m_WeaponSelectorIndicies_BottomRow[2] = 2;
		
		// Three entries are written, so m_MaxGrenadeTypes must be at least 3; SetupPage recomputes
		// the flags from the inventory.
		m_GrenadeSlots = new bool[m_MaxGrenadeTypes];
		m_GrenadeSlots[0] = true;
		m_GrenadeSlots[1] = true;
		m_GrenadeSlots[2] = true;
		
	}
	
	

	public override void Start ()
	{
		
		// Passes each slot's current type back through SetGrenade so the inventory is updated from
		// its own slot fields before prefs are saved.
		m_Inventory .SetGrenade(1,m_Inventory.m_GrenadeSlot01);
		m_Inventory .SetGrenade(2,m_Inventory.m_GrenadeSlot02);
		m_Inventory .SetGrenade(3,m_Inventory.m_GrenadeSlot03);
		
		
		// Force save
		PlayerPrefs.Save();
		base.Start ();
	}
	
	public override void Update()
	{
		base.Update();
		// loop through the texture buttons and change the view based on the varaibles
		for (int i = 0; i < m_WeaponSelectors_TopRow.Length; i++){
			// Column to weapon id goes through two lookups: the column's display position, then
			// m_WeaponDisplayOrder.
			m_WeaponSelectors_TopRow[i].texture = m_WeaponTextures[m_WeaponDisplayOrder[m_WeaponSelectorIndicies_TopRow[i]]];
			
			// Owned weapons hide the lock and show the name with "Owned" plus the count; locked
			// ones show only the name.
			if (m_WeaponOwned[m_WeaponDisplayOrder[m_WeaponSelectorIndicies_TopRow[i]]]){
				m_LockTextures[i].enabled = false;
				
				m_OwnedText_Top[i].text = SCR_WeaponStats.GetWeaponInfo((eWeapons)m_WeaponDisplayOrder[m_WeaponSelectorIndicies_TopRow[i]]).Name + "\n Owned";
				m_WeaponCount_Top[i].enabled = true;
				m_WeaponCount_Top[i].text = m_WeaponCounts[m_WeaponDisplayOrder[m_WeaponSelectorIndicies_TopRow[i]]].ToString();
			}else{
				m_LockTextures[i].enabled = true;
				
				m_OwnedText_Top[i].text = SCR_WeaponStats.GetWeaponInfo((eWeapons)m_WeaponDisplayOrder[m_WeaponSelectorIndicies_TopRow[i]]).Name;
				m_WeaponCount_Top[i].enabled = false;
			}
			
			// Buttons 1-3 are the top row's columns, hence i+1. The row's own selection gets
			// m_SelectedColor and the other row's selection gets m_OtherSelectedColor, so a weapon
			// equipped as secondary is also marked in the top row; when neither matches, only the
			// flag is cleared and the colour is left as it was.
			if (m_SelectedWeapon_TopRow == m_WeaponDisplayOrder[m_WeaponSelectorIndicies_TopRow[i]]){
				
				m_Buttons[i+1].GetComponent<SCR_Menu04_Button_Inventory_Selector>().m_WeaponSelected = true;
				m_Buttons[i+1].GetComponent<SCR_Menu04_Button_Inventory_Selector>().guiTexture.color = m_SelectedColor;
			}else {
				if (m_SelectedWeapon_BottomRow == m_WeaponDisplayOrder[m_WeaponSelectorIndicies_TopRow[i]])
				{
					m_Buttons[i+1].GetComponent<SCR_Menu04_Button_Inventory_Selector>().m_WeaponSelected = true;
					m_Buttons[i+1].GetComponent<SCR_Menu04_Button_Inventory_Selector>().guiTexture.color = m_OtherSelectedColor;
				}else	
					m_Buttons[i+1].GetComponent<SCR_Menu04_Button_Inventory_Selector>().m_WeaponSelected = false;
			}
			
			
			
			// Bottom row uses locks i+3 and buttons i+4 (buttons 4-6) but otherwise mirrors the
			// top row.
			m_WeaponSelectors_BottomRow[i].texture = m_WeaponTextures[m_WeaponDisplayOrder[m_WeaponSelectorIndicies_BottomRow[i]]];
			
			if (m_WeaponOwned[m_WeaponDisplayOrder[m_WeaponSelectorIndicies_BottomRow[i]]]){
				m_LockTextures[i+3].enabled = false;
				m_OwnedText_Bottom[i].text = SCR_WeaponStats.GetWeaponInfo((eWeapons)m_WeaponDisplayOrder[m_WeaponSelectorIndicies_BottomRow[i]]).Name + "\n Owned";
				m_WeaponCount_Bottom[i].enabled = true;
				m_WeaponCount_Bottom[i].text = m_WeaponCounts[m_WeaponDisplayOrder[m_WeaponSelectorIndicies_BottomRow[i]]].ToString();
			}else{
				m_LockTextures[i+3].enabled = true;
				m_WeaponCount_Bottom[i].enabled = false;
				m_OwnedText_Bottom[i].text = SCR_WeaponStats.GetWeaponInfo((eWeapons)m_WeaponDisplayOrder[m_WeaponSelectorIndicies_BottomRow[i]]).Name;
			}
			
			if (m_SelectedWeapon_BottomRow == m_WeaponDisplayOrder[m_WeaponSelectorIndicies_BottomRow[i]]){
				m_Buttons[i+4].GetComponent<SCR_Menu04_Button_Inventory_Selector>().m_WeaponSelected = true;
				m_Buttons[i+4].GetComponent<SCR_Menu04_Button_Inventory_Selector>().guiTexture.color = m_SelectedColor;
			}else {
				if (m_SelectedWeapon_TopRow == m_WeaponDisplayOrder[m_WeaponSelectorIndicies_BottomRow[i]])
				{
					m_Buttons[i+4].GetComponent<SCR_Menu04_Button_Inventory_Selector>().m_WeaponSelected = true;
					m_Buttons[i+4].GetComponent<SCR_Menu04_Button_Inventory_Selector>().guiTexture.color = m_OtherSelectedColor;
				}else	
					m_Buttons[i+4].GetComponent<SCR_Menu04_Button_Inventory_Selector>().m_WeaponSelected = false;
			}
			
			// Both equipped labels are rewritten on every pass of the loop from the two stored
			// weapon ids.
			m_EquippedPrimary.text = " - " + SCR_WeaponStats.GetWeaponInfo((eWeapons)m_SelectedWeapon_TopRow).Name;
			
			m_EquippedSecondary.text = " - " + SCR_WeaponStats.GetWeaponInfo((eWeapons)m_SelectedWeapon_BottomRow).Name;
			
		}
	}


	/// <summary>
	/// buttonIndex is a column 0-2; row 1 is the top row, 2 the bottom, and any other value
	/// restores both selections from the inventory.
	/// </summary>
	public void SelectWeapon(int buttonIndex, int row) 
	{
		// cache the inventory data for saving
		eWeapons[] tempweapons = m_Inventory.GetWeapons();
		
		if (row == 1)
        {
			// A weapon that is already the other row's choice, or that is not owned, is ignored,
			// so this path never puts the same weapon in both rows.
			if (m_SelectedWeapon_BottomRow != m_WeaponDisplayOrder[m_WeaponSelectorIndicies_TopRow[buttonIndex]])
				if (m_WeaponOwned[m_WeaponDisplayOrder[m_WeaponSelectorIndicies_TopRow[buttonIndex]]])
				{
					m_SelectedWeapon_TopRow = m_WeaponDisplayOrder[m_WeaponSelectorIndicies_TopRow[buttonIndex]];
					// Save an updated weapon setups
					tempweapons[0] = (eWeapons)m_WeaponDisplayOrder[m_WeaponSelectorIndicies_TopRow[buttonIndex]];
				}
        }else if (row ==2)
        {
         	if (m_SelectedWeapon_TopRow != m_WeaponDisplayOrder[m_WeaponSelectorIndicies_BottomRow[buttonIndex]])
				if (m_WeaponOwned[m_WeaponDisplayOrder[m_WeaponSelectorIndicies_BottomRow[buttonIndex]]])
				{
					m_SelectedWeapon_BottomRow = m_WeaponDisplayOrder[m_WeaponSelectorIndicies_BottomRow[buttonIndex]];
					// Save an updated weapon setups
					tempweapons[1] = (eWeapons)m_WeaponDisplayOrder[m_WeaponSelectorIndicies_BottomRow[buttonIndex]];
				}
        }else {
			// Restore branch, used by SetupPage. If the saved secondary is not owned, the lowest
			// owned id from 1 upward is shown instead, e.g. owned {T,F,T} with secondary 1 gives
			// 2. tempweapons is not changed in this branch.
			m_SelectedWeapon_TopRow = (int)m_Inventory.m_Weapons[0];
			m_SelectedWeapon_BottomRow = (int)m_Inventory.m_Weapons[1];
			// We always need an initial weapon
			if (!m_WeaponOwned[m_SelectedWeapon_BottomRow])
			{
				for (int i = 1; i < m_WeaponOwned.Length; i++){
					if (m_WeaponOwned[i])
					{
						m_SelectedWeapon_BottomRow = i;
						break;
					}
				}
			}

		}
		
		// Runs in every branch, including ignored clicks, so the inventory always receives the
		// array it returned.
		m_Inventory.SetWeapons(tempweapons);
	}
	
	public void SwitchGrenadeType(SCR_Menu04_Button_Inventory_GrenadeSelectore button)
	{
		
		// set the next one as the current type, and set if off.
		int currenttype = button.m_CurrentGrenadeType;
		
		// Freeing the current type first guarantees the loop ends: at worst it wraps round and
		// lands on that same type.
		m_GrenadeSlots[currenttype] = false;
	
		bool taken = true;
		// Example with 3 types and slots holding 0,0,1, so flags are {T,T,F}: pressing a slot on
		// type 0 clears flag 0, tries 1 (taken), then 2 (free), and the slot becomes type 2. If
		// the three slots hold three different types, the only free type is the one just cleared,
		// so the slot keeps its type.
		while (taken) {
			currenttype++;
			if (currenttype >= m_MaxGrenadeTypes)
				currenttype =0;
			
			// The logged flag is the one from the previous step, read before taken is updated.
			Debug.Log(( (eGrenadeTypes)currenttype + " <- type | is out-> " + taken) );
			taken = m_GrenadeSlots[currenttype];
		}
		
		// set the new one
		m_GrenadeSlots[currenttype] = true;
		button.m_CurrentGrenadeType = currenttype;
		
		// Switch the textures
		m_GrenadeSlotTextures[button.m_SlotNumber-1].texture = m_GrenadeTextures[currenttype];
		
		// update the inventory
		m_Inventory.SetGrenade(button.m_SlotNumber,(eGrenadeTypes) currenttype);
		
		// Update our displays
		m_GrenadeCountDisplays[0].text = m_Inventory.m_Grenade01_Count.ToString();
		m_GrenadeCountDisplays[1].text = m_Inventory.m_Grenade02_Count.ToString();
		m_GrenadeCountDisplays[2].text = m_Inventory.m_Grenade03_Count.ToString();
	}
	
	/// <summary>
	/// row 1 scrolls the top row and any other value the bottom row. Arrow buttons 7 and 9 are the
	/// top row's left and right, 8 and 10 the bottom row's.
	/// </summary>
	public void ChangeWeaponSelectors(bool increase, int row)
	{
		if (row == 1)
		{	
			//scroll through the textures. If we have more than the spots we have available on the
			// wheel, we stop using the next buttons, and only use the previous.
			if (increase)
			{
				m_WeaponSelectorIndicies_TopRow[0]++;
				m_WeaponSelectorIndicies_TopRow[1]++;
				m_WeaponSelectorIndicies_TopRow[2]++;
				
				// check if we even have enough weapons to ue
				if (m_WeaponSelectorIndicies_TopRow[2]>= m_WeaponTextures.Length)
				{
					m_WeaponSelectorIndicies_TopRow[0] = m_WeaponTextures.Length-3;
					m_WeaponSelectorIndicies_TopRow[1] = m_WeaponTextures.Length-2;
					m_WeaponSelectorIndicies_TopRow[2] = m_WeaponTextures.Length-1;
					
					// after we rotate past the end of the textures, disabel the button
					m_Buttons[9].gameObject.active = false;
				}
				
				// Any move right leaves room to go back, so the left arrow is shown again.
				m_Buttons[7].gameObject.active = true;
			}else{
				
				m_WeaponSelectorIndicies_TopRow[0]--;
				m_WeaponSelectorIndicies_TopRow[1]--;
				m_WeaponSelectorIndicies_TopRow[2]--;
				
				// verify we don't go past the min limit
				if (m_WeaponSelectorIndicies_TopRow[0] <0)
				{
					m_WeaponSelectorIndicies_TopRow[0] = 0;
					m_WeaponSelectorIndicies_TopRow[1] = 1;
					m_WeaponSelectorIndicies_TopRow[2] = 2;
					
					// when we hit the min limit, disable this button
					m_Buttons[7].gameObject.active = false;
				}
				
				m_Buttons[9].gameObject.active = true;
				
			}
		}else{
			if (increase)
			{
				m_WeaponSelectorIndicies_BottomRow[0]++;
				m_WeaponSelectorIndicies_BottomRow[1]++;
				m_WeaponSelectorIndicies_BottomRow[2]++;
				if (m_WeaponSelectorIndicies_BottomRow[2]>= m_WeaponTextures.Length)
				{
					m_WeaponSelectorIndicies_BottomRow[0] = m_WeaponTextures.Length-3;
					m_WeaponSelectorIndicies_BottomRow[1] = m_WeaponTextures.Length-2;
					m_WeaponSelectorIndicies_BottomRow[2] = m_WeaponTextures.Length-1;
					m_Buttons[10].gameObject.active = false;
				}
				m_Buttons[8].gameObject.active = true;
			}else{
				m_WeaponSelectorIndicies_BottomRow[0]--;
				m_WeaponSelectorIndicies_BottomRow[1]--;
				m_WeaponSelectorIndicies_BottomRow[2]--;
				if (m_WeaponSelectorIndicies_BottomRow[0] <0)
				{
					m_WeaponSelectorIndicies_BottomRow[0] = 0;
					m_WeaponSelectorIndicies_BottomRow[1] = 1;
					m_WeaponSelectorIndicies_BottomRow[2] = 2;
					m_Buttons[8].gameObject.active = false;
				}
				m_Buttons[10].gameObject.active = true;
			}
		}
		
		
			// Save our weapon selectors indecies for easy restoration later
		int[] selectorIndices = {m_WeaponSelectorIndicies_TopRow[0],
			m_WeaponSelectorIndicies_TopRow[1],
			m_WeaponSelectorIndicies_TopRow[2],
			
			m_WeaponSelectorIndicies_BottomRow[0],
			m_WeaponSelectorIndicies_BottomRow[1],
			m_WeaponSelectorIndicies_BottomRow[2]};
		
		
		PlayerPrefsX.SetIntArray("inventoryindicies",selectorIndices);
		PlayerPrefs.Save();
	}
	

	
	public override void SetupPage ()
	{
		float aspectmod = SCR_Utils.GetAspectMod();
		int fontmod = SCR_Utils.GetScreenSize();
		
		base.SetupPage ();
		
		// get our inventory
		m_Inventory = GameObject.Find ("PlayerInventory").GetComponent<SCR_PlayerInventory>();
		
		// get the weapon boolean array and set our wep textures
		m_WeaponOwned = m_Inventory.GetUnlockedWeapons();
		m_WeaponCounts = m_Inventory.GetWeaponCounts();
		
		int savehelper = 0;
		// create an array of weapon order to do primary on display
		m_WeaponDisplayOrder = new int[m_WeaponTextures.Length];
			
		for (int i = 0; i < m_WeaponTextures.Length; i++)
		{
			if (m_WeaponOwned[i])
			{
				m_WeaponDisplayOrder[savehelper] = i;
				savehelper++;
			}

		}
		
		for (int i = 0; i < m_WeaponTextures.Length; i++)
		{
			if (!m_WeaponOwned[i])
			{
				m_WeaponDisplayOrder[savehelper] = i;
				savehelper++;
			}

		}
	
		
		Rect temprect = new Rect();
		// Layout convention for every element below: x and width are fractions of screen width
		// scaled by aspectmod, with x then shifted by this page's texture inset; y and height are
		// plain fractions of screen height.
		temprect.x = Screen.width * 0.75683f;
		temprect.y = Screen.height * 0.88802f;
		temprect.width = Screen.width * 0.229f;
		temprect.height = Screen.height * 0.07161f;
		temprect.x = aspectmod * temprect.x + guiTexture.pixelInset.x;
		temprect.width *= aspectmod;
		m_Buttons[0].SetRect(temprect);
				
		// Buttons 1-3 are the top row's slots; each slot's weapon texture takes the same rect and
		// its name label sits at the rect's centre.
		temprect.x = Screen.width * 0.06640f;
		temprect.y = Screen.height * 0.58398f;
		temprect.width = Screen.width * 0.28076f;
		temprect.height = Screen.height * 0.18294f;
		temprect.x = aspectmod * temprect.x + guiTexture.pixelInset.x;
		temprect.width *= aspectmod;
		m_Buttons[1].SetRect(temprect);
		m_WeaponSelectors_TopRow[0].pixelInset = temprect;
		m_OwnedText_Top[0].pixelOffset = temprect.center;
		
		// Only x changes, so this slot keeps the previous rect's size and height.
		temprect.x = Screen.width * 0.35839f ;
		temprect.x = aspectmod * temprect.x + guiTexture.pixelInset.x;
		m_Buttons[2].SetRect(temprect);
		m_WeaponSelectors_TopRow[1].pixelInset = temprect;
		m_OwnedText_Top[1].pixelOffset = temprect.center;
		
		temprect.x = Screen.width * 0.64990f ;
		temprect.x = aspectmod * temprect.x + guiTexture.pixelInset.x;
		m_Buttons[3].SetRect(temprect);
		m_WeaponSelectors_TopRow[2].pixelInset = temprect;
		m_OwnedText_Top[2].pixelOffset = temprect.center;
		
		
		// Buttons 4-6 reuse the top row's size and x positions, lower on the screen.
		temprect.x = Screen.width * 0.06640f;
		temprect.y = Screen.height * 0.33007f;
		temprect.x = aspectmod * temprect.x + guiTexture.pixelInset.x;
		m_Buttons[4].SetRect(temprect);
		m_WeaponSelectors_BottomRow[0].pixelInset = temprect;
		m_OwnedText_Bottom[0].pixelOffset = temprect.center;
		
		temprect.x = Screen.width * 0.35839f ;
		temprect.x = aspectmod * temprect.x + guiTexture.pixelInset.x;
		m_Buttons[5].SetRect(temprect);
		m_WeaponSelectors_BottomRow[1].pixelInset = temprect;
		m_OwnedText_Bottom[1].pixelOffset = temprect.center;
		
		temprect.x = Screen.width * 0.64990f ;
		temprect.x = aspectmod * temprect.x + guiTexture.pixelInset.x;
		m_Buttons[6].SetRect(temprect);
		m_WeaponSelectors_BottomRow[2].pixelInset = temprect;
		m_OwnedText_Bottom[2].pixelOffset = temprect.center;
		
		
		// Move the arrow buttons to their positions
		temprect.x = Screen.width * 0.02343f;
		temprect.y = Screen.height * 0.64518f;
		temprect.width = Screen.width * 0.02783f;
		temprect.height = Screen.height * 0.06315f;
		temprect.x = aspectmod * temprect.x + guiTexture.pixelInset.x;
		temprect.width *= aspectmod;
		m_Buttons[7].SetRect(temprect);
		
		temprect.y = Screen.height * 0.39127f;
		m_Buttons[8].SetRect(temprect);
		
		temprect.x = Screen.width * 0.94726f;
		temprect.y = Screen.height * 0.6569f;
		temprect.width = Screen.width * 0.02783f;
		temprect.height = Screen.height * 0.06315f;
		temprect.x = aspectmod * temprect.x + guiTexture.pixelInset.x;
		temprect.width *= aspectmod;
		m_Buttons[9].SetRect(temprect);
		
		temprect.y = Screen.height * 0.40299f;
		m_Buttons[10].SetRect(temprect);
		
		
		// Buttons 11-13 are grenade slots; each one's m_CurrentGrenadeType is loaded from the
		// matching inventory slot because SwitchGrenadeType starts from it.
		temprect.x = Screen.width * 0.06542f;
		temprect.y = Screen.height *  0.15885f;
		temprect.width = Screen.width * 0.09570f;
		temprect.height = Screen.height * 0.11458f;
		temprect.x = aspectmod * temprect.x + guiTexture.pixelInset.x;
		temprect.width *= aspectmod;
		m_Buttons[11].SetRect(temprect);
		m_Buttons[11].GetComponent<SCR_Menu04_Button_Inventory_GrenadeSelectore>().m_CurrentGrenadeType = (int)m_Inventory.m_GrenadeSlot01;
		
		temprect.x = Screen.width * 0.17089f;
		temprect.x = aspectmod * temprect.x + guiTexture.pixelInset.x;
		Vector2 voffsethelper = temprect.center;
		m_Buttons[12].SetRect(temprect);
		m_Buttons[12].GetComponent<SCR_Menu04_Button_Inventory_GrenadeSelectore>().m_CurrentGrenadeType = (int)m_Inventory.m_GrenadeSlot02;
		
		temprect.x = Screen.width * 0.27685f;
		temprect.x = aspectmod * temprect.x + guiTexture.pixelInset.x;
		voffsethelper = temprect.center;
		m_Buttons[13].SetRect(temprect);
		m_Buttons[13].GetComponent<SCR_Menu04_Button_Inventory_GrenadeSelectore>().m_CurrentGrenadeType = (int)m_Inventory.m_GrenadeSlot03;
		
		
		// Grenade icons are half as tall as they are wide and centred on each grenade button's
		// inset; each count label sits 10% of the width in from the icon's left edge, at its y.
		temprect.height = temprect.width * 0.5f;
		temprect.center = m_Buttons[11].guiTexture.pixelInset.center;
		m_GrenadeSlotTextures[0].pixelInset = temprect;
		voffsethelper.x = (temprect.x + temprect.width*0.1f);
		voffsethelper.y = (temprect.y + temprect.height* 0.0f);
		m_GrenadeCountDisplays[0].pixelOffset = voffsethelper; 
		
		temprect.center = m_Buttons[12].guiTexture.pixelInset.center;
		voffsethelper.x = (temprect.x + temprect.width*0.1f);
		voffsethelper.y = (temprect.y + temprect.height* 0.0f);
		m_GrenadeCountDisplays[1].pixelOffset = voffsethelper;
		m_GrenadeSlotTextures[1].pixelInset = temprect;
		
		temprect.center = m_Buttons[13].guiTexture.pixelInset.center;
		m_GrenadeSlotTextures[2].pixelInset = temprect;
		voffsethelper.x = (temprect.x + temprect.width*0.1f);
		voffsethelper.y = (temprect.y + temprect.height* 0.0f);
		m_GrenadeCountDisplays[2].pixelOffset = voffsethelper;
		
		int slot1type = (int)m_Inventory.m_GrenadeSlot01;
		int slot2type = (int)m_Inventory.m_GrenadeSlot02;
		int slot3type = (int)m_Inventory.m_GrenadeSlot03;
		
		// Flags are rebuilt so type i is marked taken exactly when at least one of the three slots
		// holds it.
		for (int i = 0; i < m_MaxGrenadeTypes; i++)
		{
			m_GrenadeSlots[i] = false;
			
			if (i == slot1type)
				m_GrenadeSlots[i] = true;
			
			if (i == slot2type)
				m_GrenadeSlots[i] = true;
			
			if (i == slot3type)
				m_GrenadeSlots[i] = true;

		}
		
		
		
			// Set the confirm button
		temprect.x = Screen.width * 0.38720f;
		temprect.y = Screen.height * 0.01497f;
		temprect.width = Screen.width * 0.14257f;
		temprect.height = Screen.height * 0.06510f;
		temprect.x = aspectmod * temprect.x + guiTexture.pixelInset.x;
		temprect.width *= aspectmod;
		m_Buttons[14].SetRect(temprect);
		
		// Set the Icon locks positions
		temprect.x = Screen.width * 0.07177f;
		temprect.y = Screen.height * 0.61263f ;
		temprect.width = Screen.width * 0.05322f;
		temprect.height = Screen.height * 0.09895f;
		temprect.x = aspectmod * temprect.x + guiTexture.pixelInset.x;
		temprect.width *= aspectmod;
		m_LockTextures[0].pixelInset = temprect;
		
		// Set the weapon counts atop each wep
		m_WeaponCount_Top[0].pixelOffset = temprect.center;
		
		temprect.x = Screen.width * 0.36376f;
		temprect.x = aspectmod * temprect.x + guiTexture.pixelInset.x;
		m_LockTextures[1].pixelInset = temprect;
		m_WeaponCount_Top[1].pixelOffset = temprect.center;
		
		temprect.x = Screen.width * 0.65527f;
		temprect.x = aspectmod * temprect.x + guiTexture.pixelInset.x;
		m_LockTextures[2].pixelInset = temprect;
		m_WeaponCount_Top[2].pixelOffset = temprect.center;
		
		// Second row lock positions
		temprect.x = Screen.width * 0.07177f;
		temprect.y = Screen.height * 0.35872f ;
		temprect.x = aspectmod * temprect.x + guiTexture.pixelInset.x;
		m_LockTextures[3].pixelInset = temprect;
		m_WeaponCount_Bottom[0].pixelOffset = temprect.center;
		
		temprect.x = Screen.width * 0.36376f;
		temprect.x = aspectmod * temprect.x + guiTexture.pixelInset.x;
		m_LockTextures[4].pixelInset = temprect;
		m_WeaponCount_Bottom[1].pixelOffset = temprect.center;
		
		temprect.x = Screen.width * 0.65527f;
		temprect.x = aspectmod * temprect.x + guiTexture.pixelInset.x;
		m_LockTextures[5].pixelInset = temprect;
		m_WeaponCount_Bottom[2].pixelOffset = temprect.center;
		
		
		// It's time to find our indecies to restore our selector wheels
		// Retrieve the indecies of the weapon selector wheels, if none are found, we make a fresh list
		int[] selectorIndices = PlayerPrefsX.GetIntArray("inventoryindicies",0,6);
		
		// A saved row always has [1] = [0] + 1 >= 1, so 0 at index 1 means nothing usable was
		// stored and both rows fall back to 0,1,2.
		if (selectorIndices[1] == 0)
		{
			int helper =0;
			for (int i = 0; i < selectorIndices.Length; i++){
				selectorIndices[i] = helper;
				helper++;
				if (helper >= 3)
					helper = 0;
				
			}
			
		}
		m_WeaponSelectorIndicies_TopRow[0] = selectorIndices[0];
		m_WeaponSelectorIndicies_TopRow[1] = selectorIndices[1];
		m_WeaponSelectorIndicies_TopRow[2] = selectorIndices[2];
		
		m_WeaponSelectorIndicies_BottomRow[0] = selectorIndices[3];
		m_WeaponSelectorIndicies_BottomRow[1] = selectorIndices[4];
		m_WeaponSelectorIndicies_BottomRow[2] = selectorIndices[5];
	
		
		
		
		// Set up the ammo counters
		
		
		Vector2 temppos = Vector2.zero;
		
		// The four ammo counters share one y and differ only in x; each shows a base constant plus
		// the inventory's bonus for that ammo type.
		temppos.x = Screen.width * 0.51904f;
		temppos.x = aspectmod * temppos.x + guiTexture.pixelInset.x;
		temppos.y = Screen.height * 0.16536f;
		m_AmmoCounts[0].pixelOffset = temppos;
		m_AmmoCounts[0].text = (SCR_Constants.c_BaseAmmoBase+m_Inventory.m_BaseAmmoBonus ).ToString();
		
		temppos.x = Screen.width * 0.62507f;
		temppos.x = aspectmod * temppos.x + guiTexture.pixelInset.x;
		m_AmmoCounts[1].pixelOffset = temppos;
		m_AmmoCounts[1].text = (SCR_Constants.c_HPAmmoBase+m_Inventory.m_HPAmmoBonus).ToString();
		
		
		temppos.x = Screen.width * 0.73053f;
		temppos.x = aspectmod * temppos.x + guiTexture.pixelInset.x;
		m_AmmoCounts[2].pixelOffset = temppos;
		m_AmmoCounts[2].text = (SCR_Constants.c_EXPAmmoBase+m_Inventory.m_EXPAmmoBonus).ToString();
		
		temppos.x = Screen.width * 0.83749f;
		temppos.x = aspectmod * temppos.x + guiTexture.pixelInset.x;
		m_AmmoCounts[3].pixelOffset = temppos;
		m_AmmoCounts[3].text = (SCR_Constants.c_APAmmoBase+m_Inventory.m_APAmmoBonus).ToString();
		
		// Set the text at the corner
		temprect.x = Screen.width * 0.18359f;
		temprect.y = Screen.height * 0.79125f;
		temprect.width = Screen.width * 0;
		temprect.height = Screen.height * 0;
		temprect.x = aspectmod * temprect.x + guiTexture.pixelInset.x;
		temprect.width *= aspectmod;
		m_EquippedPrimary.pixelOffset = temprect.center;
		
		
		temprect.x = Screen.width * 0.21093f;
		temprect.y = Screen.height * 0.53734f;
		temprect.x = aspectmod * temprect.x + guiTexture.pixelInset.x;
		m_EquippedSecondary.pixelOffset = temprect.center;

        // Three passes, one per column, set fonts for both rows' labels and the grenade counts.
        for (int i = 0; i < 3; i++)
        {
            m_OwnedText_Top[i].font = m_Fonts[fontmod];
            m_OwnedText_Top[i].material = m_Fonts[fontmod].material;
            m_OwnedText_Top[i].material.color = YellowColor;
            
            m_OwnedText_Bottom[i].font = m_Fonts[fontmod];
            m_OwnedText_Bottom[i].material = m_Fonts[fontmod].material;
            m_OwnedText_Bottom[i].material.color = YellowColor;
            
            m_WeaponCount_Top[i].font = m_Fonts[fontmod];
            m_WeaponCount_Top[i].material = m_Fonts[fontmod].material;
            
            m_WeaponCount_Bottom[i].font = m_Fonts[fontmod];
            m_WeaponCount_Bottom[i].material = m_Fonts[fontmod].material;
            
            m_GrenadeCountDisplays[i].font = m_AmmoFonts[fontmod];
            m_GrenadeCountDisplays[i].material = m_AmmoFonts[fontmod].material;
        }
		
        for (int i = 0; i < m_AmmoCounts.Length; i++)
        {
            m_AmmoCounts[i].font = m_AmmoFonts[fontmod];
            m_AmmoCounts[i].material = m_AmmoFonts[fontmod].material;
        }
        
		
		// Update our displays
		m_GrenadeCountDisplays[0].text = PlayerPrefs.GetInt("grenadecount"+m_Inventory.m_GrenadeSlot01,3).ToString();
		// These counts are read from PlayerPrefs under "grenadecount" followed by the enum name,
		// defaulting to 3. SwitchGrenadeType shows the inventory's count fields instead.
		m_GrenadeCountDisplays[1].text = PlayerPrefs.GetInt("grenadecount"+m_Inventory.m_GrenadeSlot02,3).ToString();
		m_GrenadeCountDisplays[2].text = PlayerPrefs.GetInt("grenadecount"+m_Inventory.m_GrenadeSlot03,3).ToString();
		m_EquippedPrimary.font = m_Fonts[fontmod];
		m_EquippedPrimary.material = m_Fonts[fontmod].material;
		m_EquippedPrimary.material.color = YellowColor;
				
		m_EquippedSecondary.font = m_Fonts[fontmod];
		m_EquippedSecondary.material = m_Fonts[fontmod].material;
		m_EquippedSecondary.material.color = YellowColor;
		
		// Row 3 takes SelectWeapon's restore branch, where buttonIndex is not used; it runs last
		// so the selections come from the inventory found above.
		SelectWeapon(3,3);
		
	}
}
