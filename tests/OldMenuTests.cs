// The older menu generations: the navigator's 3D menu (job 35) and the credits scene (job 36), through
// the example's OldMainMenu and CreditsScene; the older stores and the second and third generation's
// controllers (job 37) in scenes built here, as no example scene holds them.
using System;
using Example;
using UnityEngine;
using Xunit;

namespace Tests
{
	public class OldMenuTests
	{
		/// Where the camera shows a 3D object, as "x y".
		static string At(string name)
		{
			Vector3 p = Camera.main.WorldToScreenPoint(GameObject.Find(name).transform.position);
			return FormattableString.Invariant($"{p.x} {p.y}");
		}

		/// A tap on a 3D button where the camera shows it.
		static void Tap3D(TestGame game, string button)
		{
			game.Run("tap " + At(button));
		}

		static void Tap(TestGame game, Component button)
		{
			Vector2 c = button.guiTexture.pixelInset.center;
			game.Run(FormattableString.Invariant($"tap {c.x} {c.y}"));
		}

		/// A 3D button touched, the finger then slid off it before it lifts.
		static void Touch3D(TestGame game, string button)
		{
			Vector3 p = Camera.main.WorldToScreenPoint(GameObject.Find(button).transform.position);
			game.Run(FormattableString.Invariant($"touch {p.x} {p.y}"), "drag 1 1", "release");
		}

		static int Unlocked()
		{
			return Array.FindAll(SCR_GameInfo.LoadLevelStatuses(), s => s).Length;
		}

		[Fact]
		public void NavigatorMenuSetsProgressAndStartsLevels()
		{
			using (TestGame game = new TestGame())
			{
				game.Run("load OldMainMenu");
				Tap3D(game, "Button_Debug");
				game.Run("click 562 434");
				Assert.Equal(3, Unlocked());
				game.Run("click 462 434");
				Assert.Equal(12, Unlocked());

				game.Run("key Space");
				Tap3D(game, "Button_Resume");
				game.Run("key Return");
				Assert.Equal("Level012", Application.loadedLevelName);
				game.Run("frames 2");

				game.Run("load OldMainMenu");
				Tap3D(game, "Button_NewGame");
				Tap(game, TestGame.Find<SCR_NewGameConfirm>().m_ConfirmButton);
				Assert.Equal(new[] { true, true, true, false }, SCR_GameInfo.LoadLevelStatuses()[0..4]);
				Assert.Equal("Level001", Application.loadedLevelName);
				game.Run("frames 2");

				game.Run("load OldMainMenu");
				Tap3D(game, "Button_LevelSelect");
				game.Run("click 50 350");
				Assert.Equal("OldMainMenu", Application.loadedLevelName);
				game.Run("click 50 250");
				Assert.Equal("Level003", Application.loadedLevelName);
				game.Run("frames 2");

				game.Run("load OldMainMenu");
				Tap3D(game, "Button_Level02");
				Assert.Equal("LEVEL 2", GameObject.Find("LevelName").guiText.text);
				Tap(game, TestGame.Find<SCR_MenuLevelInfo>().m_StartButton);
				Assert.Equal("Level002", Application.loadedLevelName);
				game.Run("frames 2");
			}
		}

		[Fact]
		public void NavigatorSubmenusOpenAgainAfterTheyAreClosed()
		{
			using (TestGame game = new TestGame())
			{
				game.Run("load OldMainMenu");
				Tap3D(game, "Button_NewGame");
				SCR_NewGameConfirm confirm = TestGame.Find<SCR_NewGameConfirm>();
				Tap(game, confirm.m_CancelButton);
				Assert.False(confirm.gameObject.active);
				// a finger slid onto the button from elsewhere, the pointer left resting there, opens nothing
				game.Run("touch 60 60", "drag " + At("Button_NewGame"), "release", "frames 3");
				Assert.False(confirm.gameObject.active);
				Tap3D(game, "Button_NewGame");
				Assert.True(confirm.gameObject.active);
				Tap(game, confirm.m_CancelButton);

				Tap3D(game, "Button_Level01");
				SCR_MenuLevelInfo info = TestGame.Find<SCR_MenuLevelInfo>();
				Tap(game, info.m_BackButton);
				Tap3D(game, "Button_Level02");
				Assert.True(info.gameObject.active);
				Assert.Equal("LEVEL 2", GameObject.Find("LevelName").guiText.text);
			}
		}

		/// A camera looking along +z, a backdrop collider with no parent 20 units ahead and, 10 units ahead,
		/// the second generation's level 5 button (its collider on its child) or the third's sound toggle.
		static void OldControllerScene(bool third)
		{
			Camera3D();
			Build.Go("Backdrop", null, new Vector3(0f, 0f, 20f)).AddComponent<BoxCollider>().size = new Vector3(100f, 100f, 1f);
			if (third)
			{
				Build.Go("Controller03").AddComponent<SCR_Menu03_Controller>().m_3DButtons = new SCR_Menu03_Button_Base[0];
				SCR_Menu03_OptionsMenu options = Build.Go("Options").AddComponent<SCR_Menu03_OptionsMenu>();
				GameObject mute = Build.Go("MuteSFX", options.transform, new Vector3(0f, 0f, 10f));
				mute.AddComponent<BoxCollider>();
				mute.AddComponent<TextMesh>().text = "On";
				options.m_SFXButton = mute.AddComponent<SCR_Menu03_Button_MuteSFX>();
				return;
			}
			SCR_MenuController menu = Build.Go("Controller02").AddComponent<SCR_MenuController>();
			menu.m_MenuLocations = new[] { Build.Go("Location", null, new Vector3(0f, 0f, 10f)).transform };
			menu.m_Arrows = new SCR_Menu02_NavigateButton[0];
			SCR_Menu02_LevelSubmenu sub = Build.Go("LevelSubmenu").AddComponent<SCR_Menu02_LevelSubmenu>();
			sub.m_NameMesh = sub.gameObject.AddComponent<TextMesh>();
			SCR_Menu02_LevelButton level = Build.Go("Button_Level05", null, new Vector3(0f, 0f, 10f)).AddComponent<SCR_Menu02_LevelButton>();
			level.m_LevelNumber = 5;
			level.m_SubMenu = sub.gameObject;
			GameObject face = Build.Go("Face", level.transform, Vector3.zero);
			face.AddComponent<BoxCollider>();
			face.AddComponent<TextMesh>();
			menu.m_Buttons = new SCR_MenuButton02[] { level };
		}

		[Fact]
		public void OlderControllersActOnceOnAPress()
		{
			using (TestGame game = new TestGame())
			{
				EngineHost.RegisterScene("Menu02", () => OldControllerScene(false));
				EngineHost.RegisterScene("Menu03", () => OldControllerScene(true));
				game.Run("load Menu02");
				GameObject sub = GameObject.Find("Button_Level05").GetComponent<SCR_Menu02_LevelButton>().m_SubMenu;
				// a tap on the backdrop, then a finger slid onto the button and left there: nothing opens
				game.Run("tap 60 60", "touch 60 60", "drag " + At("Button_Level05"), "frames 3", "release");
				Assert.Empty(EngineHost.Errors);
				Assert.False(sub.active);
				// a tap on the button, whose collider is its child's, opens its level's submenu
				game.Run("tap " + At("Button_Level05"));
				Assert.Equal("Menu02", Application.loadedLevelName);
				Assert.True(sub.active);
				Assert.Equal("Level 05", sub.GetComponent<TextMesh>().text);

				// a finger held on the third generation's sound toggle flips it once
				game.Run("load Menu03");
				game.Run("touch " + At("MuteSFX"), "frames 30", "release");
				Assert.Equal("Off", GameObject.Find("MuteSFX").GetComponent<TextMesh>().text);
			}
		}

		[Fact]
		public void CreditsSceneReturnsToMainMenuAfterItsTime()
		{
			using (TestGame game = new TestGame())
			{
				game.Run("load CreditsScene", "wait 9.5");
				Assert.Equal("CreditsScene", Application.loadedLevelName);
				game.Run("wait 1");
				Assert.Equal("MainMenu", Application.loadedLevelName);
			}
		}

		[Fact]
		public void FlatStoreShowsAWeaponOfItsTypeInEverySlot()
		{
			using (TestGame game = new TestGame())
			{
				EngineHost.RegisterScene("FlatStore", FlatStore);
				game.Run("load FlatStore");
				// Nothing in the build opens the flat pages, so the store page is shown as its menu controller does.
				TestGame.Find<SCR_GUI_Menu_Controller>().SetUpMenus(0);
				SCR_GUI_Store_Controller store = TestGame.Find<SCR_GUI_Store_Controller>();
				Tap(game, store.m_ShotgunButton);
				Tap(game, store.m_SelectorButton02);
				Assert.Equal("AA12", store.m_WeaponInfoName.text);
				Tap(game, store.m_AssaultRifleButton);
				Tap(game, store.m_SelectorButton03);
				Assert.Equal("FAMAS", store.m_WeaponInfoName.text);
				Tap(game, store.m_SMGButton);
				for (int i = 0; i < 4; i++)
					Tap(game, store.m_DownButton);
				Tap(game, store.m_SelectorButton03);
				Assert.Equal("Thompson", store.m_WeaponInfoName.text);
			}
		}

		[Fact]
		public void Store02KeepsTheLoadoutChargesForWeaponsAndPagesBack()
		{
			using (TestGame game = new TestGame())
			{
				// A player whose unlock list the current store saved starts the 02 menu with no inventory kept;
				// the 02 store starts before its menu controller.
				game.Run("tap 812 113");
				UnityEngine.Object.Destroy(GameObject.Find("PlayerInventory"));
				EngineHost.RegisterScene("Store02", Store02);
				game.Run("frames 1", "load Store02", "key D");
				Assert.Single(UnityEngine.Object.FindObjectsOfType(typeof(SCR_PlayerInventory)));
				StoreJobs(game, () => game.Run("key D"));

				// Two grenade packs add up.
				Touch3D(game, "Tab2");
				Touch3D(game, "Item3");
				game.Run("click 818 409", "click 818 409", "key Q");
				Assert.Equal(6, PlayerPrefs.GetInt("grenadecount"));
				Assert.Equal(200 - 30 - 2 * 40, PlayerPrefs.GetInt("playermoneytotal"));
			}
		}

		[Fact]
		public void Store03KeepsTheLoadoutChargesForWeaponsAndPagesBack()
		{
			using (TestGame game = new TestGame())
			{
				EngineHost.RegisterScene("Store03", Store03);
				game.Run("load Store03");
				Touch3D(game, "Button_Store");
				StoreJobs(game, () => Touch3D(game, "Button_Store"));

				// The grenade tile after the ammo tile shows its own pack.
				Touch3D(game, "Tab2");
				Touch3D(game, "Item0");
				Touch3D(game, "Item3");
				Assert.Equal("A pack of 3 grenades for $40.", TestGame.Find<SCR_Menu03_Store>().m_ItemDescription.text);
			}
		}

		/// What the 02 and 03 stores share, from the open weapon page: the loadout (Beretta off, FAMAS on)
		/// is still equipped after the store is quit and opened again; a locked weapon costs its price (the
		/// P90's 375 is past the $200 start, the Browning's 30 is paid); an arrow to the left puts the weapon
		/// buttons back where the arrow to the right had put them.
		static void StoreJobs(TestGame game, Action open)
		{
			Touch3D(game, "Weapon0");
			game.Run("click 818 409");
			Touch3D(game, "Weapon14");
			game.Run("click 818 409", "key Q");
			open();
			Touch3D(game, "Weapon9");
			game.Run("click 818 409");
			Touch3D(game, "Weapon1");
			game.Run("click 818 409", "key Q");
			bool[] equipped = PlayerPrefsX.GetBoolArray("equiplist");
			Assert.False(equipped[(int)eWeapons.eW_Beretta]);
			Assert.True(equipped[(int)eWeapons.eW_FAMAS]);
			Assert.Equal(new[] { eWeapons.eW_FAMAS }, GameObject.Find("PlayerInventory").GetComponent<SCR_PlayerInventory>().GetWeapons());
			bool[] unlocked = PlayerPrefsX.GetBoolArray("WeaponStatus");
			Assert.False(unlocked[(int)eWeapons.eW_P90]);
			Assert.True(unlocked[(int)eWeapons.eW_Browning]);
			Assert.Equal(200 - 30, PlayerPrefs.GetInt("playermoneytotal"));

			open();
			Transform holder = GameObject.Find("WeaponButtons").transform;
			Touch3D(game, "Arrow_Right");
			float right = holder.position.x;
			Touch3D(game, "Arrow_Right");
			Touch3D(game, "Arrow_Left");
			Assert.True(right < 0f);
			Assert.Equal(right, holder.position.x, 3);
		}

		[Fact]
		public void StorePagesTurnOnceOnASlowDrag()
		{
			using (TestGame game = new TestGame())
			{
				game.Run("load OldMainMenu");
				SCR_StorePageControl pages = Build.Go("StorePages", Build.Go("Store").transform).AddComponent<SCR_StorePageControl>();
				pages.m_backButton = Build.Gui<SCR_TapButton>("Back", pages.transform.parent);
				pages.m_backButton.SetDefaultRect(new Rect(0, 0, 128, 64));
				pages.m_Info = Build.Text("Info", pages.transform.parent);
				// Nine pixels a frame move the pages 0.03 units: the eighth frame finds them past 0.2.
				game.Run("touch 600 300");
				for (int x = 591; x >= 519; x -= 9)
					game.Run("drag " + x + " 300");
				game.Run("release", "wait 3");
				Assert.Equal(1, pages.GetCurrentPage());
				Assert.Equal(-1f, pages.transform.position.x, 1);
			}
		}

		// ------------------------------------------------------------ the older stores' scenes

		/// The flat store page under its menu controller, each button a GUITexture.
		static void FlatStore()
		{
			SCR_GUI_Menu_Controller menu = Build.Go("GUI_Menu").AddComponent<SCR_GUI_Menu_Controller>();
			menu.m_BackButton = Build.Gui<SCR_GUI_Button_Back>("Button_Back", menu.transform);
			SCR_GUI_Store_Controller store = Build.Gui<SCR_GUI_Store_Controller>("GUI_Store", menu.transform);
			Transform t = store.transform;
			store.m_Background = store.guiTexture;
			store.m_WeaponInfoImage = Build.Picture("WeaponImage", t);
			GUITexture[] bars = Build.Pictures("Bar", 5, t);
			store.m_BarDamage = bars[0];
			store.m_BarAccuracy = bars[1];
			store.m_BarCapacity = bars[2];
			store.m_BarROF = bars[3];
			store.m_BarValue = bars[4];
			store.m_WeaponInfoName = Build.Text("WeaponName", t);
			store.m_WeaponInfoDesc = Build.Text("WeaponDesc", t);
			store.m_InventoryButton = Build.Gui<SCR_GUI_Button_SwitchMenu>("Button_Inventory", t);
			store.m_SocialButton = Build.Gui<SCR_GUI_Button_SwitchMenu>("Button_Social", t);
			store.m_RewardsButton = Build.Gui<SCR_GUI_Button_SwitchMenu>("Button_Rewards", t);
			SCR_GUI_Button_SwitchWeaponType[] types = new SCR_GUI_Button_SwitchWeaponType[5];
			for (int i = 0; i < types.Length; i++)
			{
				types[i] = Build.Gui<SCR_GUI_Button_SwitchWeaponType>("Button_Type" + i, t);
				types[i].m_WeaponTypeID = i;
			}
			store.m_HandgunButton = types[0];
			store.m_SMGButton = types[1];
			store.m_AssaultRifleButton = types[2];
			store.m_ShotgunButton = types[3];
			store.m_SpecialButton = types[4];
			SCR_GUIStore_Button_Selector[] selectors = new SCR_GUIStore_Button_Selector[3];
			for (int i = 0; i < selectors.Length; i++)
			{
				selectors[i] = Build.Gui<SCR_GUIStore_Button_Selector>("Button_Selector" + i, t);
				selectors[i].m_SelectorID = i;
			}
			store.m_SelectorButton01 = selectors[0];
			store.m_SelectorButton02 = selectors[1];
			store.m_SelectorButton03 = selectors[2];
			store.m_UpButton = Build.Gui<SCR_GUI_Button_SelectorUpDown>("Button_Up", t);
			store.m_UpButton.m_Up = true;
			store.m_DownButton = Build.Gui<SCR_GUI_Button_SelectorUpDown>("Button_Down", t);
			store.m_WeaponTextures = Build.Texs("Weapon", (int)eWeapons.eWS_Frag);
			menu.m_MenuControllers = new SCR_GUI_BaseMenu[] { store };
		}

		/// The 02 store, built before the menu controller that routes the touches to its buttons; four
		/// weapon pages past the first.
		static void Store02()
		{
			Camera3D();
			SCR_Menu2_Store_Controller store = Build.Go("Store").AddComponent<SCR_Menu2_Store_Controller>();
			StoreParts<SCR_Menu2_Store_WeaponButton, SCR_Menu2_Store_WeaponArrow, SCR_MEnu2_Store_TabButton, SCR_Menu2_Store_ItemButton>(store);
			store.m_MaxWeaponPage = 4;
			SCR_MenuController menu = Build.Go("MenuController").AddComponent<SCR_MenuController>();
			menu.m_Buttons = new SCR_MenuButton02[0];
			menu.m_Arrows = new SCR_Menu02_NavigateButton[0];
			menu.m_MenuLocations = new[] { Build.Go("StoreLocation", null, new Vector3(0, 0, 10)).transform };
			menu.m_Store = store;
		}

		/// The 03 store as a submenu of the 03 menu, opened by its 3D store button at the right.
		static void Store03()
		{
			Camera3D();
			SCR_Menu03_Controller menu = Build.Go("Menu03").AddComponent<SCR_Menu03_Controller>();
			menu.m_3DButtons = new SCR_Menu03_Button_Base[0];
			menu.m_StoreSubmenu = Build.Go("Store").AddComponent<SCR_Menu03_Store>();
			StoreParts<SCR_Menu03_Store_WeaponButton, SCR_Menu03_Store_Arrow, SCR_Menu03_Store_TabButton, SCR_Menu03_Store_ItemButton>(menu.m_StoreSubmenu);
			Button3D("Button_Store", null, 6f, -1f).AddComponent<SCR_Menu03_Button_Store>();
		}

		static void Camera3D()
		{
			GameObject cam = Build.Go("Main Camera");
			cam.tag = "MainCamera";
			cam.AddComponent<Camera>();
		}

		/// A 3D button 10 units ahead of the camera, at x -7.5..7.5 and y -5.5..5.5 on screen.
		static GameObject Button3D(string name, Transform parent, float x, float y)
		{
			GameObject go = Build.Go(name, parent, new Vector3(x, y, 10f));
			go.AddComponent<BoxCollider>().size = new Vector3(1.5f, 1f, 0.5f);
			go.AddComponent<MeshRenderer>();
			return go;
		}

		/// What the 02 and 03 stores hold under the same field names, each with its own button classes:
		/// the display with the money, the weapon page (67 weapon buttons in a holder, the first 21 seven a
		/// row from the top left, the rest off screen; arrows at the bottom), the coupon page, the item page
		/// (a tile per eItemTypes value in the weapons' top row) and the tabs (Tab0 weapons, Tab1 coupons,
		/// Tab2 items).
		static void StoreParts<W, A, T, I>(MonoBehaviour storeBehaviour) where W : Component where A : Component where T : Component where I : Component
		{
			dynamic store = storeBehaviour;
			Transform display = Build.Go("StoreDisplay", storeBehaviour.transform).transform;
			store.m_StoreDisplay = display.gameObject;
			store.m_MoneyDisplay = Build.Go("Money", display).AddComponent<TextMesh>();
			Transform page = Build.Go("WeaponPage", display).transform;
			store.m_WeaponPage = page.gameObject;
			GameObject weaponDisplay = Build.Go("WeaponDisplay", page);
			weaponDisplay.AddComponent<MeshRenderer>();
			store.m_WeaponDisplay = weaponDisplay;
			store.m_SelectIndicator = Build.Go("SelectIndicator", page);
			store.m_SlotsLeftDisplay = Build.Go("SlotsLeft", page).AddComponent<TextMesh>();
			store.m_WeaponStats = Build.Go("WeaponStats", page).AddComponent<TextMesh>();
			store.m_WeaponInfo = Build.Go("WeaponInfo", page).AddComponent<TextMesh>();
			GameObject holder = Build.Go("WeaponButtons", page);
			store.m_WeaponButtonsHolder = holder;
			W[] weapons = new W[67];
			for (int i = 0; i < weapons.Length; i++)
			{
				weapons[i] = Button3D("Weapon" + i, holder.transform, -6f + 2f * (i % 7), i < 21 ? 4f - 1.5f * (i / 7) : 20f).AddComponent<W>();
				dynamic weapon = weapons[i];
				weapon.m_Weapon = (eWeapons)i;
				weapon.m_Texture = Build.Tex("Weapon" + i);
			}
			store.m_WeaponButtons = weapons;
			store.m_LockedTexture = Build.Tex("Locked");
			((dynamic)Button3D("Arrow_Left", page, -6f, -4f).AddComponent<A>()).m_Right = false;
			((dynamic)Button3D("Arrow_Right", page, 6f, -4f).AddComponent<A>()).m_Right = true;
			store.m_InventoryPage = Build.Go("CouponPage", display);
			GameObject couponDisplay = Build.Go("CouponDisplay", display);
			couponDisplay.AddComponent<MeshRenderer>();
			store.m_CouponDisplay = couponDisplay;
			Transform items = Build.Go("ItemPage", display).transform;
			store.m_ItemPage = items.gameObject;
			store.m_ItemName = Build.Go("ItemName", items).AddComponent<TextMesh>();
			store.m_ItemDescription = Build.Go("ItemDescription", items).AddComponent<TextMesh>();
			int[] amounts = { 100, 20, 25, 3, 0 }, costs = { 20, 50, 30, 40, 0 };
			I[] tiles = new I[(int)eItemTypes.eIT_Max];
			for (int i = 0; i < tiles.Length; i++)
			{
				tiles[i] = Button3D("Item" + i, items, -6f + 2f * i, 4f).AddComponent<I>();
				dynamic tile = tiles[i];
				tile.m_Type = (eItemTypes)i;
				tile.m_Amount = amounts[i];
				tile.m_Cost = costs[i];
			}
			store.m_ItemButtons = tiles;
			for (int i = 0; i < 3; i++)
				((dynamic)Button3D("Tab" + i, display, -2f + 2f * i, -2.5f).AddComponent<T>()).m_Page = i;
		}
	}
}
