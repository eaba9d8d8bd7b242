/*
 * Drives one weapon row of a store page. It collects its tap buttons and display children and lays
 * them out from the screen size. A tap picks a weapon, whose name, description, icon and four stat
 * bars are then shown. The chosen weapon is written into a slot on the parent
 * SCR_StorePageControl, which also reports the current page and current slot. Pistol rows always
 * use slot 0, while other rows can be emptied by tapping the equipped weapon again.
 */
using UnityEngine;


public class SCR_WeaponSelector : MonoBehaviour
{
	public eWeaponSelectorTypes m_WeaponType;
	SCR_TapButton[] buttons;
	GUITexture selectTexture, weaponTexture, displayDamage, displayAccuracy, displayBulletCap, displayRateOfFire;
	GUIText displayInfo, displayName;
	public bool m_Top;
	float halfHeight;

	float halfWidth;
	/// <summary>
	/// Full pixel width of a stat bar; a stat of 100 fills it.
	/// </summary>
	float weaponStatDefault;
	SCR_StorePageControl StoreController;
	/// <summary>
	/// Store slot this row's weapon occupies, or -1 when none.
	/// </summary>
	int occupyingSlot;
	bool equipped, buttonTouched;
	public float m_Page;
	bool[] locked;
	public string WeaponSlotName;
	string SelectedWeaponName;
	int selectedWeapon;

	// Use this for initialization
	void Start ()
	{
		Vector3 threeDeePosition = new Vector3(m_Page, 0.0f, 0.25f);
		occupyingSlot = -1;
		StoreController = transform.parent.GetComponent<SCR_StorePageControl>();
		equipped = false;
		selectedWeapon = -1;
		halfWidth = Screen.width * 0.5f;
		halfHeight = Screen.height * 0.5f;
		int buttonCount = 0;
		// Eight children are the named display objects matched below, so the array fits only when
		// every other child carries a SCR_TapButton.
		buttons = new SCR_TapButton[transform.GetChildCount() - 8];
		for(int i = 0; i < transform.GetChildCount() ; i++)
		{
			GameObject go = transform.GetChild(i).gameObject;
			SCR_TapButton button = go.GetComponent<SCR_TapButton>();

			if(button)
			{
				buttons[buttonCount] = button;
				buttonCount++;
			}
			else if(go.name == "SelectFill")
			{
				selectTexture = go.guiTexture;
			}
			else if(go.name == "WeaponImage")
			{
				weaponTexture = go.guiTexture;
			}
			else if(go.name == "WeaponName")
			{
				displayName = go.guiText;
			}
			else if(go.name == "WeaponInfoDisplay")
			{
				displayInfo = go.guiText;
			}
			else if(go.name == "DamageDisplay")
			{
				displayDamage = go.guiTexture;
			}
			else if(go.name == "AccuracyDisplay")
			{
				displayAccuracy = go.guiTexture;
			}
			else if(go.name == "BulletCapDisplay")
			{
				displayBulletCap = go.guiTexture;
			}
			else if(go.name == "ROFDisplay")
			{
				displayRateOfFire = go.guiTexture;
			}
		}


		// The row's bar spans 80% of the screen width, centred. A top row sits at half the screen
		// height, and a bottom row at 7.1% of it.
		Rect temp = new Rect(0, halfHeight, guiTexture.pixelInset.width, guiTexture.pixelInset.height);

		float moveYDir = 1.0f;
		if(!m_Top)
		{
			moveYDir = -1.0f;
			temp.y = Screen.height * 0.071f;
		}

		temp.height = Screen.height * 0.065f;
		temp.width = Screen.width * 0.8f;
		temp.x = halfWidth - temp.width * 0.5f;
		guiTexture.pixelInset = temp;

		// The highlight is one fifth of the bar and marks one button slot. On a 1000-pixel-wide
		// screen the bar is 800 wide at x 100, so each slot is 160 wide.
		temp.width = guiTexture.pixelInset.width * 0.2f;
		temp.height = guiTexture.pixelInset.height;
		temp.x = guiTexture.pixelInset.x;
		temp.y = guiTexture.pixelInset.y;
		selectTexture.pixelInset = temp;

		temp.height = Screen.height * 0.13f;
		temp.width = Screen.width * 0.13f;
		temp.x = guiTexture.pixelInset.x;
		temp.y = guiTexture.pixelInset.y + guiTexture.pixelInset.height + temp.height * 0.5f;
		weaponTexture.pixelInset = temp;

		temp.y = weaponTexture.pixelInset.y + weaponTexture.pixelInset.height;
		displayName.pixelOffset = new Vector2(temp.x, temp.y);

		temp.x = halfWidth;
		temp.y = halfHeight + moveYDir * halfHeight * 0.5f;
		displayInfo.pixelOffset = new Vector2(temp.x, temp.y);

		temp.width = Screen.width * 0.2f;
		temp.height = Screen.height * 0.05f;
		temp.x = Screen.width * 0.75f - temp.width * 0.5f;
		temp.y = Screen.height;
		if(!m_Top)
		{
			temp.y = halfHeight;
		}
		// The four stat bars are stacked downward one bar height apart, starting four bar heights
		// below the row's top edge (the screen top or the middle).
		temp.y -= temp.height * 4.0f;

		displayDamage.pixelInset = temp;
		weaponStatDefault = (int)temp.width;
		temp.y -= temp.height;

		displayAccuracy.pixelInset = temp;
		temp.y -= temp.height;

		displayBulletCap.pixelInset = temp;
		temp.y -= temp.height;

		displayRateOfFire.pixelInset = temp;

		locked = new bool[buttons.Length];

		for(int i = 0; i < buttons.Length ; i++)
		{
			temp.width = Screen.width * 0.08f;
			temp.height = guiTexture.pixelInset.height * 0.7f;
			// Button i sits a fifth of a slot into slot i; with the numbers above, x = 100 + 32 +
			// i * 160.
			temp.x = guiTexture.pixelInset.x + selectTexture.pixelInset.width * 0.2f;
			temp.x += i * selectTexture.pixelInset.width;
			temp.y = guiTexture.pixelInset.y + Screen.height * 0.01f;
			buttons[i].SetDefaultRect(temp);
			// The first seven characters of a button's object name are skipped to get the weapon
			// key used for lookup and locking.
			if(buttons[i].gameObject.name.Substring(7) == "ColtPython")
			{
				locked[i] = true;
			}
		}

		if(m_WeaponType != eWeaponSelectorTypes.eWST_Pistols)
		{
			displayInfo.text = string.Empty;
			displayName.text = string.Empty;
			selectTexture.enabled = false;
			weaponTexture.enabled = false;
			displayDamage.enabled = false;
			displayAccuracy.enabled = false;
			displayRateOfFire.enabled = false;
			displayBulletCap.enabled = false;
		}
		else
		{
			// Pistol rows start with the beretta in slot 0; other rows start empty with their
			// display hidden.
			WeaponInfo info = SCR_WeaponStats.GetWeaponInfo("beretta");
			SelectWeapon(info, 0);
		}

		// The x position carries the page value, the same value Update compares with the
		// controller's current page.
		transform.position = threeDeePosition;
	}

	// Update is called once per frame
	void Update ()
	{
		if(StoreController.GetCurrentPage() == m_Page)
		{
			for(int i = 0; i < buttons.Length ; i++)
			{
				if(buttons[i].IsFingerDown())
				{
					// Because of the break, only the first button whose touch just began is
					// handled in a frame.
					if(buttons[i].GetTouch().phase == TouchPhase.Began)
					{
						WeaponInfo info = SCR_WeaponStats.GetWeaponInfo(buttons[i].gameObject.name.Substring(7));

						// A new or different weapon is selected unless it is locked. Tapping the
						// equipped weapon on a non-pistol row empties its store slot and hides the
						// display.
						if(!equipped || selectedWeapon != i)
						{
							if(!locked[i])
							{
								SelectWeapon(info, i);
							}
						}
						else if(m_WeaponType != eWeaponSelectorTypes.eWST_Pistols)
						{
							displayInfo.text = string.Empty;
							displayName.text = string.Empty;
							selectTexture.enabled = false;
							weaponTexture.enabled = false;
							displayDamage.enabled = false;
							displayAccuracy.enabled = false;
							displayRateOfFire.enabled = false;
							displayBulletCap.enabled = false;
							StoreController.SetWeaponSlot(occupyingSlot, eWeapons.eW_None);
							equipped = false;
							selectedWeapon = -1;
							occupyingSlot = -1;
						}
						break;
					}
				}
			}

			// Both number keys act on button 1, following the same rule as a tap.
			if(Input.GetKeyDown(KeyCode.Alpha1) || Input.GetKeyDown(KeyCode.Alpha2))
			{
				int i =  1;

				WeaponInfo info = SCR_WeaponStats.GetWeaponInfo(buttons[i].gameObject.name.Substring(7));
				
				if(!equipped || selectedWeapon != i)
				{
					if(!locked[i])
					{
						SelectWeapon(info, i);
					}
				}
				else if(m_WeaponType != eWeaponSelectorTypes.eWST_Pistols)
				{
					displayInfo.text = string.Empty;
					displayName.text = string.Empty;
					selectTexture.enabled = false;
					weaponTexture.enabled = false;
					displayDamage.enabled = false;
					displayAccuracy.enabled = false;
					displayRateOfFire.enabled = false;
					displayBulletCap.enabled = false;
					StoreController.SetWeaponSlot(occupyingSlot, eWeapons.eW_None);
					equipped = false;
					selectedWeapon = -1;
					occupyingSlot = -1;
				}
			}
		}

		for(int i = 0; i < buttons.Length ; i++)
		{
			// A button pushed past the right edge of the screen is put back at its default rect,
			// using the same formula as Start.
			if(buttons[i].guiTexture.pixelInset.x > Screen.width)
			{
				Rect temp = new Rect(0, 0, 0, 0);
				temp.width = Screen.width * 0.08f;
				temp.height = guiTexture.pixelInset.height * 0.7f;
				temp.x = guiTexture.pixelInset.x + selectTexture.pixelInset.width * 0.2f;
				temp.x += i * selectTexture.pixelInset.width;
				temp.y = guiTexture.pixelInset.y + Screen.height * 0.01f;
				buttons[i].SetDefaultRect(temp);
			}
		}
	}

	public int GetSelectedWeapon()
	{
		return selectedWeapon;
	}

	void SelectWeapon(WeaponInfo info, int i)
	{
		selectTexture.enabled = true;
		weaponTexture.enabled = true;
		displayDamage.enabled = true;
		displayAccuracy.enabled = true;
		displayRateOfFire.enabled = true;
		displayBulletCap.enabled = true;

		// The highlight moves to slot i: x = bar x + i * highlight width.
		Rect temp = selectTexture.pixelInset;
		temp.x = guiTexture.pixelInset.x + i * temp.width;
		selectTexture.pixelInset = temp;
		selectedWeapon = i;

		weaponTexture.texture = buttons[i].guiTexture.texture;
		displayName.text = info.Name;
		displayInfo.text = info.WpnInfo;

		temp = displayDamage.pixelInset;
		// Stats are read as percentages of the full bar, so a Damage of 50 on a 200-pixel bar
		// gives 100 pixels.
		temp.width = (info.Damage / 100.0f) * weaponStatDefault;
		displayDamage.pixelInset = temp;

		temp = displayAccuracy.pixelInset;
		temp.width = (info.Accuracy / 100.0f) * weaponStatDefault;
		displayAccuracy.pixelInset = temp;

		temp = displayBulletCap.pixelInset;
		temp.width = (info.BulletCap / 100.0f) * weaponStatDefault;
		displayBulletCap.pixelInset = temp;

		temp = displayRateOfFire.pixelInset;
		temp.width = (info.RateOfFire / 100.0f) * weaponStatDefault;
		displayRateOfFire.pixelInset = temp;

		if(m_WeaponType == eWeaponSelectorTypes.eWST_Pistols)
		{
			StoreController.SetWeaponSlot(0, info.WeaponEnum);
			equipped = true;
			occupyingSlot = 0;
		}
		else
		{
			// A non-pistol row keeps the slot it already holds. With none, it asks the controller
			// for the current slot, and a negative answer leaves the weapon shown but not
			// equipped.
			int tempSlot = occupyingSlot;
			if(occupyingSlot == -1)
			{
				tempSlot = StoreController.GetCurrentSlot();

			}

			if(tempSlot >= 0)
			{
				StoreController.SetWeaponSlot(tempSlot, info.WeaponEnum);
				occupyingSlot = tempSlot;
				equipped = true;
			}
		}
	}
}
