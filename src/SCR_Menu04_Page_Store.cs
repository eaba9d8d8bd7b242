/*
 * Runs the in-game store page. It lays out its widgets from screen fractions and shows three
 * catalogue entries at a time through a sliding window of indices. It also applies purchases to
 * the player inventory and PlayerPrefs. SetupPage loads owned flags, counts and lock flags from
 * the PlayerInventory object and reads the gold balance, then calls SelectWeapon and
 * ChangeWeaponSelectors to fill the info panel and slot labels. ChangeWeaponSelectors and
 * SwitchType move the window, and Update redraws the three slots from it every frame. BuyWeapon
 * charges gold, or for indices 62 and up goes through the store controller on Android, and hands
 * off to WeaponWasPurchased, which grants the entry, updates PlayerPrefs and inventory bonuses,
 * and saves.
 */
using UnityEngine;

public class SCR_Menu04_Page_Store : SCR_Menu04_Page
{
	/// <summary>
	/// Category sizes in catalogue order. Their running sums (6, 13, 18, 23, 27, 62) are the first
	/// index of each following category, and ChangeWeaponSelectors and SwitchType use them as
	/// bounds. The full sum, 62, is also the index at which BuyWeapon switches from gold to in-app
	/// purchases.
	/// </summary>
	private int m_HandgunCount = 6;
	private int m_SMGCount = 7;
	private int m_AssaultCount = 5;
	private int m_ShotgunCount = 5;
	private int m_SpecialCount = 4;
	private int m_ItemCount = 35;

	public GUIText m_GoldAmount;
	/// <summary>
	/// Gold balance mirrored from the GoldAmount PlayerPrefs key. SetupPage loads it, BuyWeapon and
	/// WeaponWasPurchased change it, and both write it back.
	/// </summary>
	private int m_GoldCount;
	public GUIText m_WeaponName;
	public GUIText m_WeaponDescription;
	public GUITexture[] m_WeaponSelectors;
	public GUITexture[] m_LockTextures;
	public GUIText[] m_ItemAmounts;
	public GUIText[] m_ItemCosts;

	/// <summary>
	/// Catalogue indices shown in the three slots; every write in this class keeps them
	/// consecutive. Slot x is drawn by m_WeaponSelectors[x] and clicked through m_Buttons[x + 1].
	/// </summary>
	private int[] m_WeaponSelectorIndicies;

	private eWeaponSelectorTypes m_WeaponType;
	public Texture[] m_WeaponTextures;
	public Texture[] m_WeaponTextures_Owned;

	public SCR_Menu04_WPNBar m_Bar;

	/// <summary>
	/// Catalogue index, not slot number, of the entry shown in the info panel; Update compares it
	/// with each slot to set the highlight.
	/// </summary>
	public int m_SelectedWeapon;
	/// <summary>
	/// These arrays come from the inventory in SetupPage and are indexed by catalogue index.
	/// m_WeaponLockArray gates BuyWeapon for indices below 62 and is set when one-time items are
	/// bought.
	/// </summary>
	public bool[] m_WeaponOwned;
	public int[] m_WeaponCounts;
	public bool[] m_WeaponLockArray;

	private SCR_PlayerInventory m_Inventory;

	public GUITexture m_DebugBar;

	//All the things for displaying info about weapons!
	private float m_WPN_Damage;
	private float m_WPN_Accuracy;
	private float m_WPN_ClipCap;
	private float m_WPN_Value;
	private float m_WPN_ROF;
	/// <summary>
	/// Full pixel width of a stat bar, taken from the aspect-scaled bar rect in SetupPage;
	/// SelectWeapon scales each bar from it.
	/// </summary>
	private float m_WPN_DefaultWidth;

	public GUITexture m_WPN_Damage_Display;
	public GUITexture m_WPN_Accuracy_Display;
	public GUITexture m_WPN_ClipCap_Display;
	public GUITexture m_WPN_ROF_Display;
	public GUITexture m_WPN_Value_Display;

	public Font[] m_Fonts;
	public Font[] m_InfoFonts;

	public SCR_StoreController m_StoreController;

	public Color YellowColor;

	public GUIText[] m_OwnedTexts;
	public GUIText[] m_WeaponCountTexts;

	public override void Awake()
	{
		Debug.Log(67);
		base.Awake();
		// Start with the first three entries so the window holds valid indices from the moment the
		// component wakes.
		m_WeaponSelectorIndicies = new int[3];
		m_WeaponSelectorIndicies[0] = 0;
		m_WeaponSelectorIndicies[1] = 1;
		m_WeaponSelectorIndicies[2] = 2;
	}

	public override void Start()
	{
		base.Start();
	}

	public override void Update()
	{
		base.Update();

		// Per-frame refresh of each slot's texture, lock icon, owned label, count label and
		// highlight, all driven by the slot's catalogue index. The loop assumes m_OwnedTexts,
		// m_LockTextures, m_ItemCosts and m_WeaponCountTexts have at least as many entries as
		// m_WeaponSelectors.
		for(int x = 0; x < m_WeaponSelectors.Length; x++)
		{
			WeaponInfo wpn = SCR_WeaponStats.GetWeaponInfo((eWeapons)(m_WeaponSelectorIndicies[x]));
			// The owned label is hidden first and only switched back on in the owned branch below,
			// so it does not linger after the window moves onto an unowned entry.
			m_OwnedTexts[x].gameObject.active = false;
			if(m_WeaponOwned[m_WeaponSelectorIndicies[x]] == true)
			{
				// Use the owned artwork only when that array reaches this index and holds a
				// texture there; otherwise fall back to the normal artwork.
				if(m_WeaponSelectorIndicies[x] < m_WeaponTextures_Owned.Length && m_WeaponTextures_Owned[m_WeaponSelectorIndicies[x]])
					m_WeaponSelectors[x].texture = m_WeaponTextures_Owned[m_WeaponSelectorIndicies[x]];
				else
					m_WeaponSelectors[x].texture = m_WeaponTextures[m_WeaponSelectorIndicies[x]];

				m_LockTextures[x].enabled = false;
				// Together these tests pass only owned entries above 61 that allow multiple
				// purchases; those hide the count and leave the cost label to the second loop.
				// Every other owned entry hides its cost and shows the owned label.
				if(m_WeaponSelectorIndicies[x] > 22 && wpn.MultiPurchase == true && m_WeaponSelectorIndicies[x] > 61)
				{
					m_WeaponCountTexts[x].enabled = false;
				}
				else
				{
					m_ItemCosts[x].gameObject.active = false;
					m_OwnedTexts[x].gameObject.active = true;
					// Multi-purchase entries also show how many the inventory holds; a count of 2
					// reads x2.
					if(wpn.MultiPurchase == true)
					{
						m_WeaponCountTexts[x].enabled = true;
						m_WeaponCountTexts[x].text = "x" + (m_WeaponCounts[m_WeaponSelectorIndicies[x]]);
					}
				}
			}
			else
			{
				m_WeaponSelectors[x].texture = m_WeaponTextures[m_WeaponSelectorIndicies[x]];
				m_WeaponCountTexts[x].enabled = false;
				// Only entries 0 to 22, the range WeaponWasPurchased treats as weapons, show a
				// lock icon when not owned.
				if(m_WeaponSelectorIndicies[x] <= 22)
					m_LockTextures[x].enabled = true;
				else
					m_LockTextures[x].enabled = false;
			}

			// m_Buttons[0] is a separate button, so slot x maps to m_Buttons[x + 1].
			if(m_SelectedWeapon == m_WeaponSelectorIndicies[x])
			{
				m_Buttons[x + 1].GetComponent<SCR_Menu04_Button_Store_Selector>().m_WeaponSelected = true;
			}
			else
				m_Buttons[x+1].GetComponent<SCR_Menu04_Button_Store_Selector>().m_WeaponSelected = false;
		}

		// Second pass: it repeats the texture choice, then overrides the cost label and, for
		// entries 23 to 26, the count label, so these rules win over the first loop.
		for(int x = 0; x < m_WeaponSelectors.Length; x++)
		{
			if(m_WeaponOwned[m_WeaponSelectorIndicies[x]] == true)
			{
				if(m_WeaponSelectorIndicies[x] < m_WeaponTextures_Owned.Length && m_WeaponTextures_Owned[m_WeaponSelectorIndicies[x]])
					m_WeaponSelectors[x].texture = m_WeaponTextures_Owned[m_WeaponSelectorIndicies[x]];
				else
					m_WeaponSelectors[x].texture = m_WeaponTextures[m_WeaponSelectorIndicies[x]];
			}
			else
			{
				m_WeaponSelectors[x].texture = m_WeaponTextures[m_WeaponSelectorIndicies[x]];
			}

			// Entries 62 and up never show a cost here. Unowned lower entries do, and owned lower
			// entries keep the hidden state set by the first loop.
			if(m_WeaponSelectorIndicies[x] >= 62)
				m_ItemCosts[x].gameObject.active = false;
			else if(m_WeaponOwned[m_WeaponSelectorIndicies[x]] == false)
				m_ItemCosts[x].gameObject.active = true;

			// Entries 23 to 26 take their count from PlayerPrefs rather than m_WeaponCounts. The
			// index-to-type mapping and the key text must match the ones WeaponWasPurchased
			// writes, or purchases would not show up here.
			if(m_WeaponSelectorIndicies[x] >= 23 && m_WeaponSelectorIndicies[x] <= 26) //taking care of grenade counts
			{
				m_WeaponCountTexts[x].enabled = true;
				eGrenadeTypes type = eGrenadeTypes.eGT_Frag;
				switch(m_WeaponSelectorIndicies[x])
				{
					case 23: type = eGrenadeTypes.eGT_Frag; break;
					case 25: type = eGrenadeTypes.eGT_Flare; break;
					case 26: type = eGrenadeTypes.eGT_Food; break;
					case 24: type = eGrenadeTypes.eGT_Potato; break;
				}

				Debug.Log(m_WeaponSelectorIndicies[x].ToString() + " + type " + type.ToString());

				// A key not yet written reads as 3, the same default WeaponWasPurchased adds to.
				m_WeaponCountTexts[x].text = "x" + PlayerPrefs.GetInt("grenadecount" + type.ToString(), 3).ToString();
			}
		}
	}


	/// <summary>
	/// Shows the entry in slot buttonIndex (0 to 2) in the info panel and makes it the selected
	/// one. It needs m_WeaponOwned and m_WPN_DefaultWidth set, which SetupPage does before its
	/// first call.
	/// </summary>
	public void SelectWeapon(int buttonIndex)
	{
		WeaponInfo wpn = SCR_WeaponStats.GetWeaponInfo((eWeapons)(m_WeaponSelectorIndicies[buttonIndex]));
		m_SelectedWeapon = m_WeaponSelectorIndicies[buttonIndex];
		// m_Buttons[6] is hidden only for an entry that is owned and cannot be bought again;
		// otherwise it is shown along with its children.
		if(m_WeaponOwned[m_WeaponSelectorIndicies[buttonIndex]] && wpn.MultiPurchase == false)
		{
			m_Buttons[6].gameObject.SetActiveRecursively(false);
		}
		else
			m_Buttons[6].gameObject.SetActiveRecursively(true);
		Debug.Log((eWeapons)(m_WeaponSelectorIndicies[buttonIndex]) + " <-> " + m_WeaponSelectorIndicies[buttonIndex].ToString() + " " + wpn.Name);

		m_WeaponName.text = wpn.Name;
		m_WeaponDescription.text = SCR_Utils.lineWrap(wpn.WpnInfo, 26, false);

		m_WPN_Damage = wpn.Damage;
		m_WPN_Accuracy = wpn.Accuracy;
		m_WPN_ClipCap = wpn.BulletCap;
		m_WPN_ROF = wpn.RateOfFire;
		m_WPN_Value = wpn.Value;

		// Each stat bar is the full width times the stat over its scale: 100 for damage and
		// accuracy, 50 for rate of fire and clip size, and 8 for value. With a 200-pixel full
		// width, damage 75 gives 150 pixels and value 4 gives 100. Rect is a struct, so the inset
		// is copied, edited and assigned back.
		Rect tempDisplay = m_WPN_Damage_Display.pixelInset;
		tempDisplay.width = m_WPN_DefaultWidth * (m_WPN_Damage / 100);
		m_WPN_Damage_Display.pixelInset = tempDisplay;

		tempDisplay = m_WPN_Accuracy_Display.pixelInset;
		tempDisplay.width = m_WPN_DefaultWidth * (m_WPN_Accuracy / 100);
		m_WPN_Accuracy_Display.pixelInset = tempDisplay;

		tempDisplay = m_WPN_ROF_Display.pixelInset;
		tempDisplay.width = m_WPN_DefaultWidth * (m_WPN_ROF / 50);
		m_WPN_ROF_Display.pixelInset = tempDisplay;

		tempDisplay = m_WPN_ClipCap_Display.pixelInset;
		tempDisplay.width = m_WPN_DefaultWidth * (m_WPN_ClipCap / 50);
		m_WPN_ClipCap_Display.pixelInset = tempDisplay;

		tempDisplay = m_WPN_Value_Display.pixelInset;
		tempDisplay.width = m_WPN_DefaultWidth * (m_WPN_Value / 8);
		m_WPN_Value_Display.pixelInset = tempDisplay;
	}

	/// <summary>
	/// Lays out every widget from fractions of the screen size, loads inventory and gold, and fills
	/// the first view. Order matters: the stat bar rects, m_WPN_DefaultWidth and the inventory
	/// arrays must be set before SelectWeapon(0), and the window must be reset to 0, 1, 2 before
	/// ChangeWeaponSelectors.
	/// </summary>
	public override void SetupPage()
	{
		// screenSize indexes m_Fonts and m_InfoFonts below, so both arrays need an entry for every
		// value it can return.
		int screenSize = SCR_Utils.GetScreenSize();

		base.SetupPage();

		float AspectRatio = SCR_Utils.GetAspectMod();

		m_WeaponType = eWeaponSelectorTypes.eWST_Pistols;

		Rect buttonRect = new Rect(0, 0, 0, 0);
		// Pattern used throughout: x and width are screen-width fractions scaled by AspectRatio,
		// with x shifted by this page's own inset x, while y and height are plain screen-height
		// fractions. On a 1024x768 screen with AspectRatio 1 and inset x 0, this button starts at
		// about (743.5, 684).
		buttonRect.x = (Screen.width * 0.72607f);
		buttonRect.y = (Screen.height * 0.89062f);
		buttonRect.width = (Screen.width * 0.229f);
		buttonRect.height = (Screen.height * 0.07161f);
		buttonRect.x = (AspectRatio * buttonRect.x) + guiTexture.pixelInset.x;
		buttonRect.width *= AspectRatio;

		m_Buttons[0].SetRect(buttonRect);

		buttonRect.x = (Screen.width * 0.064f);
		buttonRect.y = (Screen.height * 0.553f);
		buttonRect.width = (Screen.width * 0.285f);
		buttonRect.height = (Screen.height * 0.1875f);
		buttonRect.x = (AspectRatio * buttonRect.x) + guiTexture.pixelInset.x;
		buttonRect.width *= AspectRatio;
		m_WeaponSelectors[0].pixelInset = buttonRect;

		// The first slot's button shares the selector's rect, so clicks line up with the picture.
		m_Buttons[1].SetRect(buttonRect);

		// Only x changes for the next two slots; y, width and height carry over from the first
		// slot.
		buttonRect.x = (Screen.width * 0.356f);
		buttonRect.x = (AspectRatio * buttonRect.x) + guiTexture.pixelInset.x;
		m_WeaponSelectors[1].pixelInset = buttonRect;
		m_Buttons[2].SetRect(buttonRect);

		buttonRect.x = (Screen.width * 0.647f);
		buttonRect.x = (AspectRatio * buttonRect.x) + guiTexture.pixelInset.x;
		m_WeaponSelectors[2].pixelInset = buttonRect;
		m_Buttons[3].SetRect(buttonRect);

		for(int x = 0; x < 3; x++)
		{
			buttonRect = m_WeaponSelectors[x].pixelInset;
			// The owned label sits at the slot centre. The item-amount point is the centre of a
			// rect shrunk to 10% width and 40% height from the same corner, i.e. x + 0.05w, y +
			// 0.2h.
			m_OwnedTexts[x].pixelOffset = buttonRect.center;
			m_OwnedTexts[x].material.color = YellowColor;
			buttonRect.width *= 0.1f;
			buttonRect.height *= 0.4f;
			m_ItemAmounts[x].pixelOffset = buttonRect.center;

			//weapon count
			buttonRect = m_WeaponSelectors[x].pixelInset;
			// A zero-size rect makes center equal the point itself: 95% across the slot's width
			// and 93% along its height.
			buttonRect.x += (buttonRect.width * .95f);
			buttonRect.y += (buttonRect.height * .93f);
			buttonRect.width = 0;
			buttonRect.height = 0;

			m_WeaponCountTexts[x].pixelOffset = buttonRect.center;
			m_WeaponCountTexts[x].font = m_Fonts[screenSize];
			m_WeaponCountTexts[x].material = m_Fonts[screenSize].material;

		}

		for(int x = 0; x < 3; x++)
		{
			buttonRect = m_WeaponSelectors[x].pixelInset;
			// Cost point works out to x + 0.95w, y + 0.2h of the slot.
			buttonRect.width *= 1.9f;
			buttonRect.height *= 0.4f;
			m_ItemCosts[x].pixelOffset = buttonRect.center;
			m_ItemCosts[x].material.color = YellowColor;
		}

		buttonRect.x = (Screen.width * 0.02441f);
		buttonRect.y = (Screen.height * 0.614f);
		buttonRect.width = (Screen.width * 0.0278f);
		buttonRect.height = (Screen.height * 0.06315f);
		buttonRect.x = (AspectRatio * buttonRect.x) + guiTexture.pixelInset.x;
		buttonRect.width *= AspectRatio;
		// m_Buttons[4] and m_Buttons[5] are the controls ChangeWeaponSelectors hides at the start
		// and end of the list.
		m_Buttons[4].SetRect(buttonRect);
		
		// m_Buttons[5] keeps the width and height just set for m_Buttons[4]; only its position
		// differs.
		buttonRect.x = (Screen.width * 0.947f);
		buttonRect.y = (Screen.height * 0.626f);
		buttonRect.x = (AspectRatio * buttonRect.x) + guiTexture.pixelInset.x;
		m_Buttons[5].SetRect(buttonRect);

		buttonRect.x = (Screen.width * 0.88476f);
		buttonRect.y = (Screen.height * 0.35677f);
		buttonRect.width = (Screen.width * 0.10644f);
		buttonRect.height = (Screen.height * 0.06705f);
		buttonRect.x = (AspectRatio * buttonRect.x) + guiTexture.pixelInset.x;
		buttonRect.width *= AspectRatio;
		// m_Buttons[6] is the control SelectWeapon hides for owned single-purchase entries.
		m_Buttons[6].SetRect(buttonRect);
		
		buttonRect.x = (Screen.width * 0.07128f);
		buttonRect.y = (Screen.height * 0.7539f);
		buttonRect.width = (Screen.width * 0.85253f);
		buttonRect.height = (Screen.height * 0.0625f);
		buttonRect.x = (AspectRatio * buttonRect.x) + guiTexture.pixelInset.x;
		buttonRect.width *= AspectRatio;
		m_Bar.guiTexture.pixelInset = buttonRect;

		// m_Buttons[7] to [13] are laid edge to edge along the bar. Each starts at the previous x
		// plus width and keeps the bar's y and height. Their width fractions add up to 0.855,
		// about the bar's 0.853.
		buttonRect.width = (Screen.width * 0.155f);
		buttonRect.width *= AspectRatio;
		m_Buttons[7].SetRect(buttonRect);
		buttonRect.x += buttonRect.width;
		buttonRect.width = (Screen.width * 0.06835f);
		buttonRect.width *= AspectRatio;
		m_Buttons[8].SetRect(buttonRect);
		buttonRect.x += buttonRect.width;
		buttonRect.width = (Screen.width * 0.19726f);
		buttonRect.width *= AspectRatio;
		m_Buttons[9].SetRect(buttonRect);
		buttonRect.x += buttonRect.width;
		buttonRect.width = (Screen.width * 0.13964f);
		buttonRect.width *= AspectRatio;
		m_Buttons[10].SetRect(buttonRect);
		buttonRect.x += buttonRect.width;
		buttonRect.width = (Screen.width * 0.12011f);
		buttonRect.width *= AspectRatio;
		m_Buttons[11].SetRect(buttonRect);
		buttonRect.x += buttonRect.width;
		buttonRect.width = (Screen.width * 0.08725f);
		buttonRect.width *= AspectRatio;
		m_Buttons[12].SetRect(buttonRect);
		buttonRect.x += buttonRect.width;
		buttonRect.width = (Screen.width * 0.0874f);
		buttonRect.width *= AspectRatio;
		m_Buttons[13].SetRect(buttonRect);

		buttonRect.x = (Screen.width * 0.88476f);
		buttonRect.y = (Screen.height * 0.23437f);
		buttonRect.width = (Screen.width * 0.10644f);
		buttonRect.height = (Screen.height * 0.06705f);
		buttonRect.x = (AspectRatio * buttonRect.x) + guiTexture.pixelInset.x;
		buttonRect.width *= AspectRatio;
		m_Buttons[14].SetRect(buttonRect);

		buttonRect.x = (Screen.width * 0.39843f);
		buttonRect.y = (Screen.height * 0.01497f);
		buttonRect.width = (Screen.width * 0.19433f);
		buttonRect.height = (Screen.height * 0.0638f);
		buttonRect.x = (AspectRatio * buttonRect.x) + guiTexture.pixelInset.x;
		buttonRect.width *= AspectRatio;
		m_Buttons[15].SetRect(buttonRect);

		buttonRect.x = (Screen.width * 0.95068f);
		buttonRect.y = (Screen.height * 0.18164f);
		buttonRect.width = (Screen.width * 0.03759f);
		buttonRect.height = (Screen.height * 0.04361f);
		buttonRect.x = (AspectRatio * buttonRect.x) + guiTexture.pixelInset.x;
		buttonRect.width *= AspectRatio;
		m_Buttons[16].SetRect(buttonRect);

		buttonRect.x = (Screen.width * 0.07421f);
		buttonRect.y = (Screen.height * 0.5625f);
		buttonRect.width = (Screen.width * 0.05322f);
		buttonRect.height = (Screen.height * 0.09895f);
		buttonRect.x = (AspectRatio * buttonRect.x) + guiTexture.pixelInset.x;
		buttonRect.width *= AspectRatio;
		m_LockTextures[0].pixelInset = buttonRect;

		buttonRect.x = (Screen.width * 0.36588f);
		buttonRect.x = (AspectRatio * buttonRect.x) + guiTexture.pixelInset.x;
		m_LockTextures[1].pixelInset = buttonRect;

		buttonRect.x = (Screen.width * 0.65738f);
		buttonRect.x = (AspectRatio * buttonRect.x) + guiTexture.pixelInset.x;
		m_LockTextures[2].pixelInset = buttonRect;

		// Reset the window each time the page is set up, so SelectWeapon(0) below shows entry 0.
		m_WeaponSelectorIndicies[0] = 0;
		m_WeaponSelectorIndicies[1] = 1;
		m_WeaponSelectorIndicies[2] = 2;

		// Requires a scene object named PlayerInventory with an SCR_PlayerInventory component.
		// SelectWeapon, Update and the purchase methods all index these arrays by catalogue index.
		m_Inventory = GameObject.Find("PlayerInventory").GetComponent<SCR_PlayerInventory>();
		m_WeaponOwned = m_Inventory.GetUnlockedWeapons();
		m_WeaponCounts = m_Inventory.GetWeaponCounts();
		m_WeaponLockArray = m_Inventory.GetWeaponLockArray();

		buttonRect.x = (Screen.width * 0.51464f);
		buttonRect.y = (Screen.height * 0.16122f);
		buttonRect.width = (Screen.width * 0.34179f);
		buttonRect.height = (Screen.height * 0.35794f);
		buttonRect.x = (AspectRatio * buttonRect.x) + guiTexture.pixelInset.x;
		buttonRect.width *= AspectRatio;
		// The name is anchored at the horizontal centre and top edge of the info rect.
		m_WeaponName.pixelOffset = new Vector2(buttonRect.center.x, buttonRect.yMax);
		m_WeaponName.font = m_Fonts[screenSize];
		m_WeaponName.material = m_Fonts[screenSize].material;

		buttonRect.x = buttonRect.center.x;
		// Description anchor: horizontal centre, and 65% of the way from the vertical centre to
		// the top edge.
		buttonRect.y = buttonRect.center.y + (buttonRect.yMax - buttonRect.center.y) * 0.65f;
		m_WeaponDescription.font = m_InfoFonts[screenSize];
		m_WeaponDescription.material = m_InfoFonts[screenSize].material;

		Vector2 pos = Vector2.zero; pos.x = buttonRect.x + (Screen.width * 0.0f); pos.y = buttonRect.y;
		// The description is placed through its transform in viewport units, so pixel positions
		// are divided by the screen size; 512 on a 1024-wide screen becomes 0.5.
		Vector3 newpos = m_WeaponDescription.transform.position; newpos.x = (pos.x) / (float)Screen.width; newpos.y = (pos.y) / (float)Screen.height; newpos.z = 12.0f;
		m_WeaponDescription.transform.localPosition = newpos;
		// Scale is 1/4.5 horizontally, stretched by AspectRatio, and 1/3.6 vertically.
		Vector3 tempscale = Vector3.one;
		tempscale.y /= 3.6f;
		tempscale.x /= 4.5f;
		tempscale.x *= AspectRatio;
		m_WeaponDescription.transform.localScale = tempscale;
		m_WeaponDescription.gameObject.active = true;

		buttonRect.x = (Screen.width * 0.2817f);
		buttonRect.y = (Screen.height * 0.4101f);
		buttonRect.width = (Screen.width * 0.1958f);
		buttonRect.height = (Screen.height * 0.0319f);
		buttonRect.x = (AspectRatio * buttonRect.x) + guiTexture.pixelInset.x;
		buttonRect.width *= AspectRatio;
		// The five stat bars share x, width and height, and each steps down about 0.0508 of the
		// screen height from the one above.
		m_WPN_Damage_Display.pixelInset = buttonRect;

		buttonRect.y = (Screen.height * 0.3613f);
		m_WPN_Accuracy_Display.pixelInset = buttonRect;

		buttonRect.y = (Screen.height * 0.3105f);
		m_WPN_ClipCap_Display.pixelInset = buttonRect;

		buttonRect.y = (Screen.height * 0.2597f);
		m_WPN_ROF_Display.pixelInset = buttonRect;

		buttonRect.y = (Screen.height * 0.2089f);
		m_WPN_Value_Display.pixelInset = buttonRect;

		// The full bar width is captured after aspect scaling and before SelectWeapon narrows the
		// bars.
		m_WPN_DefaultWidth = buttonRect.width;

		SelectWeapon(0);

		// Decrementing 0, 1, 2 gives -1, 0, 1, which the lower clamp turns back into 0, 1, 2 while
		// hiding m_Buttons[4]. So this call only sets the bar texture, the slot labels and the
		// visibility of the step controls.
		ChangeWeaponSelectors(false);

		buttonRect.x = (Screen.width * 0.41015f);
		buttonRect.y = (Screen.height * 0.92f);
		buttonRect.width = 0;
		buttonRect.height = 0;
		buttonRect.x = (AspectRatio * buttonRect.x) + guiTexture.pixelInset.x;
		// Width is zero, so the centre is just the anchor point.
		buttonRect.width *= AspectRatio;
		m_GoldAmount.pixelOffset = buttonRect.center;
		m_GoldAmount.font = m_Fonts[screenSize];
		m_GoldAmount.material = m_Fonts[screenSize].material;

		// The loop runs to m_ItemAmounts.Length but also indexes m_ItemCosts and m_OwnedTexts, so
		// those arrays need at least as many entries.
		for(int x = 0; x < m_ItemAmounts.Length; x++)
		{
			m_ItemAmounts[x].font = m_Fonts[screenSize];
			m_ItemAmounts[x].material = m_Fonts[screenSize].material;
			m_ItemCosts[x].font = m_Fonts[screenSize];
			m_ItemCosts[x].material = m_Fonts[screenSize].material;
			// The colour is applied again after the material swap because the earlier colour was
			// set on the previous material.
			m_ItemCosts[x].material.color = YellowColor;

			m_OwnedTexts[x].font = m_Fonts[screenSize];
			m_OwnedTexts[x].material = m_Fonts[screenSize].material;
			m_OwnedTexts[x].material.color = YellowColor;
		}

		// A missing key reads as 0 gold.
		m_GoldCount = PlayerPrefs.GetInt("GoldAmount", 0);
		m_GoldAmount.text = m_GoldCount.ToString();
		m_GoldAmount.material.color = YellowColor;

		if(Application.platform == RuntimePlatform.Android)
		{
			// On Android only, the store controller's QueryInventory is called each time the page
			// is set up.
			m_StoreController.QueryInventory();
		}

		// A child named GUI_GiftIt must exist; it is hidden whenever the page is set up.
		base.transform.FindChild("GUI_GiftIt").gameObject.SetActive(false);
	}

	/// <summary>
	/// Hides the description, which SetupPage switched on, and saves owned flags and counts. Gold
	/// and the lock array are saved by the purchase methods.
	/// </summary>
	public override void ExitPage()
	{
		m_WeaponDescription.gameObject.active = false;
		m_Inventory.SaveUnlockedWeapons();
		m_Inventory.SaveWeaponCounts();
	}

	/// <summary>
	/// Buys the entry at catalogue index weaponIndex. Below 62 it is paid in gold and silently
	/// refused when locked or unaffordable; from 62 up it is an in-app purchase. Inventory state
	/// and gold are saved at the end whether or not anything changed.
	/// </summary>
	public void BuyWeapon(int weaponIndex)
	{
		if(weaponIndex < 62)
		{
			if(m_WeaponLockArray[weaponIndex] == false)
			{
				int cost = SCR_WeaponStats.GetWeaponInfo((eWeapons)(weaponIndex)).Cost;

				// With 500 gold and a cost of 300, 200 is left; with 250 gold nothing happens.
				// Gold is deducted before the grant so WeaponWasPurchased stores the new balance.
				if(m_GoldCount >= cost)
				{
					m_GoldCount -= cost;
					WeaponWasPurchased(weaponIndex);
				}
			}
		}
		else //We are using IAP, and we need to send off a purchase message to the Android, and we don't need to check their current gold amount
		{
			if(Application.platform == RuntimePlatform.Android)
			{
				// Indices 62 onward map to product numbers from 0, so 64 becomes 2. Nothing is
				// granted here on Android; on other platforms the grant is immediate.
				m_StoreController.PurchaseProduct(weaponIndex - 62, "DefaultPayloadString");
			}
			else
				WeaponWasPurchased(weaponIndex);
		}

		// Hands the possibly changed arrays back to the inventory before saving;
		// WeaponWasPurchased does not save the lock array itself.
		m_Inventory.SetWeaponLockArray(m_WeaponLockArray);
		m_Inventory.SetWeaponCounts(m_WeaponCounts);
		m_Inventory.SaveUnlockedWeapons();
		m_Inventory.SaveWeaponCounts();
		m_Inventory.SaveWeaponLockArray();
		PlayerPrefs.SetInt("GoldAmount", m_GoldCount);
		PlayerPrefs.Save();
	}

	/// <summary>
	/// Slides the three-slot window one entry forward or back and clamps it to the catalogue, with
	/// m_WeaponTextures.Length taken as the catalogue size. It then toggles the step controls,
	/// picks the category bar texture and refreshes the slot labels.
	/// </summary>
	public void ChangeWeaponSelectors(bool increase)
	{
		if(increase)
		{
			m_WeaponSelectorIndicies[0]++;
			m_WeaponSelectorIndicies[1]++;
			m_WeaponSelectorIndicies[2]++;
			// Past the end, the window snaps to the last three entries; with 67 textures that is
			// 64, 65, 66, and m_Buttons[5] is hidden. Any forward step shows m_Buttons[4] again.
			if(m_WeaponSelectorIndicies[2] >= m_WeaponTextures.Length)
			{
				m_WeaponSelectorIndicies[0] = m_WeaponTextures.Length - 3;
				m_WeaponSelectorIndicies[1] = m_WeaponTextures.Length - 2;
				m_WeaponSelectorIndicies[2] = m_WeaponTextures.Length - 1;
				m_Buttons[5].gameObject.active = false;
			}
			m_Buttons[4].gameObject.active = true;
		}
		else
		{
			m_WeaponSelectorIndicies[0]--;
			m_WeaponSelectorIndicies[1]--;
			m_WeaponSelectorIndicies[2]--;
			// Before the start, the window snaps back to 0, 1, 2 and m_Buttons[4] is hidden; any
			// backward step shows m_Buttons[5].
			if(m_WeaponSelectorIndicies[0] < 0)
			{
				m_WeaponSelectorIndicies[0] = 0;
				m_WeaponSelectorIndicies[1] = 1;
				m_WeaponSelectorIndicies[2] = 2;
				m_Buttons[4].gameObject.active = false;
			}
			m_Buttons[5].gameObject.active = true;
		}

		// The bar texture follows the category of the first slot, using the running sums 6, 13,
		// 18, 23, 27 and 62 as bounds. A window of 11, 12, 13 uses texture 1 because 11 is below
		// 13.
		if(m_WeaponSelectorIndicies[0] < m_HandgunCount)
		{
			m_Bar.guiTexture.texture = m_Bar.m_Textures[0];
		}
		else if(m_WeaponSelectorIndicies[0] < (m_HandgunCount + m_SMGCount))
		{
			m_Bar.guiTexture.texture = m_Bar.m_Textures[1];
		}
		else if(m_WeaponSelectorIndicies[0] < (m_HandgunCount + m_SMGCount + m_AssaultCount))
		{
			m_Bar.guiTexture.texture = m_Bar.m_Textures[2];
		}
		else if(m_WeaponSelectorIndicies[0] < (m_HandgunCount + m_SMGCount + m_AssaultCount + m_ShotgunCount))
		{
			m_Bar.guiTexture.texture = m_Bar.m_Textures[3];
		}
		else if(m_WeaponSelectorIndicies[0] < (m_HandgunCount + m_SMGCount + m_AssaultCount + m_ShotgunCount + m_SpecialCount))
		{
			m_Bar.guiTexture.texture = m_Bar.m_Textures[4];
		}
		else if(m_WeaponSelectorIndicies[0] < (m_HandgunCount + m_SMGCount + m_AssaultCount + m_ShotgunCount + m_SpecialCount + m_ItemCount))
		{
			m_Bar.guiTexture.texture = m_Bar.m_Textures[5];
		}
		else
		{
			m_Bar.guiTexture.texture = m_Bar.m_Textures[6];
		}

		for(int x = 0; x < 3; x++)
		{
			WeaponInfo wpn = SCR_WeaponStats.GetWeaponInfo((eWeapons)(m_WeaponSelectorIndicies[x]));
			// The amount label appears only for entries sold in quantities above 1, and the cost
			// label, with a g suffix, only when the cost is positive.
			float itemAmount = wpn.AmountToSell;
			if(itemAmount > 1.0f)
			{
				m_ItemAmounts[x].enabled = true;
				m_ItemAmounts[x].text = itemAmount.ToString();
			}
			else
				m_ItemAmounts[x].enabled = false;

			int itemCost = wpn.Cost;
			if(itemCost > 0)
			{
				m_ItemCosts[x].enabled = true;
				m_ItemCosts[x].text = itemCost.ToString() + "g";
			}
			else
				m_ItemCosts[x].enabled = false;

			// Count label only for multi-purchase entries, read from m_WeaponCounts.
			if(wpn.MultiPurchase == true)
			{
				m_WeaponCountTexts[x].enabled = true;
				m_WeaponCountTexts[x].text = "x" + (m_WeaponCounts[m_WeaponSelectorIndicies[x]]);
			}
			else
				m_WeaponCountTexts[x].enabled = false;
		}	
	}

	/// <summary>
	/// Jumps the window to the first three entries of category type (0 to 6). Type 2 starts at 6 +
	/// 7 = 13, giving 13, 14, 15, and type 6 gives 62, 63, 64. Both step controls are shown, and an
	/// unknown type leaves the window where it was. Only amount and cost labels are refreshed here;
	/// Update redraws the rest each frame.
	/// </summary>
	public void SwitchType(int type)
	{
		m_Buttons[4].gameObject.active = true;
		m_Buttons[5].gameObject.active = true;
		m_Bar.SwitchTexture(type);
		switch(type)
		{
		case 0:
			m_WeaponSelectorIndicies[0] = 0;
			m_WeaponSelectorIndicies[1] = 1;
			m_WeaponSelectorIndicies[2] = 2;
			break;
		case 1:
			m_WeaponSelectorIndicies[0] = m_HandgunCount + 0;
			m_WeaponSelectorIndicies[1] = m_WeaponSelectorIndicies[0] + 1;
			m_WeaponSelectorIndicies[2] = m_WeaponSelectorIndicies[1] + 1;
			break;
		case 2:
			m_WeaponSelectorIndicies[0] = m_HandgunCount + m_SMGCount;
			m_WeaponSelectorIndicies[1] = m_WeaponSelectorIndicies[0] + 1;
			m_WeaponSelectorIndicies[2] = m_WeaponSelectorIndicies[1] + 1;
			break;
		case 3:
			m_WeaponSelectorIndicies[0] = m_HandgunCount + m_SMGCount + m_AssaultCount;
			m_WeaponSelectorIndicies[1] = m_WeaponSelectorIndicies[0] + 1;
			m_WeaponSelectorIndicies[2] = m_WeaponSelectorIndicies[1] + 1;
			break;
		case 4:
			m_WeaponSelectorIndicies[0] = m_HandgunCount + m_SMGCount + m_AssaultCount + m_ShotgunCount;
			m_WeaponSelectorIndicies[1] = m_WeaponSelectorIndicies[0] + 1;
			m_WeaponSelectorIndicies[2] = m_WeaponSelectorIndicies[1] + 1;
			break;
		case 5:
			m_WeaponSelectorIndicies[0] = m_HandgunCount + m_SMGCount + m_AssaultCount + m_ShotgunCount + m_SpecialCount;
			m_WeaponSelectorIndicies[1] = m_WeaponSelectorIndicies[0] + 1;
			m_WeaponSelectorIndicies[2] = m_WeaponSelectorIndicies[1] + 1;
			break;
		case 6:
			m_WeaponSelectorIndicies[0] = m_HandgunCount + m_SMGCount + m_AssaultCount + m_ShotgunCount + m_SpecialCount + m_ItemCount;
			m_WeaponSelectorIndicies[1] = m_WeaponSelectorIndicies[0] + 1;
			m_WeaponSelectorIndicies[2] = m_WeaponSelectorIndicies[1] + 1;
			break;
		default:break;
		}


		for(int x = 0; x < 3; x++)
		{
			WeaponInfo wpn = SCR_WeaponStats.GetWeaponInfo((eWeapons)(m_WeaponSelectorIndicies[x]));
			float itemAmount = wpn.AmountToSell;
			if(itemAmount > 1.0f)
			{
				m_ItemAmounts[x].enabled = true;
				m_ItemAmounts[x].text = itemAmount.ToString();
			}
			else
				m_ItemAmounts[x].enabled = false;

			int itemCost = wpn.Cost;
			if(itemCost > 0)
			{
				m_ItemCosts[x].enabled = true;
				m_ItemCosts[x].text = itemCost.ToString() + "g";
			}
			else
				m_ItemCosts[x].enabled = false;
		}
	}

	/// <summary>
	/// Grants catalogue entry index without charging. It marks the entry owned, applies its effect,
	/// then writes gold, grenade slots and ammo bonuses to PlayerPrefs and saves owned flags and
	/// counts. BuyWeapon calls it after payment, and for in-app entries on platforms other than
	/// Android.
	/// </summary>
	public void WeaponWasPurchased(int index)
	{
		m_WeaponOwned[index] = true;

		// Entries 0 to 22 are weapons: the count goes up by one and each of the four ranges 0-5,
		// 6-12, 13-17 and 18-22 is checked. An achievement is set whenever every entry of its
		// range is owned, again on each later purchase.
		if(index <= 22)
		{
			m_WeaponCounts[index]++;

			bool gotAllOfType = true;
			for(int x = 0; x < m_HandgunCount; x++)
			{
				if(m_WeaponOwned[x] == false)
					gotAllOfType = false;
			}
			if(gotAllOfType)
				SCR_AchievementManager.Instance().SetAchievement(eAchievementNames.eAN_Unlock_Handgun);
			
			gotAllOfType = true;
			for(int x = m_HandgunCount; x < (m_HandgunCount + m_SMGCount); x++)
			{
				if(m_WeaponOwned[x] == false)
					gotAllOfType = false;
			}
			if(gotAllOfType)
				SCR_AchievementManager.Instance().SetAchievement(eAchievementNames.eAN_Unlock_SMG);

			gotAllOfType = true;
			for(int x = (m_HandgunCount + m_SMGCount); x < (m_HandgunCount + m_SMGCount + m_AssaultCount); x++)
			{
				if(m_WeaponOwned[x] == false)
					gotAllOfType = false;
			}
			if(gotAllOfType)
				SCR_AchievementManager.Instance().SetAchievement(eAchievementNames.eAN_Unlock_Assault);

			gotAllOfType = true;
			for(int x = (m_HandgunCount + m_SMGCount + m_AssaultCount); x < (m_HandgunCount + m_SMGCount + m_AssaultCount + m_ShotgunCount); x++)
			{
				if(m_WeaponOwned[x] == false)
					gotAllOfType = false;
			}
			if(gotAllOfType)
				SCR_AchievementManager.Instance().SetAchievement(eAchievementNames.eAN_Unlock_Shotgun);
		}
		else
		{
			WeaponInfo tempWPN = SCR_WeaponStats.GetWeaponInfo((eWeapons)index);
			// Grenades 23 to 26 add AmountToSell to their PlayerPrefs count, starting from 3 if
			// the key is unset, so an unset frag count plus a pack of 5 becomes 8. Ammo entries
			// add AmountToSell to one of four inventory bonus pools. Nothing in this branch runs
			// the achievement checks above.
			switch(index)
			{
				//Grenades and ammos
			case 23: PlayerPrefs.SetInt("grenadecount" + eGrenadeTypes.eGT_Frag.ToString(), PlayerPrefs.GetInt("grenadecount" + eGrenadeTypes.eGT_Frag.ToString(), 3)
				         + tempWPN.AmountToSell); break;
			case 24: PlayerPrefs.SetInt("grenadecount" + eGrenadeTypes.eGT_Potato.ToString(), PlayerPrefs.GetInt("grenadecount" + eGrenadeTypes.eGT_Potato.ToString(), 3)
				         + tempWPN.AmountToSell); break;
			case 25: PlayerPrefs.SetInt("grenadecount" + eGrenadeTypes.eGT_Flare.ToString(), PlayerPrefs.GetInt("grenadecount" + eGrenadeTypes.eGT_Flare.ToString(), 3)
				         + tempWPN.AmountToSell); break;
			case 26: PlayerPrefs.SetInt("grenadecount" + eGrenadeTypes.eGT_Food.ToString(), PlayerPrefs.GetInt("grenadecount" + eGrenadeTypes.eGT_Food.ToString(), 3)
				         + tempWPN.AmountToSell); break;
			case 27: m_Inventory.m_BaseAmmoBonus += tempWPN.AmountToSell; break;
			case 28: m_Inventory.m_BaseAmmoBonus += tempWPN.AmountToSell; break;
			case 29: m_Inventory.m_BaseAmmoBonus += tempWPN.AmountToSell; break;
			case 33: m_Inventory.m_APAmmoBonus += tempWPN.AmountToSell; break;
			case 34: m_Inventory.m_APAmmoBonus += tempWPN.AmountToSell; break;
			case 35: m_Inventory.m_APAmmoBonus += tempWPN.AmountToSell; break;
			case 30: m_Inventory.m_HPAmmoBonus += tempWPN.AmountToSell; break;
			case 31: m_Inventory.m_HPAmmoBonus += tempWPN.AmountToSell; break;
			case 32: m_Inventory.m_HPAmmoBonus += tempWPN.AmountToSell; break;
			case 36: m_Inventory.m_EXPAmmoBonus += tempWPN.AmountToSell; break;
			case 37: m_Inventory.m_EXPAmmoBonus += tempWPN.AmountToSell; break;
			case 38: m_Inventory.m_EXPAmmoBonus += tempWPN.AmountToSell; break;
				//Ammo Combos
			case 39: 
				// Bundles 39 to 41 add fixed amounts to every ammo pool and to some grenade counts
				// instead of using AmountToSell.
				m_Inventory.m_BaseAmmoBonus += 500;
				m_Inventory.m_HPAmmoBonus += 150;
				m_Inventory.m_APAmmoBonus += 50;
				m_Inventory.m_EXPAmmoBonus += 30;
				PlayerPrefs.SetInt("grenadecount" + eGrenadeTypes.eGT_Frag.ToString(), PlayerPrefs.GetInt("grenadecount" + eGrenadeTypes.eGT_Frag.ToString(), 3) + 3);
				PlayerPrefs.SetInt("grenadecount" + eGrenadeTypes.eGT_Flare.ToString(), PlayerPrefs.GetInt("grenadecount" + eGrenadeTypes.eGT_Flare.ToString(), 3) + 3);
				break;
			case 40:
				m_Inventory.m_BaseAmmoBonus += 1250;
				m_Inventory.m_HPAmmoBonus += 325;
				m_Inventory.m_APAmmoBonus += 75;
				m_Inventory.m_EXPAmmoBonus += 65;
				PlayerPrefs.SetInt("grenadecount" + eGrenadeTypes.eGT_Frag.ToString(), PlayerPrefs.GetInt("grenadecount" + eGrenadeTypes.eGT_Frag.ToString(), 3) + 6);
				PlayerPrefs.SetInt("grenadecount" + eGrenadeTypes.eGT_Potato.ToString(), PlayerPrefs.GetInt("grenadecount" + eGrenadeTypes.eGT_Potato.ToString(), 3) + 6);
				PlayerPrefs.SetInt("grenadecount" + eGrenadeTypes.eGT_Flare.ToString(), PlayerPrefs.GetInt("grenadecount" + eGrenadeTypes.eGT_Flare.ToString(), 3) + 12);
				break;
			case 41:
				m_Inventory.m_BaseAmmoBonus += 2500;
				m_Inventory.m_HPAmmoBonus += 750;
				m_Inventory.m_APAmmoBonus += 200;
				m_Inventory.m_EXPAmmoBonus += 150;
				PlayerPrefs.SetInt("grenadecount" + eGrenadeTypes.eGT_Frag.ToString(), PlayerPrefs.GetInt("grenadecount" + eGrenadeTypes.eGT_Frag.ToString(), 3) + 24);
				PlayerPrefs.SetInt("grenadecount" + eGrenadeTypes.eGT_Potato.ToString(), PlayerPrefs.GetInt("grenadecount" + eGrenadeTypes.eGT_Potato.ToString(), 3) + 24);
				PlayerPrefs.SetInt("grenadecount" + eGrenadeTypes.eGT_Flare.ToString(), PlayerPrefs.GetInt("grenadecount" + eGrenadeTypes.eGT_Flare.ToString(), 3) + 36);
				break;

				//Weapon Combos
				//SMG Kit
			case 42:
				// Kits set ownership and counts for their listed weapons directly, then lock their
				// own index so BuyWeapon refuses to sell the same kit again. Kit 43 covers indices
				// 0 to 5, 45 covers 6 to 12, 47 covers 13 to 17 and 49 covers 18 to 22.
				m_WeaponOwned[2] = true;
				m_WeaponOwned[4] = true;
				m_WeaponOwned[1] = true;
				m_WeaponCounts[2]++;
				m_WeaponCounts[4]++;
				m_WeaponCounts[1]++;
				m_WeaponLockArray[index] = true; break;
				//LMG Kit
			case 43:
				m_WeaponOwned[0] = true;
				m_WeaponOwned[1] = true;
				m_WeaponOwned[2] = true;
				m_WeaponOwned[3] = true;
				m_WeaponOwned[4] = true;
				m_WeaponOwned[5] = true;
				m_WeaponCounts[0]++;
				m_WeaponCounts[1]++;
				m_WeaponCounts[2]++;
				m_WeaponCounts[3]++;
				m_WeaponCounts[4]++;
				m_WeaponCounts[5]++;
				m_WeaponLockArray[index] = true;
				break;
				//Intelligent Killers
			case 44:
				m_WeaponOwned[10] = true;
				m_WeaponOwned[11] = true;
				m_WeaponOwned[7] = true;
				m_WeaponCounts[7]++;
				m_WeaponCounts[10]++;
				m_WeaponCounts[11]++;
				m_WeaponLockArray[index] = true;
				break;
				//Gigly's gift
			case 45:
				m_WeaponOwned[6] = true;
				m_WeaponOwned[7] = true;
				m_WeaponOwned[8] = true;
				m_WeaponOwned[9] = true;
				m_WeaponOwned[10] = true;
				m_WeaponOwned[11] = true;
				m_WeaponOwned[12] = true;
				m_WeaponCounts[6]++;
				m_WeaponCounts[7]++;
				m_WeaponCounts[8]++;
				m_WeaponCounts[9]++;
				m_WeaponCounts[10]++;
				m_WeaponCounts[11]++;
				m_WeaponCounts[12]++;
				m_WeaponLockArray[index] = true;
				break;
				//LMG kit
			case 46:
				m_WeaponOwned[16] = true;
				m_WeaponOwned[13] = true;
				m_WeaponCounts[16]++;
				m_WeaponCounts[13]++;
				m_WeaponLockArray[index] = true;
				break;
				//Assault Kit
			case 47:
				m_WeaponOwned[13] = true;
				m_WeaponOwned[14] = true;
				m_WeaponOwned[15] = true;
				m_WeaponOwned[16] = true;
				m_WeaponOwned[17] = true;
				m_WeaponCounts[13]++;
				m_WeaponCounts[14]++;
				m_WeaponCounts[15]++;
				m_WeaponCounts[16]++;
				m_WeaponCounts[17]++;
				m_WeaponLockArray[index] = true;
				break;
				//Sniper Kit
			case 48:
				m_WeaponOwned[18] = true;
				m_WeaponOwned[20] = true;
				m_WeaponCounts[18]++;
				m_WeaponCounts[20]++;
				m_WeaponLockArray[index] = true;
				break;
				//Best Sniper kit
			case 49:
				m_WeaponOwned[19] = true;
				m_WeaponOwned[20] = true;
				m_WeaponOwned[21] = true;
				m_WeaponOwned[22] = true;
				m_WeaponOwned[18] = true;
				m_WeaponCounts[19]++;
				m_WeaponCounts[20]++;
				m_WeaponCounts[21]++;
				m_WeaponCounts[22]++;
				m_WeaponCounts[18]++;
				m_WeaponLockArray[index] = true;
				break;
				//IAP's
			case 62: m_GoldCount += tempWPN.AmountToSell; break;
			// Gold entries 62 to 66 each add their AmountToSell to the balance, which is stored
			// after the switch.
			case 63: m_GoldCount += tempWPN.AmountToSell; break;
			case 64: m_GoldCount += tempWPN.AmountToSell; break;
			case 65: m_GoldCount += tempWPN.AmountToSell; break;
			case 66: m_GoldCount += tempWPN.AmountToSell; break;
			//Health Items
			case 50: m_WeaponLockArray[50] = true; m_WeaponLockArray[51] = false; PlayerPrefs.SetInt("maxHealth", 400); break;
			case 51: m_WeaponLockArray[51] = true; PlayerPrefs.SetInt("maxHealth", 500); break;
			//Speed Items
			case 55: m_WeaponLockArray[55] = true; PlayerPrefs.SetFloat("rofmod", 0.35f); break;
			case 54: m_WeaponLockArray[55] = false; m_WeaponLockArray[54] = true; PlayerPrefs.SetFloat("rofmod", 0.2f); break;
			//Accuracy Items
			case 57: m_WeaponLockArray[57] = true; PlayerPrefs.SetFloat("accmod", 0.5f); break;
			//Damage Items
			case 52: m_WeaponLockArray[53] = false; m_WeaponLockArray[52] = true; PlayerPrefs.SetFloat("DAMmod", 0.1f); break;
			case 53: m_WeaponLockArray[53] = true; PlayerPrefs.SetFloat("DAMmod", 0.25f); break;
			//Ultimate Powers
			case 56: m_WeaponCounts[56]++; PlayerPrefs.SetInt("slowmo", PlayerPrefs.GetInt("slowmo", 1) + 1); break;

			//Bonus Items
			case 58: m_WeaponLockArray[58] = true; PlayerPrefs.SetInt("ammoMod", 1); break;
			// Entries 58 to 60 are one-time purchases: each locks itself and sets its key.
			case 59: m_WeaponLockArray[59] = true; PlayerPrefs.SetInt("scoreMod", 1); break;
			case 60: m_WeaponLockArray[60] = true; PlayerPrefs.SetInt("ArmorMod", 400); break;
			// Revives stack: the PlayerPrefs counter, starting from 0, goes up by one, and
			// m_WeaponCounts[61] mirrors it so the slot count label matches.
			case 61: PlayerPrefs.SetInt("hasRevive", PlayerPrefs.GetInt("hasRevive", 0) + 1); 
					 m_WeaponCounts[61] = PlayerPrefs.GetInt("hasRevive", 0);					
					break;
			// An index without a case is still marked owned above but is otherwise only logged.
			default: Debug.Log("Have not made a condition for " + (eWeapons)index); break;
			}
		}
		// Gold is written on every call, which is how in-app gold reaches PlayerPrefs.
		m_GoldAmount.text = m_GoldCount.ToString();
		PlayerPrefs.SetInt("GoldAmount", m_GoldCount);
		// Grenade slots are reloaded from PlayerPrefs, defaulting to grenade types 0, 1 and 2, and
		// passed to SetGrenade for slots 1 to 3.
		m_Inventory.m_GrenadeSlot01 = (eGrenadeTypes)PlayerPrefs.GetInt("GrenadeSlot01", 0);
		m_Inventory.m_GrenadeSlot02 = (eGrenadeTypes)PlayerPrefs.GetInt("GrenadeSlot02", 0 + 1);
		m_Inventory.m_GrenadeSlot03 = (eGrenadeTypes)PlayerPrefs.GetInt("GrenadeSlot03", 0 + 2);
		m_Inventory.SetGrenade(1, m_Inventory.m_GrenadeSlot01);
		m_Inventory.SetGrenade(2, m_Inventory.m_GrenadeSlot02);
		m_Inventory.SetGrenade(3, m_Inventory.m_GrenadeSlot03);
		// The ammo bonus pools are persisted here, while the lock array is saved by BuyWeapon.
		PlayerPrefs.SetInt("baseammobonus", m_Inventory.m_BaseAmmoBonus);
		PlayerPrefs.SetInt("APammobonus", m_Inventory.m_APAmmoBonus);
		PlayerPrefs.SetInt("EXPammobonus", m_Inventory.m_EXPAmmoBonus);
		PlayerPrefs.SetInt("HPammobonus", m_Inventory.m_HPAmmoBonus);
		m_Inventory.SaveUnlockedWeapons();
		m_Inventory.SaveWeaponCounts();
		PlayerPrefs.Save();
	}
}
