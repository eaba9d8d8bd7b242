/*
 * Lays out a store screen from fractions of the screen size, keeps a window of three slots over
 * one weapon category at a time, and shows the stats of the weapon under a chosen slot. SetupMenu
 * builds the per-category weapon lists, resets the window, positions every element and gives each
 * button a reference back to this controller, then fills the slots and selects the first one. The
 * buttons call SetWeaponType, ShiftSelectorSlots and SelectWeapon, and each of these reads
 * m_Weapons and m_SelectorSlots, so SetupMenu has to run before any button is used.
 */
using UnityEngine;
using p31.com.restkit.clients;

public class SCR_GUI_Store_Controller : SCR_GUI_BaseMenu
{
	public GUITexture m_WeaponInfoImage;
	
	public GUITexture m_BarDamage;
	public GUITexture m_BarAccuracy;
	public GUITexture m_BarCapacity;
	public GUITexture m_BarROF;
	public GUITexture m_BarValue;
	
	public GUIText m_WeaponInfoName;
	public GUIText m_WeaponInfoDesc;
	
	public SCR_GUI_Button_SwitchMenu m_InventoryButton;
	public SCR_GUI_Button_SwitchMenu m_SocialButton;
	public SCR_GUI_Button_SwitchMenu m_RewardsButton;
	
	public SCR_GUI_Button_SwitchWeaponType m_HandgunButton;
	public SCR_GUI_Button_SwitchWeaponType m_SMGButton;
	public SCR_GUI_Button_SwitchWeaponType m_AssaultRifleButton;
	public SCR_GUI_Button_SwitchWeaponType m_ShotgunButton;
	public SCR_GUI_Button_SwitchWeaponType m_SpecialButton;
	
	public SCR_GUIStore_Button m_SelectorButton01;
	public SCR_GUIStore_Button m_SelectorButton02;
	public SCR_GUIStore_Button m_SelectorButton03;
	
	public SCR_GUI_Button_SelectorUpDown m_UpButton;
	public SCR_GUI_Button_SelectorUpDown m_DownButton;
	
	/// <summary>
	/// Three consecutive indices into the current category's list, one for each selector button;
	/// they are only reset to 0, 1, 2 or shifted together, so the first and last always differ by
	/// two.
	/// </summary>
	public int[] m_SelectorSlots;
	/// <summary>
	/// Row of m_Weapons currently shown in the selector.
	/// </summary>
	public int m_SelectorType;
	/// <summary>
	/// Jagged array with one row per category, built in SetupWeaponArrays; row lengths differ.
	/// </summary>
	eWeapons[][] m_Weapons;
	
	/// <summary>
	/// Indexed by the integer value of eWeapons, so it needs an entry for every weapon value placed
	/// in m_Weapons.
	/// </summary>
	public Texture[] m_WeaponTextures;
	
	eWeapons m_SelectedWeapon;
	
	/// <summary>
	/// Full width of a stat bar, taken from the layout in SetupMenu; stat values scale it as
	/// percentages.
	/// </summary>
	float m_DefaultBarWidth;
	
	// Use this for initialization
	void Start ()
	{
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}
	
	//Functions called by buttons
	public void SelectWeapon(int index)
	{
		// index is the selector button position 0 to 2, mapped through the window to a weapon in
		// the current category.
		m_SelectedWeapon = m_Weapons[m_SelectorType][m_SelectorSlots[index]];
		
		m_WeaponInfoImage.texture = m_WeaponTextures[(int)m_SelectedWeapon];
		
		WeaponInfo info = SCR_WeaponStats.GetWeaponInfo(m_SelectedWeapon);
		
		m_WeaponInfoName.text = info.Name;
		
		Rect temp =m_BarROF.pixelInset;
		// Rect is a struct, so pixelInset is read, edited and assigned back. Stats act as
		// percentages of the full bar: with a full width of 185 pixels (0.185 of a 1000-pixel-wide
		// screen), a rate of fire of 40 gives 74 pixels.
		temp.width = m_DefaultBarWidth *info.RateOfFire*0.01f;
		m_BarROF.pixelInset = temp;
		
		temp =m_BarAccuracy.pixelInset;
		temp.width = m_DefaultBarWidth *info.Accuracy*0.01f;
		m_BarAccuracy.pixelInset = temp;
		
		temp =m_BarCapacity.pixelInset;
		temp.width = m_DefaultBarWidth *info.BulletCap*0.01f;
		m_BarCapacity.pixelInset = temp;
		
		temp =m_BarDamage.pixelInset;
		temp.width = m_DefaultBarWidth *info.Damage*0.01f;
		m_BarDamage.pixelInset = temp;
		
		m_WeaponInfoDesc.text = info.WpnInfo;
	}
	
	public void SetWeaponType(int index)
	{
		m_SelectorType = index;
		// Switching category always returns the window to the first three entries; the slot images
		// refresh, but the info panel keeps the previous weapon until SelectWeapon is called.
		m_SelectorSlots[0] = 0;
		m_SelectorSlots[1] = 1;
		m_SelectorSlots[2] = 2;
		UpdateButtons();
	}
	
	public void ShiftSelectorSlots(bool up)
	{
		if(up)
		{
			// The window moves by one and stays inside the list: up stops at slot 0, and down
			// stops once the last slot reaches the final entry, so a six-entry list allows windows
			// starting at 0 through 3.
			if(m_SelectorSlots[0] > 0)
			{
				m_SelectorSlots[0] --;
				m_SelectorSlots[1] --;
				m_SelectorSlots[2] --;
			}
		}
		else
		{
			if(m_SelectorSlots[2] < m_Weapons[m_SelectorType].Length-1)
			{
				m_SelectorSlots[0] ++;
				m_SelectorSlots[1] ++;
				m_SelectorSlots[2] ++;
			}
		}
		
		UpdateButtons();
	}
	
	void UpdateButtons()
	{
		// All three slots are read, so each category list must hold at least three weapons.
		m_SelectorButton01.guiTexture.texture = m_WeaponTextures[(int)m_Weapons[m_SelectorType][m_SelectorSlots[0]]];
		m_SelectorButton02.guiTexture.texture = m_WeaponTextures[(int)m_Weapons[m_SelectorType][m_SelectorSlots[1]]];
		m_SelectorButton03.guiTexture.texture = m_WeaponTextures[(int)m_Weapons[m_SelectorType][m_SelectorSlots[2]]];
	}
	
	
	void SetupWeaponArrays()
	{
		Debug.Log("SetupWeaponArrays");
		// Five categories; the length of each row sets how far ShiftSelectorSlots can scroll it,
		// and a three-entry row cannot scroll at all.
		m_Weapons = new eWeapons[5][];
		
		m_Weapons[0] = new eWeapons[5];
		
		m_Weapons[0][0] = eWeapons.eW_Beretta;
		m_Weapons[0][1] = eWeapons.eW_Browning;
		m_Weapons[0][2] = eWeapons.eW_Colt45;
		m_Weapons[0][3] = eWeapons.eW_ColtPython;
		m_Weapons[0][4] = eWeapons.eW_G18;
		
		
		m_Weapons[1] = new eWeapons[6];
		
		m_Weapons[1][0] = eWeapons.eW_Ingram;
		m_Weapons[1][1] = eWeapons.eW_Mac10;
		m_Weapons[1][2] = eWeapons.eW_MicroUsi;
		m_Weapons[1][3] = eWeapons.eW_P90;
		m_Weapons[1][4] = eWeapons.eW_Tac9;
		m_Weapons[1][5] = eWeapons.eW_Thompson;
		
		
		
		m_Weapons[2] = new eWeapons[3];
		
		m_Weapons[2][0] = eWeapons.eW_AK47;
		m_Weapons[2][1] = eWeapons.eW_SCAR;
		m_Weapons[2][2] = eWeapons.eW_FAMAS;
		
		
		
		
		m_Weapons[3] = new eWeapons[5];
		
		m_Weapons[3][0] = eWeapons.eW_Spas15;
		m_Weapons[3][1] = eWeapons.eW_AA12;
		m_Weapons[3][2] = eWeapons.eW_FNTactical;
		m_Weapons[3][3] = eWeapons.eW_BenelliM4;
		m_Weapons[3][4] = eWeapons.eW_Remington;
		
		
		
		m_Weapons[4] = new eWeapons[3];
		
		m_Weapons[4][0] = eWeapons.eW_Beretta;
		m_Weapons[4][1] = eWeapons.eW_Beretta;
		m_Weapons[4][2] = eWeapons.eW_Beretta;
	}
	
	public override void SetupMenu()
	{
		base.SetupMenu();
		
		// The arrays and the window must exist before UpdateButtons and SelectWeapon run at the
		// end of this method.
		SetupWeaponArrays();
		
		m_SelectorType = 0;
		
		m_SelectorSlots = new int[3];
		
		m_SelectorSlots[0] = 0;
		m_SelectorSlots[1] = 1;
		m_SelectorSlots[2] = 2;
		
		
		
		// One rectangle is reused; each element below overwrites only the fields that differ from
		// the previous element.
		Rect tempPixelRect = new Rect(0,0,Screen.width+1,Screen.height);
		
		m_Background.pixelInset =tempPixelRect;
		
		tempPixelRect.x = Screen.width * 0.035f;
		tempPixelRect.y = Screen.height * 0.6351f;
		tempPixelRect.width = Screen.width * 0.21f;
		tempPixelRect.height = Screen.height *0.212f;
		m_SelectorButton01.SetRect(tempPixelRect);
		m_SelectorButton01.m_StoreController = this;
		
		// The three selector buttons share x, width and height and are stacked downward from the
		// first slot.
		tempPixelRect.y = Screen.height * 0.403f;
		m_SelectorButton02.SetRect(tempPixelRect);
		m_SelectorButton02.m_StoreController = this;
		
		tempPixelRect.y = Screen.height * 0.170f;
		m_SelectorButton03.SetRect(tempPixelRect);
		m_SelectorButton03.m_StoreController = this;
		
		tempPixelRect.height = Screen.height * 0.12f;
		tempPixelRect.width = Screen.width * 0.22f;
		
		// The up button's top edge sits at Screen.height and the down button starts at y 0; both
		// share the same width and height.
		tempPixelRect.y = Screen.height - tempPixelRect.height;
		
		m_UpButton.SetRect(tempPixelRect);
		m_UpButton.m_StoreController = this;
		
		tempPixelRect.y = 0;
		
		m_DownButton.SetRect(tempPixelRect);
		m_DownButton.m_StoreController = this;
		
		
		tempPixelRect.x = Screen.width * 0.3122f;
		tempPixelRect.y = Screen.height * 0.42f;
		tempPixelRect.width = Screen.width * 0.245f;
		tempPixelRect.height = Screen.height * 0.217f;
		
		m_WeaponInfoImage.pixelInset = tempPixelRect;
		
		tempPixelRect.x = Screen.width * 0.78f;
		tempPixelRect.y = Screen.height * 0.588f;
		tempPixelRect.width = Screen.width * 0.185f;
		tempPixelRect.height = Screen.height * 0.027f;
		m_BarDamage.pixelInset = tempPixelRect;
		
		tempPixelRect.y = Screen.height * 0.544f;
		m_BarAccuracy.pixelInset = tempPixelRect;
		
		tempPixelRect.y = Screen.height * 0.500f;
		m_BarCapacity.pixelInset = tempPixelRect;
		
		tempPixelRect.y = Screen.height * 0.456f;
		m_BarROF.pixelInset = tempPixelRect;
		
		tempPixelRect.y = Screen.height * 0.412f;
		m_BarValue.pixelInset = tempPixelRect;
		
		// All five bars get this same width, so the last one laid out supplies the full-bar width
		// used by SelectWeapon.
		m_DefaultBarWidth = tempPixelRect.width;
		
		
		tempPixelRect.x = Screen.width * 0.32f;
		tempPixelRect.y = Screen.height * 0.945f;
		tempPixelRect.width = Screen.width * 0.16f;
		tempPixelRect.height = Screen.height * 0.03f;
		m_InventoryButton.SetRect(tempPixelRect);
		
		tempPixelRect.x = Screen.width * 0.51f;
		tempPixelRect.width = Screen.width * 0.30f;
		m_SocialButton.SetRect(tempPixelRect);
		
		tempPixelRect.x = Screen.width * 0.835f;
		tempPixelRect.width = Screen.width * 0.145f;
		m_RewardsButton.SetRect(tempPixelRect);
		
		tempPixelRect.x = Screen.width * 0.289f;
		tempPixelRect.y = Screen.height * 0.767f;
		tempPixelRect.width = Screen.width * 0.143f;
		tempPixelRect.height = Screen.height * 0.06f;
		m_HandgunButton.SetRect(tempPixelRect);
		m_HandgunButton.m_StoreController = this;
		
		tempPixelRect.x = Screen.width * 0.433f;
		tempPixelRect.width = Screen.width * 0.065f;
		m_SMGButton.SetRect(tempPixelRect);
		m_SMGButton.m_StoreController = this;
		
		tempPixelRect.x = Screen.width * 0.505f;
		tempPixelRect.width = Screen.width * 0.207f;
		m_AssaultRifleButton.SetRect(tempPixelRect);
		m_AssaultRifleButton.m_StoreController = this;
		
		tempPixelRect.x = Screen.width * 0.72f;
		tempPixelRect.width = Screen.width * 0.133f;
		m_ShotgunButton.SetRect(tempPixelRect);
		m_ShotgunButton.m_StoreController = this;
		
		tempPixelRect.x = Screen.width * 0.860f;
		tempPixelRect.width = Screen.width * 0.110f;
		m_SpecialButton.SetRect(tempPixelRect);
		m_SpecialButton.m_StoreController = this;
		
		
		Vector2 tempVector = new Vector2();
		
		tempVector.x = m_WeaponInfoImage.pixelInset.x;
		// The name sits above the weapon image: on a 1000-pixel-high screen the image spans 420 to
		// 637, so the name goes at 717.
		tempVector.y = m_WeaponInfoImage.pixelInset.y + m_WeaponInfoImage.pixelInset.height +(Screen.height*0.08f);
		m_WeaponInfoName.pixelOffset = tempVector;
		
		tempVector.x = m_WeaponInfoImage.pixelInset.x;
		tempVector.y = Screen.height *0.4f;
		m_WeaponInfoDesc.pixelOffset = tempVector;
		
		UpdateButtons();
		
		
		// SelectWeapon runs after the layout because it scales every bar by m_DefaultBarWidth,
		// which stays 0 until the layout above sets it.
		SelectWeapon(0);
	}
}
