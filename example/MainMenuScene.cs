// Scene 0, MainMenu: the Menu04 controller with its pages in eMenuPages order. Each page's m_Buttons
// follow the indices its SetupPage lays out; page objects are named as the scripts look them up.
// Buttons that switch pages: the main page's slots (below), each page's Back (button 0), and the
// bottom corner arrows that step through the info pages (c_InfoPages, right = next, left = previous).
using System;
using UnityEngine;
using static Example.Build;

namespace Example
{
	public static class MainMenuScene
	{
		static readonly Color c_Normal = new Color(0.5f, 0.5f, 0.5f, 0.5f);
		static readonly Color c_Faded = new Color(0.5f, 0.5f, 0.5f, 0.15f);
		static readonly Color c_Yellow = new Color(1f, 0.85f, 0.1f, 1f);
		/// Where the Collectibles and Extras displays show their picture (no script places them).
		static readonly Rect c_DisplayRect = new Rect(192f, 144f, 640f, 480f);

		/// The main page's slots as SetupPage names them, and the page each opens: slots named after a
		/// page open it, the others open the pages that no slot names.
		static readonly string[] c_MainSlots = { "Play", "Download", "Difficulty", "Options", "Credits", "Levels", "Store", "Exit", "PlayCutscene", "GameCenter" };
		static readonly eMenuPages[] c_MainTargets = { eMenuPages.eMP_LevelSelect, eMenuPages.eMP_Rewards, eMenuPages.eMP_Challanges,
			eMenuPages.eMP_Options, eMenuPages.eMP_Credits, eMenuPages.eMP_Stats, eMenuPages.eMP_Store, eMenuPages.eMP_Help,
			eMenuPages.eMP_Extras, eMenuPages.eMP_Social };

		/// The pages with corner arrows (buttons 1 and 2), in a ring.
		static readonly eMenuPages[] c_InfoPages = { eMenuPages.eMP_Rewards, eMenuPages.eMP_Challanges, eMenuPages.eMP_Achievements,
			eMenuPages.eMP_Achievements02, eMenuPages.eMP_Collectibles, eMenuPages.eMP_Extras };

		public static void Build()
		{
			SCR_Menu04_Controller menu = Go("MENU_Controller").AddComponent<SCR_Menu04_Controller>();
			menu.m_MenuMusic = Clip("MUS_Menu", 60f);
			menu.m_ButtonPressed = Clip("SFX_ButtonPressed", 0.2f);
			menu.m_ButtonReleased = Clip("SFX_ButtonReleased", 0.2f);
			// The two overlays are pages too, so that the controller tests their buttons while they show:
			// GUI_GiftIt (child of the store page) is the GiftIt page, GUI_Register (child of the social
			// page) follows the eMenuPages pages.
			SCR_Menu04_Page giftIt, register;
			menu.m_Pages = new SCR_Menu04_Page[] { MainPage(), LevelSelect(), Store(out giftIt), Inventory(), Rewards(), Social(out register),
				Stats(), Options(), Challenges(), Achievements(1), Achievements(2), Help(), Credits(), Collectibles(), Extras(), giftIt, register };
		}

		static T Page<T>(string name) where T : SCR_Menu04_Page { return Gui<T>("MenuPage_" + name); }

		static T Button<T>(Component parent, string name) where T : SCR_Menu04_Button { return Gui<T>(name, parent.transform); }

		static SCR_Menu04_Button ToPage(Component parent, string name, eMenuPages page)
		{
			SCR_Menu04_Button_SwitchPage b = Button<SCR_Menu04_Button_SwitchPage>(parent, name);
			b.m_PageToSwitchTo = page;
			return b;
		}

		static SCR_Menu04_Button Back(Component page) { return ToPage(page, "Button_Back", eMenuPages.eMP_Main); }

		/// Back, then the corner arrows: 1 to the next info page, 2 to the previous one.
		static SCR_Menu04_Button[] BackAndCorners(Component page, eMenuPages self, int count)
		{
			int i = Array.IndexOf(c_InfoPages, self), n = c_InfoPages.Length;
			SCR_Menu04_Button[] b = new SCR_Menu04_Button[count];
			b[0] = Back(page);
			b[1] = ToPage(page, "Button_Next", c_InfoPages[(i + 1) % n]);
			b[2] = ToPage(page, "Button_Previous", c_InfoPages[(i + n - 1) % n]);
			return b;
		}

		static SCR_Menu04_Page MainPage()
		{
			SCR_Menu04_Page_Main page = Page<SCR_Menu04_Page_Main>("Main");
			page.m_Buttons = new SCR_Menu04_Button[c_MainSlots.Length];
			for (int i = 0; i < c_MainSlots.Length; i++)
				page.m_Buttons[i] = ToPage(page, "Button_" + c_MainSlots[i], c_MainTargets[i]);
			return page;
		}

		/// 0 back, 1-2 zone arrows, 3-14 levels 1-12 (four a zone, each with its lock as child 0),
		/// 15-18 the preview's start, back, Facebook and Twitter (children of the preview), 19 the store ad.
		static SCR_Menu04_Page LevelSelect()
		{
			SCR_Menu04_Page_LevelSelect page = Page<SCR_Menu04_Page_LevelSelect>("LevelSelect");
			Transform t = page.transform;
			page.m_Descriptions = page.gameObject.AddComponent<SCR_LevelDescriptions>();
			page.m_Backgrounds = Texs("LevelSelect_Zone", 3);
			page.m_LPTextures = Texs("LevelPreview_Level", 12);
			page.m_Fonts = Fonts("Font_Preview");
			page.m_AdFonts = Fonts("Font_StoreAd");
			page.m_NormalColour = c_Normal;
			page.m_FadedColour = c_Faded;
			page.m_adList = new string[] { "Running low on ammo?", "New guns are in stock!", "Stock up on grenades!" };
			// The store ad (19 on it) shows with the preview text: its button is live only while an ad can slide in.
			page.m_PreviewText = Text("PreviewText", t);
			page.m_StoreAd = Picture("StoreAd", page.m_PreviewText.transform);
			page.m_StoreAdText = Text("StoreAdText", page.m_PreviewText.transform);
			page.m_LevelPreview = Picture("LevelPreview", t);
			page.m_Zones = new GameObject[3];
			for (int z = 0; z < 3; z++)
				page.m_Zones[z] = Go("Zone" + (z + 1), t);
			page.m_Level12 = Picture("Level12", page.m_Zones[2].transform);
			page.m_TopSecret = Picture("TopSecret", page.m_Zones[2].transform);

			SCR_Menu04_Button[] b = new SCR_Menu04_Button[20];
			b[0] = Back(page);
			SCR_Menu04_Button_SwitchZone right = Button<SCR_Menu04_Button_SwitchZone>(page, "Button_ZoneRight");
			right.m_Increase = true;
			b[1] = right;
			b[2] = Button<SCR_Menu04_Button_SwitchZone>(page, "Button_ZoneLeft");
			for (int level = 1; level <= 12; level++)
			{
				SCR_Menu04_Button_LevelSelect l = Button<SCR_Menu04_Button_LevelSelect>(page.m_Zones[(level - 1) / 4].transform, "Button_Level" + level);
				l.m_LevelNumber = level;
				l.m_OtherArt = page.m_Level12;
				Picture("Lock", l.transform);
				b[level + 2] = l;
			}
			b[15] = Button<SCR_Menu04_Button_LPPlay>(page.m_LevelPreview, "Button_Start");
			SCR_Menu04_Button_LPBack back = Button<SCR_Menu04_Button_LPBack>(page.m_LevelPreview, "Button_PreviewBack");
			back.m_Page = page;
			b[16] = back;
			b[17] = Button<SCR_Menu04_Button_FBPost>(page.m_LevelPreview, "Button_Facebook");
			b[18] = Button<SCR_Menu04_Button>(page.m_LevelPreview, "Button_Twitter");
			SCR_Menu04_Button_LPSwitchPage ad = Button<SCR_Menu04_Button_LPSwitchPage>(page.m_StoreAd, "Button_StoreAd");
			ad.m_Page = page;
			ad.m_PageToSwitchTo = eMenuPages.eMP_Store;
			b[19] = ad;
			page.m_Buttons = b;
			return page;
		}

		/// 0 back, 1-3 selectors, 4-5 arrows (left, right), 6 buy, 7-13 type tabs (eWeaponSelectorTypes),
		/// 14 gift (opens the GUI_GiftIt child, which is the GiftIt page), 15 to the inventory, 16 gift info.
		static SCR_Menu04_Page Store(out SCR_Menu04_Page giftIt)
		{
			SCR_Menu04_Page_Store page = Page<SCR_Menu04_Page_Store>("Store");
			Transform t = page.transform;
			page.m_GoldAmount = Text("GoldAmount", t);
			page.m_WeaponName = Text("WeaponName", t);
			page.m_WeaponDescription = Text("WeaponDescription", t);
			page.m_WeaponSelectors = Pictures("WeaponSelector", 3, t);
			page.m_LockTextures = Pictures("Lock", 3, t);
			page.m_ItemAmounts = Texts("ItemAmount", 3, t);
			page.m_ItemCosts = Texts("ItemCost", 3, t);
			page.m_OwnedTexts = Texts("Owned", 3, t);
			foreach (GUIText owned in page.m_OwnedTexts)
				owned.text = "Owned";
			page.m_WeaponCountTexts = Texts("WeaponCount", 3, t);
			page.m_WeaponTextures = Texs("Weapon", (int)eWeapons.eW_Max);
			page.m_WeaponTextures_Owned = Texs("WeaponOwned", (int)eWeapons.eW_Max);
			page.m_Bar = Gui<SCR_Menu04_WPNBar>("WeaponTypeBar", t);
			page.m_Bar.m_Textures = Texs("WeaponTypeBar", (int)eWeaponSelectorTypes.eWST_Max);
			page.m_WPN_Damage_Display = Picture("Stat_Damage", t);
			page.m_WPN_Accuracy_Display = Picture("Stat_Accuracy", t);
			page.m_WPN_ClipCap_Display = Picture("Stat_ClipCap", t);
			page.m_WPN_ROF_Display = Picture("Stat_ROF", t);
			page.m_WPN_Value_Display = Picture("Stat_Value", t);
			page.m_Fonts = Fonts("Font_Store");
			page.m_InfoFonts = Fonts("Font_StoreInfo");
			page.m_StoreController = page.gameObject.AddComponent<SCR_StoreController>();
			page.YellowColor = c_Yellow;

			SCR_Menu04_Button[] b = new SCR_Menu04_Button[17];
			b[0] = Back(page);
			for (int i = 0; i < 3; i++)
			{
				SCR_Menu04_Button_Store_Selector s = Button<SCR_Menu04_Button_Store_Selector>(page, "Button_Selector" + i);
				s.SelectorIndex = i;
				b[1 + i] = s;
			}
			b[4] = Button<SCR_Menu04_Button_StoreArrow>(page, "Button_Left");
			SCR_Menu04_Button_StoreArrow right = Button<SCR_Menu04_Button_StoreArrow>(page, "Button_Right");
			right.m_Increase = true;
			b[5] = right;
			b[6] = Button<SCR_Menu04_Button_Buy>(page, "Button_Buy");
			for (int i = 0; i < 7; i++)
			{
				SCR_Menu04_Button_Store_Type type = Button<SCR_Menu04_Button_Store_Type>(page, "Button_Type_" + ((eWeaponSelectorTypes)i).ToString().Substring(5));
				type.m_WeaponType = (eWeaponSelectorTypes)i;
				b[7 + i] = type;
			}
			b[14] = Button<SCR_Menu04_Button_Gift>(page, "Button_Gift");
			b[15] = ToPage(page, "Button_Inventory", eMenuPages.eMP_Inventory);
			b[16] = Button<SCR_Menu04_Button_Store_Gift_Info>(page, "Button_GiftInfo");
			page.m_Buttons = b;
			giftIt = GiftIt(t);
			return page;
		}

		/// The gift panel: children found by name in SCR_Menu04_GiftItMenu.Start, which lays out its
		/// buttons: confirm, cancel, generate, receive, rewards A-C.
		static SCR_Menu04_Page GiftIt(Transform store)
		{
			GameObject go = Gui("GUI_GiftIt", store);
			Transform t = go.transform;
			go.AddComponent<GUIText>().font = Font("Font_GiftItMessage");
			SCR_Menu04_Page_GiftIt page = go.AddComponent<SCR_Menu04_Page_GiftIt>();
			SCR_Menu04_GiftItMenu menu = go.AddComponent<SCR_Menu04_GiftItMenu>();
			Picture("Fade", t);
			Picture("GiftItMenu", t);
			menu.genText = Text("GenTextHolder", t);
			menu.menuTextures = Texs("GiftItMenu", 3);
			menu.rewardSelector = Tex("RewardSelector");
			menu.textStyle = new GUIStyle();
			menu.m_Fonts = Fonts("Font_GiftIt");
			SCR_Menu04_Button[] b = new SCR_Menu04_Button[7];
			b[0] = Button<SCR_Menu04_Button_Gift_Confirm>(go.transform, "HL_Confirm");
			b[1] = Button<SCR_Menu04_Button_Gift_Cancel>(go.transform, "HL_Cancel");
			b[2] = Button<SCR_Menu04_Button_Gift_Generate>(go.transform, "HL_Generate");
			b[3] = Button<SCR_Menu04_Button_Gift_Receive>(go.transform, "HL_Receive");
			for (int i = 0; i < 3; i++)
			{
				SCR_Menu04_Button_Gift_RewardSelect r = Button<SCR_Menu04_Button_Gift_RewardSelect>(go.transform, "Button_Reward_" + (char)('A' + i));
				r.selection = i;
				b[4 + i] = r;
			}
			page.m_Buttons = b;
			// Highlights: shown while pressed (a selected reward stays shown).
			foreach (SCR_Menu04_Button button in b)
				button.guiTexture.enabled = false;
			return page;
		}

		/// 0 back, 1-6 selectors (top row 1, bottom row 2), 7-8 back arrows (rows 1, 2), 9-10 forward
		/// arrows (rows 1, 2), 11-13 grenade slots 1-3, 14 confirm (to the main page).
		static SCR_Menu04_Page Inventory()
		{
			SCR_Menu04_Page_Inventory page = Page<SCR_Menu04_Page_Inventory>("Inventory");
			Transform t = page.transform;
			page.m_WeaponSelectors_TopRow = Pictures("WeaponTop", 3, t);
			page.m_WeaponSelectors_BottomRow = Pictures("WeaponBottom", 3, t);
			page.m_WeaponTextures = Texs("Weapon", (int)eWeapons.eWS_Frag);
			page.m_GrenadeSlotTextures = Pictures("GrenadeSlot", 3, t);
			page.m_GrenadeTextures = Texs("Grenade", (int)eGrenadeTypes.eGT_Max);
			// The slots cycle through all four grenade types that the store sells.
			page.m_MaxGrenadeTypes = (int)eGrenadeTypes.eGT_Max;
			page.m_AmmoCounts = Texts("AmmoCount", 4, t);
			page.m_LockedTexture = Tex("Locked");
			page.m_LockTextures = Pictures("Lock", 6, t);
			page.m_EquippedPrimary = Text("EquippedPrimary", t);
			page.m_EquippedSecondary = Text("EquippedSecondary", t);
			page.m_SelectedColor = c_Yellow;
			page.m_OtherSelectedColor = c_Normal;
			page.m_OwnedText_Top = Texts("OwnedTop", 3, t);
			page.m_OwnedText_Bottom = Texts("OwnedBottom", 3, t);
			page.m_GrenadeCountDisplays = Texts("GrenadeCount", 3, t);
			page.YellowColor = c_Yellow;
			page.m_WeaponCount_Top = Texts("WeaponCountTop", 3, t);
			page.m_WeaponCount_Bottom = Texts("WeaponCountBottom", 3, t);
			page.m_Fonts = Fonts("Font_Inventory");
			page.m_AmmoFonts = Fonts("Font_Ammo");

			SCR_Menu04_Button[] b = new SCR_Menu04_Button[15];
			b[0] = Back(page);
			for (int i = 0; i < 6; i++)
			{
				SCR_Menu04_Button_Inventory_Selector s = Button<SCR_Menu04_Button_Inventory_Selector>(page, "Button_Selector" + i);
				s.SelectorIndex = i % 3;
				s.Row = 1 + i / 3;
				b[1 + i] = s;
			}
			for (int i = 0; i < 4; i++)
			{
				SCR_Menu04_Button_InventoryArrow a = Button<SCR_Menu04_Button_InventoryArrow>(page, "Button_Arrow" + i);
				a.m_Increase = i >= 2;
				a.m_Row = 1 + i % 2;
				b[7 + i] = a;
			}
			for (int i = 0; i < 3; i++)
			{
				SCR_Menu04_Button_Inventory_GrenadeSelectore g = Button<SCR_Menu04_Button_Inventory_GrenadeSelectore>(page, "Button_Grenade" + (i + 1));
				g.m_SlotNumber = i + 1;
				b[11 + i] = g;
			}
			b[14] = ToPage(page, "Button_Confirm", eMenuPages.eMP_Main);
			page.m_Buttons = b;
			return page;
		}

		/// 0 back, 1-2 corners, 3-5 coupons, 6 the enlarged coupon, 7-8 arrows (right, left),
		/// 9 prompt cancel, 10 prompt confirm.
		static SCR_Menu04_Page Rewards()
		{
			SCR_Menu04_Page_Rewards page = Page<SCR_Menu04_Page_Rewards>("Rewards");
			Transform t = page.transform;
			page.m_CouponTextures = new Texture[0];
			page.m_LeftArrow = Picture("LeftArrow", t);
			page.m_RightArrow = Picture("RightArrow", t);
			page.m_Prompt = Picture("Prompt", t);
			page.m_Prompt.enabled = false;

			SCR_Menu04_Button[] b = BackAndCorners(page, eMenuPages.eMP_Rewards, 11);
			for (int i = 0; i < 3; i++)
			{
				SCR_Menu04_Button_Coupon c = Button<SCR_Menu04_Button_Coupon>(page, "Button_Coupon" + i);
				c.page = page;
				b[3 + i] = c;
			}
			b[6] = Button<SCR_Menu04_Button_Coupon_Display>(page, "Button_CouponDisplay");
			// The coupons and the enlarged coupon show their textures all the time, not only while pressed.
			for (int i = 3; i <= 6; i++)
				b[i].m_Debug = true;
			SCR_Menu04_Button_Coupon_Arrow right = Button<SCR_Menu04_Button_Coupon_Arrow>(page, "Button_Right");
			right.m_Increase = true;
			b[7] = right;
			b[8] = Button<SCR_Menu04_Button_Coupon_Arrow>(page, "Button_Left");
			// The prompt's buttons stand outside the page, off: opening the page leaves them off until ShowPrompt.
			SCR_Menu04_Button_Prompt_Cancel no = Gui<SCR_Menu04_Button_Prompt_Cancel>("Button_PromptNo");
			no.page = page;
			no.active = false;
			b[9] = no;
			SCR_Menu04_Button_Prompt_Confirm yes = Gui<SCR_Menu04_Button_Prompt_Confirm>("Button_PromptYes");
			yes.page = page;
			yes.active = false;
			b[10] = yes;
			page.m_Buttons = b;
			return page;
		}

		/// 0 back, 1 Facebook post, 2 register (opens the GUI_Register child), 3 e-mail invite.
		static SCR_Menu04_Page Social(out SCR_Menu04_Page register)
		{
			SCR_Menu04_Page_Social page = Page<SCR_Menu04_Page_Social>("Social");
			page.m_Buttons = new SCR_Menu04_Button[] { Back(page), Button<SCR_Menu04_Button_FBPost>(page, "Button_Facebook"),
				Button<SCR_Menu04_Button_Register>(page, "Button_Register"), Button<SCR_Menu04_Button_SendEmail>(page, "Button_Email") };
			register = Register(page.transform);
			return page;
		}

		/// The registration form: children found by name in SCR_Menu04_Page_Reg.Start, which lays out
		/// its confirm and cancel buttons.
		static SCR_Menu04_Page Register(Transform social)
		{
			SCR_Menu04_Page_Reg reg = Gui<SCR_Menu04_Page_Reg>("GUI_Register", social);
			Transform t = reg.transform;
			Picture("Fade", t);
			Picture("RegMenu", t);
			reg.mMenuTextures = Texs("RegMenu", 3);
			reg.tPermission = Tex("RegPermission");
			reg.tGender = Tex("RegGender");
			reg.tToggle = new GUIStyle();
			reg.tToggleContent = new GUIContent();
			reg.textboxStyle = new GUIStyle();
			reg.m_Fonts = Fonts("Font_Register");
			SCR_Menu04_Button_RegConfirm confirm = Button<SCR_Menu04_Button_RegConfirm>(reg, "HL_Confirm");
			confirm.scrRegController = reg;
			confirm.buttonTextures = Texs("RegConfirm", 2);
			reg.m_Buttons = new SCR_Menu04_Button[] { confirm, Button<SCR_Menu04_Button_RegCancel>(reg, "HL_Cancel") };
			foreach (SCR_Menu04_Button button in reg.m_Buttons)
				button.guiTexture.enabled = false;
			return reg;
		}

		/// 0 back; five stat texts.
		static SCR_Menu04_Page Stats()
		{
			SCR_Menu04_Page_Stats page = Page<SCR_Menu04_Page_Stats>("Stats");
			page.m_StatDisplays = Texts("Stat", 5, page.transform);
			page.m_Fonts = Fonts("Font_Stats");
			page.m_Buttons = new SCR_Menu04_Button[] { Back(page) };
			return page;
		}

		/// 0 back, 1 sound toggle, 2 invert toggle, 3-5 difficulty 0-2, 6 sensitivity slider (its knob is
		/// child 0), 7 back at the bottom.
		static SCR_Menu04_Page Options()
		{
			SCR_Menu04_Page_Options page = Page<SCR_Menu04_Page_Options>("Options");
			page.m_DiffOverlay = Picture("DifficultyOverlay", page.transform);
			page.m_DiffOverlayTexs = Texs("Difficulty", 4);
			SCR_Menu04_Button[] b = new SCR_Menu04_Button[8];
			b[0] = Back(page);
			SCR_Menu04_Button_SoundToggle sound = Button<SCR_Menu04_Button_SoundToggle>(page, "Button_Sound");
			sound.m_Overlay = Texs("Sound", 2);
			b[1] = sound;
			SCR_Menu04_Button_InvertToggle invert = Button<SCR_Menu04_Button_InvertToggle>(page, "Button_Invert");
			invert.m_Overlay = Texs("Invert", 2);
			b[2] = invert;
			// The toggles' on/off pictures show all the time, not only while pressed.
			sound.m_Debug = invert.m_Debug = true;
			for (int i = 0; i < 3; i++)
			{
				SCR_Menu04_Button_Difficulty d = Button<SCR_Menu04_Button_Difficulty>(page, "Button_Difficulty" + i);
				d.m_Diff = i;
				b[3 + i] = d;
			}
			// The bar spans 0.4218-0.8652 of the width; the knob's centre moves between its ends.
			SCR_Menu04_Button_Slider slider = Button<SCR_Menu04_Button_Slider>(page, "Button_Sensitivity");
			slider.m_Min = 0.447f;
			slider.m_Max = 0.841f;
			Picture("Knob", slider.transform);
			b[6] = slider;
			b[7] = ToPage(page, "Button_Done", eMenuPages.eMP_Main);
			page.m_Buttons = b;
			return page;
		}

		/// 0 back, 1-2 corners; four daily and four weekly rows.
		static SCR_Menu04_Page Challenges()
		{
			SCR_Menu04_Page_Challenges page = Page<SCR_Menu04_Page_Challenges>("Challenges");
			Transform t = page.transform;
			page.m_Daily = Texts("Daily", 4, t);
			page.m_Weekly = Texts("Weekly", 4, t);
			page.m_DailyProgressBar = Pictures("DailyBar", 4, t);
			page.m_WeeklyProgressBar = Pictures("WeeklyBar", 4, t);
			page.m_DailyProgressBar_Bar = Pictures("DailyFill", 4, t);
			page.m_WeeklyProgressBar_Bar = Pictures("WeeklyFill", 4, t);
			page.m_Fonts = Fonts("Font_Challenges");
			page.m_Right = Picture("RightArrow", t);
			page.m_Left = Picture("LeftArrow", t);
			page.m_Buttons = BackAndCorners(page, eMenuPages.eMP_Challanges, 3);
			return page;
		}

		/// 0 back, 1-2 corners; 24 achievement holders (page 2 shows achievements 24-47).
		static SCR_Menu04_Page Achievements(int number)
		{
			SCR_Menu04_Page_Achievements page = Page<SCR_Menu04_Page_Achievements>(number == 2 ? "Achievements02" : "Achievements");
			page.m_PageNumber = number;
			page.m_AchievementHolders = Pictures("Holder", 24, page.transform);
			page.m_AchievementTextures = Texs("Achievement" + number + "_", 24);
			page.m_LockedTex = Tex("AchievementLocked");
			page.m_Buttons = BackAndCorners(page, number == 2 ? eMenuPages.eMP_Achievements02 : eMenuPages.eMP_Achievements, 3);
			return page;
		}

		/// 0 back (bottom right).
		static SCR_Menu04_Page Help()
		{
			SCR_Menu04_Page_Help page = Page<SCR_Menu04_Page_Help>("Help");
			page.m_Buttons = new SCR_Menu04_Button[] { Back(page) };
			return page;
		}

		/// 0 back, 1 next credits picture, 2 previous.
		static SCR_Menu04_Page Credits()
		{
			SCR_Menu04_Page_Credits page = Page<SCR_Menu04_Page_Credits>("Credits");
			page.credits = Texs("Credits", 3);
			page.display = Picture("CreditsDisplay", page.transform);
			SCR_Menu04_Button_SwitchCredit next = Button<SCR_Menu04_Button_SwitchCredit>(page, "Button_Next");
			next.goRight = true;
			next.page = page;
			SCR_Menu04_Button_SwitchCredit previous = Button<SCR_Menu04_Button_SwitchCredit>(page, "Button_Previous");
			previous.page = page;
			page.m_Buttons = new SCR_Menu04_Button[] { Back(page), next, previous };
			return page;
		}

		/// 0 back, 1-2 corners, 3-4 arrows (right, left) moving the display.
		static SCR_Menu04_Page Collectibles()
		{
			SCR_Menu04_Page_Collectibles page = Page<SCR_Menu04_Page_Collectibles>("Collectibles");
			page.m_LeftArrow = Picture("LeftArrow", page.transform);
			page.m_RightArrow = Picture("RightArrow", page.transform);
			SCR_Display_Collectibles display = Gui<SCR_Display_Collectibles>("CollectiblesDisplay", page.transform);
			display.guiTexture.pixelInset = c_DisplayRect;
			display.m_Textures = Texs("Collectible", SCR_Constants.c_NumberOfLevels);
			display.m_LockedTexture = Tex("CollectibleLocked");
			SCR_Menu04_Button[] b = BackAndCorners(page, eMenuPages.eMP_Collectibles, 5);
			for (int i = 0; i < 2; i++)
			{
				SCR_Menu04_Button_Collect_Arrow a = Button<SCR_Menu04_Button_Collect_Arrow>(page, i == 0 ? "Button_Right" : "Button_Left");
				a.m_Increase = i == 0;
				a.m_Display = display;
				b[3 + i] = a;
			}
			page.m_Buttons = b;
			return page;
		}

		/// 0 back, 1-2 corners, 3-4 arrows (right, left) moving the display.
		static SCR_Menu04_Page Extras()
		{
			SCR_Menu04_Page_Extras page = Page<SCR_Menu04_Page_Extras>("Extras");
			page.m_LeftArrow = Picture("LeftArrow", page.transform);
			page.m_RightArrow = Picture("RightArrow", page.transform);
			SCR_Display_Extras display = Gui<SCR_Display_Extras>("ExtrasDisplay", page.transform);
			display.guiTexture.pixelInset = c_DisplayRect;
			display.m_Textures = Texs("Extra", 6);
			SCR_Menu04_Button[] b = BackAndCorners(page, eMenuPages.eMP_Extras, 5);
			for (int i = 0; i < 2; i++)
			{
				SCR_Menu04_Button_Extra_Arrow a = Button<SCR_Menu04_Button_Extra_Arrow>(page, i == 0 ? "Button_Right" : "Button_Left");
				a.m_Increase = i == 0;
				a.m_Display = display;
				b[3 + i] = a;
			}
			page.m_Buttons = b;
			return page;
		}
	}
}
