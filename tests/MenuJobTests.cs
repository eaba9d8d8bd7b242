// Menu jobs 3 to 7: level select to a running level, the store, the inventory loadout, the options
// and the info pages, each run by taps on the buttons' touch rects in the main menu scene.
using System;
using System.Linq;
using UnityEngine;
using Xunit;

namespace Tests
{
	/// <summary>
	/// Each test builds its own TestGame in the main menu and drives it only by tapping buttons on
	/// pages taken from the menu controller, then checks PlayerPrefs, page fields and the loaded
	/// scene.
	/// </summary>
	public class MenuJobTests
	{
		/// <summary>
		/// Indexes the controller's page array by the enum's integer value, so an eMenuPages member
		/// must match its page's position in m_Pages.
		/// </summary>
		static SCR_Menu04_Page Page(eMenuPages page)
		{
			return TestGame.Find<SCR_Menu04_Controller>().m_Pages[(int)page];
		}

		/// Taps the main page's button that opens the page, and returns that page.
		static T Open<T>(TestGame game, int mainButton, eMenuPages page) where T : SCR_Menu04_Page
		{
			game.Tap(Page(eMenuPages.eMP_Main).m_Buttons[mainButton]);
			// The cast throws InvalidCastException if the page at that index is not a T, so a
			// wrong pairing of button, enum and type fails the test at this line.
			return (T)Page(page);
		}

		[Fact]
		public void LevelSelectShowsAnUnlockedLevelAndPlayLoadsIt()
		{
			using (TestGame game = new TestGame())
			{
				SCR_Menu04_Page_LevelSelect page = Open<SCR_Menu04_Page_LevelSelect>(game, 0, eMenuPages.eMP_LevelSelect);
				// From zone 1, two left presses land on zone 2 and one right press from zone 2
				// lands on zone 0, so the asserts expect the zones to wrap around in both
				// directions.
				game.Tap(page.m_Buttons[1]);
				Assert.True(page.m_Zones[1].active);
				game.Run("key LeftArrow", "key LeftArrow");
				Assert.True(page.m_Zones[2].active);
				game.Run("key RightArrow");
				Assert.True(page.m_Zones[0].active);

				// Level 2 is still locked: its tap shows nothing.
				game.Tap(page.m_Buttons[4]);
				Assert.False(page.m_LevelPreview.gameObject.active);

				// The store ad slides in with the preview; back, its text and button go off screen with it.
				game.Tap(page.m_Buttons[3]);
				// The wait lets the preview and store ad finish sliding in before the back button
				// is tapped.
				game.Run("wait 1");
				game.Tap(page.m_Buttons[16]);
				// Off screen here means the text's left edge is at or past the right edge of the
				// screen.
				Assert.True(page.m_StoreAdText.pixelOffset.x >= Screen.width);
				Assert.True(page.m_Buttons[19].m_ButtonRect.x >= Screen.width);

				game.Tap(page.m_Buttons[3]);
				Assert.True(page.m_LevelPreview.gameObject.active);
				Assert.StartsWith("This well hidden Area 17 building", page.m_PreviewText.text);
				// Each line of the preview text must be non-empty and at most 59 characters long.
				Assert.All(page.m_PreviewText.text.Split('\n'), line => Assert.InRange(line.Length, 1, 59));

				// Play, a frame at a time: the menu loads LoadingScene, which loads the level.
				Vector2 play = page.m_Buttons[15].m_ButtonRect.center;
				// Touching, lifting and stepping one frame at a time lets the test see
				// LoadingScene before it hands over to Level001; a timed wait could skip past it.
				game.Run(FormattableString.Invariant($"touch {play.x} {play.y}"));
				EngineHost.TouchUp();
				EngineHost.Frame();
				Assert.Equal(1, PlayerPrefs.GetInt("currentlevel"));
				Assert.Equal("LoadingScene", Application.loadedLevelName);
				EngineHost.Frame();
				Assert.Equal("Level001", Application.loadedLevelName);
				// Level001 is expected at build index 2.
				Assert.Equal(2, Application.loadedLevel);
			}
		}

		[Fact]
		public void StoreBuysWithEnoughGoldOnlyAndGoldPacksGoToBilling()
		{
			using (TestGame game = new TestGame())
			{
				// 40 gold is below the Colt 45's price of 50 but above the Browning's, which the
				// later purchase shows to be 30 (40 - 30 = 10).
				PlayerPrefs.SetInt("GoldAmount", 40);
				SCR_Menu04_Page_Store store = Open<SCR_Menu04_Page_Store>(game, 6, eMenuPages.eMP_Store);

				// The third pistol costs 50: too little gold, nothing changes.
				game.Tap(store.m_Buttons[3]);
				game.Tap(store.m_Buttons[6]);
				Assert.Equal(40, PlayerPrefs.GetInt("GoldAmount"));
				Assert.False(PlayerPrefsX.GetBoolArray("WeaponStatus")[(int)eWeapons.eW_Colt45]);

				game.Tap(store.m_Buttons[2]);
				Assert.Equal("Browning", store.m_WeaponName.text);
				Assert.StartsWith("High power 9mm", store.m_WeaponDescription.text);
				Assert.All(store.m_WeaponDescription.text.Split('\n'), line => Assert.InRange(line.Length, 1, 26));
				// The damage bar's full width (19.58% of the screen) stands for 100.
				Assert.Equal(Screen.width * 0.1958f * SCR_WeaponStats.GetWeaponInfo(eWeapons.eW_Browning).Damage / 100f, store.m_WPN_Damage_Display.pixelInset.width, 1);
				game.Tap(store.m_Buttons[6]);
				Assert.Equal("10", store.m_GoldAmount.text);
				Assert.Equal(10, PlayerPrefs.GetInt("GoldAmount"));
				Assert.True(PlayerPrefsX.GetBoolArray("WeaponStatus")[(int)eWeapons.eW_Browning]);
				Assert.Equal(1, PlayerPrefsX.GetIntArray("WeaponCounts")[(int)eWeapons.eW_Browning]);
				// The WeaponLocks array is expected to hold 67 entries after the purchase.
				Assert.Equal(67, PlayerPrefsX.GetBoolArray("WeaponLocks").Length);

				// A gold pack goes to the billing service, which answers unpaid until told to pay.
				game.Tap(store.m_Buttons[13]);
				game.Tap(store.m_Buttons[1]);
				Assert.Equal("Gold", store.m_WeaponName.text);
				// The first purchase is left unpaid, so the gold stays at 10; PayNextPurchase lets
				// the second tap pay, adding the pack's 100 (10 + 100 = 110).
				game.Tap(store.m_Buttons[6]);
				Assert.Equal(10, PlayerPrefs.GetInt("GoldAmount"));
				store.m_StoreController.PayNextPurchase();
				game.Tap(store.m_Buttons[6]);
				Assert.Equal(110, PlayerPrefs.GetInt("GoldAmount"));
				Assert.Equal("110", store.m_GoldAmount.text);
			}
		}

		[Fact]
		public void InventoryLoadoutIsStillEquippedAfterARestart()
		{
			string data;
			// The data path is kept so that a second TestGame, started after EngineHost.Quit,
			// loads the same saved PlayerPrefs.
			using (TestGame game = new TestGame())
			{
				data = game.DataPath;
				// 30 gold buys the Browning and leaves nothing over.
				PlayerPrefs.SetInt("GoldAmount", 30);
				SCR_Menu04_Page_Store store = Open<SCR_Menu04_Page_Store>(game, 6, eMenuPages.eMP_Store);
				game.Tap(store.m_Buttons[2]);
				game.Tap(store.m_Buttons[6]);
				// Store button 15 opens the inventory page.
				game.Tap(store.m_Buttons[15]);
				SCR_Menu04_Page_Inventory inventory = (SCR_Menu04_Page_Inventory)Page(eMenuPages.eMP_Inventory);

				// Owned weapons come first (Beretta, Browning, FAMAS): Browning on top, Beretta below.
				game.Tap(inventory.m_Buttons[2]);
				game.Tap(inventory.m_Buttons[4]);
				// Beretta is already the secondary: picking it as the primary changes nothing.
				game.Tap(inventory.m_Buttons[1]);
				Assert.Equal(" - Browning", inventory.m_EquippedPrimary.text);
				Assert.Equal(" - Beretta", inventory.m_EquippedSecondary.text);
				// Slot 1 moves from frag to the free food type, slot 2 from potato to the freed frag.
				game.Tap(inventory.m_Buttons[11]);
				game.Tap(inventory.m_Buttons[12]);
				// The game quits inside the using block so that everything the first session saved
				// is read back by the second.
				EngineHost.Quit();
			}
			using (TestGame game = new TestGame(data))
			{
				SCR_PlayerInventory player = TestGame.Find<SCR_PlayerInventory>();
				// GetWeapons lists the primary weapon first, then the secondary.
				Assert.Equal(new[] { eWeapons.eW_Browning, eWeapons.eW_Beretta }, player.GetWeapons());
				game.Tap(Open<SCR_Menu04_Page_Store>(game, 6, eMenuPages.eMP_Store).m_Buttons[15]);
				SCR_Menu04_Page_Inventory inventory = (SCR_Menu04_Page_Inventory)Page(eMenuPages.eMP_Inventory);
				Assert.Equal(" - Browning", inventory.m_EquippedPrimary.text);
				Assert.Equal(" - Beretta", inventory.m_EquippedSecondary.text);
				// The three grenade slots after the two taps: food, then frag, with flare left in
				// the third.
				Assert.Equal(new[] { eGrenadeTypes.eGT_Food, eGrenadeTypes.eGT_Frag, eGrenadeTypes.eGT_Flare },
					new[] { player.m_GrenadeSlot01, player.m_GrenadeSlot02, player.m_GrenadeSlot03 });
				Assert.Equal(player.m_GrenadesHolder[(int)eGrenadeTypes.eGT_Food], player.m_Grenade01);
			}
		}

		[Fact]
		public void BoughtGrenadesAndAmmoAreKeptAfterARestart()
		{
			string data;
			using (TestGame game = new TestGame())
			{
				data = game.DataPath;
				// 32 gold pays for the frag pack and the 180 rounds, leaving exactly 0.
				PlayerPrefs.SetInt("GoldAmount", 32);
				SCR_Menu04_Page_Store store = Open<SCR_Menu04_Page_Store>(game, 6, eMenuPages.eMP_Store);
				// The frag pack of 6 on top of the 3 a level starts with, then 180 rounds.
				game.Tap(store.m_Buttons[11]);
				Assert.Equal("x3", store.m_WeaponCountTexts[0].text);
				game.Tap(store.m_Buttons[1]);
				game.Tap(store.m_Buttons[6]);
				Assert.Equal("x9", store.m_WeaponCountTexts[0].text);
				game.Tap(store.m_Buttons[12]);
				game.Tap(store.m_Buttons[1]);
				game.Tap(store.m_Buttons[6]);
				Assert.Equal("0", store.m_GoldAmount.text);
				EngineHost.Quit();
			}
			using (TestGame game = new TestGame(data))
			{
				game.Tap(Open<SCR_Menu04_Page_Store>(game, 6, eMenuPages.eMP_Store).m_Buttons[15]);
				SCR_Menu04_Page_Inventory inventory = (SCR_Menu04_Page_Inventory)Page(eMenuPages.eMP_Inventory);
				// 2680 is the 2500 normal rounds a player starts with plus the 180 bought.
				Assert.Equal("2680", inventory.m_AmmoCounts[0].text);
				// 9 is the 3 frags a level starts with plus the pack of 6.
				Assert.Equal("9", inventory.m_GrenadeCountDisplays[0].text);
			}
		}

		[Fact]
		public void OptionsAreSavedAndSoundIsMuted()
		{
			using (TestGame game = new TestGame())
			{
				SCR_Menu04_Page_Options options = Open<SCR_Menu04_Page_Options>(game, 3, eMenuPages.eMP_Options);
				// Options button 5 sets difficulty 2, and the overlay texture follows that value.
				game.Tap(options.m_Buttons[5]);
				Assert.Equal(2, PlayerPrefs.GetInt("difficulty"));
				Assert.Equal("Difficulty2", options.m_DiffOverlay.texture.name);

				game.Tap(options.m_Buttons[1]);
				Assert.True(PlayerPrefsX.GetBool("muted"));
				Assert.Equal(0f, AudioListener.volume);

				game.Tap(options.m_Buttons[2]);
				// -1 is the saved value for inverted controls, the same value the level tests save
				// to turn invert on.
				Assert.Equal(-1, PlayerPrefs.GetInt("InverControl"));
				// Both toggles keep showing their pictures (muted, inverted) once released.
				Assert.Contains("picture MenuPage_Options/Button_Sound (x:", game.Screen());
				// The sound toggle shows Sound1 and the invert toggle Invert0.
				Assert.Equal(new[] { "Sound1", "Invert0" }, options.m_Buttons.Skip(1).Take(2).Select(b => b.guiTexture.texture.name));

				// The knob is dragged past the bar's right end: it stops there, the top sensitivity.
				Rect bar = options.m_Buttons[6].m_ButtonRect;
				// The touch starts 30 pixels in from the bar's left end, and the last drag stops 2
				// pixels short of its right end; the knob is expected to stop at its maximum
				// there.
				game.Run(FormattableString.Invariant($"touch {bar.x + 30} {bar.center.y}"),
					FormattableString.Invariant($"drag {bar.center.x} {bar.center.y}"),
					FormattableString.Invariant($"drag {bar.xMax - 2} {bar.center.y}"), "release");
				Assert.Equal(0.5f, PlayerPrefs.GetFloat("sensitivity", 0f), 3);
				SCR_Menu04_Button_Slider slider = (SCR_Menu04_Button_Slider)options.m_Buttons[6];
				// SensSliderPos is saved in pixels, as Screen.width × m_Max, and the knob's centre
				// sits at that same x within one pixel.
				Assert.Equal(Screen.width * slider.m_Max, PlayerPrefs.GetFloat("SensSliderPos", 0f), 1);
				Assert.Equal(Screen.width * slider.m_Max, slider.transform.GetChild(0).guiTexture.pixelInset.center.x, 1);
			}
		}

		[Fact]
		public void InfoPagesShowTheSavedValues()
		{
			using (TestGame game = new TestGame())
			{
				// 7384 seconds are 2 h, 3 min and 4 s (7200 + 180 + 4), which the stats page shows
				// unpadded as "2:3:4".
				PlayerPrefs.SetFloat("TotalGameTime", 7384f);
				PlayerPrefs.SetFloat("TotalAccuracy", 0.5f);
				// Only achievements 1 and 26 of 48 are set; the asserts expect 26 in holder 2 of
				// the second achievements page.
				PlayerPrefsX.SetBoolArray("achievementstatuses", Enumerable.Range(0, 48).Select(i => i == 1 || i == 26).ToArray());
				// Only collectible 1 is set, so the display starts locked and shows Collectible1
				// after one tap of the arrow.
				PlayerPrefsX.SetBoolArray("collectiblesArray", Enumerable.Range(0, 12).Select(i => i == 1).ToArray());

				SCR_Menu04_Page_Stats stats = Open<SCR_Menu04_Page_Stats>(game, 5, eMenuPages.eMP_Stats);
				Assert.Equal("50.00%", stats.m_StatDisplays[3].text);
				Assert.Equal("2:3:4", stats.m_StatDisplays[4].text);
				game.Tap(stats.m_Buttons[0]);

				SCR_Menu04_Page_Challenges challenges = Open<SCR_Menu04_Page_Challenges>(game, 2, eMenuPages.eMP_Challanges);
				// Every daily and weekly challenge text must begin with one of the four verbs
				// followed by a space.
				Assert.All(challenges.m_Daily.Concat(challenges.m_Weekly), t => Assert.Matches("^(Kill|Survive|Accomplish|Collect) ", t.text));

				game.Tap(challenges.m_Buttons[1]);
				SCR_Menu04_Page_Achievements first = (SCR_Menu04_Page_Achievements)Page(eMenuPages.eMP_Achievements);
				Assert.Equal(new[] { "AchievementLocked", "Achievement1_1", "AchievementLocked" },
					first.m_AchievementHolders.Take(3).Select(h => h.texture.name));
				game.Tap(first.m_Buttons[1]);
				SCR_Menu04_Page_Achievements second = (SCR_Menu04_Page_Achievements)Page(eMenuPages.eMP_Achievements02);
				Assert.Equal(new[] { "AchievementLocked", "Achievement2_2" }, second.m_AchievementHolders.Skip(1).Take(2).Select(h => h.texture.name));

				game.Tap(second.m_Buttons[1]);
				SCR_Menu04_Page collectibles = Page(eMenuPages.eMP_Collectibles);
				SCR_Display_Collectibles found = ((SCR_Menu04_Button_Collect_Arrow)collectibles.m_Buttons[3]).m_Display;
				Assert.Equal("CollectibleLocked", found.guiTexture.texture.name);
				game.Tap(collectibles.m_Buttons[3]);
				Assert.Equal("Collectible1", found.guiTexture.texture.name);

				game.Tap(collectibles.m_Buttons[1]);
				SCR_Menu04_Page extras = Page(eMenuPages.eMP_Extras);
				SCR_Display_Extras extra = ((SCR_Menu04_Button_Extra_Arrow)extras.m_Buttons[3]).m_Display;
				// Extras button 4 shows Extra0 and button 3 then moves on to Extra1.
				game.Tap(extras.m_Buttons[4]);
				Assert.Equal("Extra0", extra.guiTexture.texture.name);
				game.Tap(extras.m_Buttons[3]);
				Assert.Equal("Extra1", extra.guiTexture.texture.name);
				game.Tap(extras.m_Buttons[0]);

				SCR_Menu04_Page_Credits credits = Open<SCR_Menu04_Page_Credits>(game, 4, eMenuPages.eMP_Credits);
				game.Tap(credits.m_Buttons[1]);
				Assert.Equal("Credits1", credits.display.texture.name);
				game.Tap(credits.m_Buttons[0]);

				Open<SCR_Menu04_Page_Help>(game, 7, eMenuPages.eMP_Help);
				// The screen dump names the help page, with its fixed spacing, once it is open.
				Assert.Contains("page    MenuPage_Help", game.Screen());
			}
		}
	}
}
