// Server jobs (8-11): gift codes, registration, coupons, Facebook and e-mail. Each test runs the game's
// server stand-in in-process on a free port, with GAME_SERVER pointing the game at it.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text.RegularExpressions;
using Server;
using UnityEngine;
using Xunit;

namespace Tests
{
	public class SocialTests : IDisposable
	{
		readonly GameServer m_Server;

		public SocialTests()
		{
			TcpListener free = new TcpListener(IPAddress.Loopback, 0);
			free.Start();
			int port = ((IPEndPoint)free.LocalEndpoint).Port;
			free.Stop();
			m_Server = new GameServer(Path.Combine(Path.GetTempPath(), "game-test-ads-" + Guid.NewGuid().ToString("N")), port);
			Environment.SetEnvironmentVariable("GAME_SERVER", m_Server.BaseUrl);
		}

		public void Dispose()
		{
			Environment.SetEnvironmentVariable("GAME_SERVER", null);
			m_Server.Dispose();
		}

		static SCR_Menu04_Page Page(eMenuPages page) { return TestGame.Find<SCR_Menu04_Controller>().m_Pages[(int)page]; }

		/// The controller's overlay pages after the eMenuPages pages: 15 the gift panel, 16 the registration form.
		static SCR_Menu04_Page Overlay(int index) { return TestGame.Find<SCR_Menu04_Controller>().m_Pages[index]; }

		/// Clicks the n-th GUI text field drawn in the last frame (its rect as the screen lists it) and types into it.
		static void TypeInto(TestGame game, int n, string text)
		{
			Match m = Regex.Matches(game.Screen(), @"gui     TextField \(x:(-?\d+), y:(-?\d+), w:(\d+), h:(\d+)\)")[n];
			int[] r = Enumerable.Range(1, 4).Select(i => int.Parse(m.Groups[i].Value, CultureInfo.InvariantCulture)).ToArray();
			game.Run("click " + (r[0] + r[2] / 2) + " " + (r[1] + r[3] / 2), "type " + text);
		}

		List<Dictionary<string, string>> Sent(string action) { return m_Server.Received.Where(f => f.ContainsKey("Action") && f["Action"] == action).ToList(); }

		/// Opens the store's gift panel from the main page.
		static SCR_Menu04_Page OpenGiftPanel(TestGame game)
		{
			game.Tap(Page(eMenuPages.eMP_Main).m_Buttons[6]);
			game.Tap(Page(eMenuPages.eMP_Store).m_Buttons[14]);
			return Overlay(15);
		}

		[Fact]
		public void GiftCodeIsConfirmedRewardedAndRedeemedOnAnotherInstall()
		{
			string code;
			using (TestGame game = new TestGame())
			{
				// 50 gold buys the Colt 45 (store selector 3), the weapon to give away
				PlayerPrefs.SetInt("GoldAmount", 50);
				game.Tap(Page(eMenuPages.eMP_Main).m_Buttons[6]);
				SCR_Menu04_Page_Store store = (SCR_Menu04_Page_Store)Page(eMenuPages.eMP_Store);
				game.Tap(store.m_Buttons[3]);
				game.Tap(store.m_Buttons[6]);
				Assert.Equal(1, store.m_WeaponCounts[(int)eWeapons.eW_Colt45]);

				game.Tap(store.m_Buttons[14]);
				SCR_Menu04_Page gift = Overlay(15);
				SCR_Menu04_GiftItMenu panel = gift.GetComponent<SCR_Menu04_GiftItMenu>();
				game.Tap(gift.m_Buttons[2]);
				code = panel.genCode;
				Assert.EndsWith("0002", code);
				game.Tap(gift.m_Buttons[0]);

				// the server kept the code (Success): the reward choice shows and one Colt 45 is gone
				Assert.Equal(new[] { code }, Sent("16").Select(f => f["Code"]));
				Assert.Equal(1, panel.state);
				Assert.Equal(0, store.m_WeaponCounts[(int)eWeapons.eW_Colt45]);
				Assert.StartsWith("mailto:", EngineHost.OpenedURLs.Last());
				Assert.EndsWith(code, EngineHost.OpenedURLs.Last());

				// reward C is a pack of frag grenades on top of the 3 a level starts with
				game.Tap(gift.m_Buttons[6]);
				game.Tap(gift.m_Buttons[0]);
				Assert.Equal(3 + SCR_WeaponStats.GetWeaponInfo(eWeapons.eWS_Frag).AmountToSell, PlayerPrefs.GetInt("grenadecount" + eGrenadeTypes.eGT_Frag));
				Assert.False(gift.gameObject.active);
				// leaving through the Inventory button, which reloads the saved counts first
				game.Tap(store.m_Buttons[15]);
				Assert.Equal(0, PlayerPrefsX.GetIntArray("WeaponCounts")[(int)eWeapons.eW_Colt45]);
			}

			using (TestGame other = new TestGame())
			{
				SCR_Menu04_Page gift = OpenGiftPanel(other);
				TypeInto(other, 0, code);
				other.Tap(gift.m_Buttons[3]);
				Assert.Equal("Success! You have redeemed:\nColt45", gift.guiText.text);

				other.Tap(gift.m_Buttons[1]);
				other.Tap(Page(eMenuPages.eMP_Store).m_Buttons[15]);
				Assert.True(PlayerPrefsX.GetBoolArray("WeaponStatus")[(int)eWeapons.eW_Colt45]);
				Assert.Equal(1, PlayerPrefsX.GetIntArray("WeaponCounts")[(int)eWeapons.eW_Colt45]);
			}
		}

		[Fact]
		public void AnEmptyGiftCodeAsksForAValidOne()
		{
			using (TestGame game = new TestGame())
			{
				SCR_Menu04_Page gift = OpenGiftPanel(game);
				game.Tap(gift.m_Buttons[3]);
				Assert.Equal("Please enter a valid code!", gift.guiText.text);
				// so do a one-character code, one ending in letters and one ending in no weapon's number
				foreach (string typed in new[] { "7", "XY", "99" })
				{
					TypeInto(game, 0, typed);
					game.Tap(gift.m_Buttons[3]);
					Assert.Empty(EngineHost.Errors);
				}
				Assert.Equal("Please enter a valid code!", gift.guiText.text);
				Assert.Empty(m_Server.Received);
			}
		}

		/// Opens the registration form from the Social page.
		static SCR_Menu04_Page_Reg OpenRegistration(TestGame game)
		{
			game.Tap(Page(eMenuPages.eMP_Main).m_Buttons[9]);
			game.Tap(Page(eMenuPages.eMP_Social).m_Buttons[2]);
			return (SCR_Menu04_Page_Reg)Overlay(16);
		}

		static string FormTexture(SCR_Menu04_Page_Reg form) { return form.transform.FindChild("RegMenu").guiTexture.texture.name; }

		[Fact]
		public void RegistrationSendsTheFormAndPaysFiftyGold()
		{
			using (TestGame game = new TestGame())
			{
				SCR_Menu04_Page_Reg form = OpenRegistration(game);
				TypeInto(game, 0, "Ann Smith");
				TypeInto(game, 1, "ann@mail.example");
				TypeInto(game, 2, "30");
				game.Tap(form.m_Buttons[0]);

				Dictionary<string, string> sent = Sent("19").Single();
				Assert.Equal(new[] { "Ann Smith", "ann@mail.example", "30" }, new[] { sent["Name"], sent["EMail"], sent["Age"] });
				Assert.True(PlayerPrefsX.GetBool("hasRegistered", false));
				Assert.Equal(50, PlayerPrefs.GetInt("GoldAmount", 0));
				Assert.Equal("RegMenu1", FormTexture(form));
			}
		}

		[Fact]
		public void RegistrationWithAnEmptyFieldSaysSoAndPaysNothing()
		{
			using (TestGame game = new TestGame())
			{
				SCR_Menu04_Page_Reg form = OpenRegistration(game);
				TypeInto(game, 0, "Ann Smith");
				TypeInto(game, 2, "30");
				game.Tap(form.m_Buttons[0]);

				Assert.Equal("RegMenu2", FormTexture(form));
				Assert.Empty(Sent("19"));
				Assert.False(PlayerPrefsX.GetBool("hasRegistered", false));
				Assert.Equal(0, PlayerPrefs.GetInt("GoldAmount", 0));
			}
		}

		[Fact]
		public void CouponWithALinkOpensThePromptAndYesOpensTheLink()
		{
			// four coupon files in the data folder before the game starts
			string data = Path.Combine(Path.GetTempPath(), "game-test-" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(Path.Combine(data, "Coupons"));
			foreach (string name in new[] { "a.png", "b.png", "c.png", "d.png" })
			{
				File.WriteAllBytes(Path.Combine(data, "Coupons", name), new Texture2D(2, 2).EncodeToPNG());
				m_Server.CouponLinks[name] = "http://shop.example/" + name;
			}
			using (TestGame game = new TestGame(data))
			{
				game.Run("online");
				game.Tap(Page(eMenuPages.eMP_Main).m_Buttons[1]);
				SCR_Menu04_Page_Rewards rewards = (SCR_Menu04_Page_Rewards)Page(eMenuPages.eMP_Rewards);
				SCR_Menu04_Button coupon = rewards.m_Buttons[5];
				// the prompt's buttons are off until a coupon asks
				Assert.DoesNotContain("Button_Prompt", game.Screen());
				Texture second = rewards.m_Buttons[4].guiTexture.texture;
				game.Tap(rewards.m_Buttons[7]);
				Assert.Same(second, rewards.m_Buttons[3].guiTexture.texture);
				string name = coupon.guiTexture.texture.name;

				game.Tap(coupon);
				Assert.True(rewards.m_Prompt.enabled);
				game.Tap(rewards.m_Buttons[9]);
				Assert.False(rewards.m_Prompt.enabled);
				Assert.Empty(EngineHost.OpenedURLs);

				// the enlarged coupon closes with a tap; then the coupon opens again, and Yes
				game.Tap(rewards.m_Buttons[6]);
				game.Tap(coupon);
				game.Tap(rewards.m_Buttons[10]);
				Assert.Equal(new[] { "http://shop.example/" + name }, EngineHost.OpenedURLs);
				Assert.Equal(name, Sent("5").Single()["TextureName"]);
				Assert.Equal(2, Sent("21").Count(f => f["TextureName"] == name));
			}
		}

		[Fact]
		public void FacebookGetsTheDialogAndEmailOpensAMailtoUrl()
		{
			FacebookCombo.s_LastDialog = null;
			using (TestGame game = new TestGame())
			{
				game.Tap(Page(eMenuPages.eMP_Main).m_Buttons[9]);
				SCR_Menu04_Page social = Page(eMenuPages.eMP_Social);
				game.Tap(social.m_Buttons[1]);
				Assert.Equal("stream.publish", FacebookCombo.s_LastDialog);
				Assert.Equal("http://www.studio.example/", FacebookCombo.s_LastDialogParameters["link"]);

				game.Tap(social.m_Buttons[3]);
				Assert.StartsWith("mailto:", EngineHost.OpenedURLs.Single());
				Assert.Equal(new[] { "Facebook=1", "Email=1" }, SCR_StatManager.Instance().m_Entries);
			}
		}
	}
}
