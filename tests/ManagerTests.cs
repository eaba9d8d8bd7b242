// Jobs 31-34: achievements, daily and weekly challenges, audio, ads and coupons, run through the menu
// and level 1 with taps on the HUD's and pages' rects.
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using UnityEngine;
using Xunit;

namespace Tests
{
	public class ManagerTests
	{
		static SCR_Menu04_Page Page(eMenuPages page)
		{
			return TestGame.Find<SCR_Menu04_Controller>().m_Pages[(int)page];
		}

		/// Level 1 (or another) started as the menu starts it, then Play once the ads are on the billboards.
		static void StartLevel(TestGame game, int level = 1)
		{
			PlayerPrefs.SetInt("currentlevel", level);
			Application.LoadLevel("LoadingScene");
			EngineHost.Frames(3);
			game.Run("wait 0.2", Tap(TestGame.Find<SCR_LevelStartPause>().m_PlayButton));
		}

		static string Tap(Component c)
		{
			Rect r = c.guiTexture.pixelInset;
			return FormattableString.Invariant($"tap {r.center.x} {r.center.y}");
		}

		static string Hold(Component c)
		{
			Rect r = c.guiTexture.pixelInset;
			return FormattableString.Invariant($"touch {r.center.x} {r.center.y}");
		}

		/// Shoots the enemy straight ahead until it dies, reloading between bursts.
		static void KillAhead(TestGame game, SCR_Enemy_Base enemy)
		{
			SCR_HUD hud = TestGame.Find<SCR_HUD>();
			for (int burst = 0; burst < 20 && enemy.m_Health > 0; burst++)
				game.Run(Tap(hud.m_ReloadButton), Hold(hud.m_ShootButton), "wait 1", "release");
		}

		/// Shoots the enemy ahead a round at a time; the shots that can kill it follow the seed, from
		/// which its death rolls the drop.
		static void KillAhead(TestGame game, SCR_Enemy_Base enemy, int seed)
		{
			SCR_HUD hud = TestGame.Find<SCR_HUD>();
			game.Run(Tap(hud.m_ReloadButton), "wait 1");
			for (int shot = 0; shot < 20 && enemy.m_Health > 0; shot++)
			{
				if (enemy.m_Health <= 20)
					EngineHost.Seed(seed);
				game.Run(Tap(hud.m_ShootButton), "wait 0.4");
			}
		}

		/// The coupon pickup the enemy dropped where it died (level 1 has another among its pickups).
		static SCR_Pickup_Coupon Dropped(SCR_Enemy_Base enemy)
		{
			return Array.Find((SCR_Pickup_Coupon[])UnityEngine.Object.FindObjectsOfType(typeof(SCR_Pickup_Coupon)), c => Vector3.Distance(c.transform.position, enemy.transform.position) < 1);
		}

		/// The four saved challenges of a set ("dailychallenges" or "weeklychallenges").
		static string[] Saved(string set)
		{
			return Enumerable.Range(0, 4).Select(i => string.Join("|", PlayerPrefsX.GetIntArray(set + i))).ToArray();
		}

		/// Another day of today's seven-day block (days 1-7, 8-14...): a new daily set, the weekly set kept.
		static int OtherDayThisWeek()
		{
			int today = DateTime.Now.DayOfYear;
			return (today - 1) % 7 == 0 ? today + 1 : today - 1;
		}

		/// From a level to the main menu through the pause menu.
		static void ToMenu(TestGame game)
		{
			game.Run(Tap(TestGame.Find<SCR_HUD>().m_PauseButton));
			SCR_Menu04_Page_PauseMain pause = TestGame.Find<SCR_Menu04_Page_PauseMain>();
			game.Tap(pause.m_Buttons[0]);
			game.Tap(pause.m_ConfirmButton.m_Yes);
			game.Run("frames 2");
		}

		[Fact]
		public void AKillSetsTheKillAchievementWhichTheMenuPageShows()
		{
			using (TestGame game = new TestGame())
			{
				StartLevel(game);
				KillAhead(game, TestGame.Find<SCR_Enemy_Base>());
				bool[] saved = PlayerPrefsX.GetBoolArray("achievementstatuses");
				Assert.True(saved[(int)eAchievementNames.eAN_Kill_1]);
				Assert.False(saved[(int)eAchievementNames.eAN_Kill_50]);

				ToMenu(game);
				game.Tap(Page(eMenuPages.eMP_Main).m_Buttons[2]);
				game.Tap(Page(eMenuPages.eMP_Challanges).m_Buttons[1]);
				SCR_Menu04_Page_Achievements page = (SCR_Menu04_Page_Achievements)Page(eMenuPages.eMP_Achievements);
				Assert.Equal(new[] { "Achievement1_0", "AchievementLocked" }, page.m_AchievementHolders.Take(2).Select(h => h.texture.name));
			}
		}

		[Fact]
		public void ANewDayGivesNewDailyChallengesAndKillsOfTheNamedTypeCompleteOneAndPayItsScore()
		{
			string data;
			using (TestGame game = new TestGame())
			{
				data = game.DataPath;
				string[] days = Saved("dailychallenges");
				string[] weeks = Saved("weeklychallenges");
				PlayerPrefs.SetInt("ChallengeDay", OtherDayThisWeek());
				// The draws of this seed make the third daily challenge ten kills of base zombies.
				EngineHost.Seed(83);
				game.Tap(Page(eMenuPages.eMP_Main).m_Buttons[2]);
				SCR_Menu04_Page_Challenges page = (SCR_Menu04_Page_Challenges)Page(eMenuPages.eMP_Challanges);
				Assert.Equal("Kill 10 Base Zombies", page.m_Daily[2].text);
				Assert.NotEqual(days, Saved("dailychallenges"));
				Assert.Equal(weeks, Saved("weeklychallenges"));

				PlayerPrefsX.SetBool("Invuln", true);
				StartLevel(game);
				SCR_Enemy_Base enemy = TestGame.Find<SCR_Enemy_Base>();
				for (int kill = 0; kill < 20 && PlayerPrefs.GetInt("killcount") < 10; kill++)
				{
					KillAhead(game, enemy);
					enemy = ((GameObject)UnityEngine.Object.Instantiate(Resources.Load("Prefabs/Enemies/ENE_Enemy_Base"), new Vector3(0, 0, 12), Quaternion.LookRotation(-Vector3.forward))).GetComponent<SCR_Enemy_Base>();
					game.Run("frames 1");
				}
				Assert.Contains("ChallengePopup: \"Kill 10 Base Zombies\\ncompleted\"", game.Screen());
				Assert.Equal(new[] { 0, 0, 10, 10, 100, 1 }, PlayerPrefsX.GetIntArray("dailychallenges2"));
				Assert.Equal((10 * 100 + 100).ToString(), TestGame.Find<SCR_HUD>().m_ScoreAmount.text);
				EngineHost.Quit();
			}
			using (TestGame game = new TestGame(data))
			{
				game.Tap(Page(eMenuPages.eMP_Main).m_Buttons[2]);
				SCR_Menu04_Page_Challenges page = (SCR_Menu04_Page_Challenges)Page(eMenuPages.eMP_Challanges);
				Assert.True(SCR_ChallengeManager.Instance().m_DailyChallenges[2].m_ChallengeCompleted);
				Assert.Equal(page.m_DailyProgressBar[2].pixelInset.width, page.m_DailyProgressBar_Bar[2].pixelInset.width, 1);
			}
		}

		[Fact]
		public void KillsHeadshotsPointsAndGoalsMoveTheirChallengesWhichCompleteOnReachingTheTarget()
		{
			using (TestGame game = new TestGame())
			{
				PlayerPrefs.SetInt("ChallengeDay", OtherDayThisWeek());
				// The draws of this seed make the daily challenges these four kinds.
				EngineHost.Seed(67);
				game.Tap(Page(eMenuPages.eMP_Main).m_Buttons[2]);
				SCR_Menu04_Page_Challenges page = (SCR_Menu04_Page_Challenges)Page(eMenuPages.eMP_Challanges);
				Assert.Equal(new[] { "Kill 34 Zombies", "Collect 4435 points", "Accomplish 1 goals", "Kill with 5 Headshots" }, page.m_Daily.Take(4).Select(t => t.text));

				PlayerPrefsX.SetBool("Invuln", true);
				StartLevel(game, 9);
				// A little above level, the first shot hits the head of the enemy ahead and kills it;
				// 90 seconds meet level 9's time goal.
				SCR_HUD hud = TestGame.Find<SCR_HUD>();
				Rect stick = hud.m_RightStick.guiTexture.pixelInset;
				game.Run(FormattableString.Invariant($"touch {stick.center.x} {stick.center.y + 0.1f * stick.height}"), "wait 0.1", "release");
				game.Run(Tap(hud.m_ReloadButton), "wait 1", Tap(hud.m_ShootButton), "wait 90");
				Assert.Equal(1, PlayerPrefs.GetInt("killcount"));
				// The goal reaches its target of one: it completes and pays 500 points, which count too.
				Assert.Equal(new[] { 1, 100 + 500, 1, 1 }, Enumerable.Range(0, 4).Select(i => PlayerPrefsX.GetIntArray("dailychallenges" + i)[3]));
				Assert.Equal(1, PlayerPrefsX.GetIntArray("dailychallenges2")[5]);
				Assert.Equal("Accomplish 1 goals\ncompleted", TestGame.Find<SCR_ChallengeManager>().m_Popup.m_ChallengeText.text);
			}
		}

		[Fact]
		public void TheFirstCheckInANewWeekGivesNewWeeklyChallengesThoughTheLastWasDaysAgo()
		{
			using (TestGame game = new TestGame())
			{
				string[] weeks = Saved("weeklychallenges");
				// The last day of the week before this one (days 1-7, 8-14...); 0 in the first week.
				PlayerPrefs.SetInt("ChallengeDay", (DateTime.Now.DayOfYear + 6) / 7 * 7 - 7);
				game.Tap(Page(eMenuPages.eMP_Main).m_Buttons[2]);
				Assert.NotEqual(weeks, Saved("weeklychallenges"));
			}
		}

		[Fact]
		public void MusicPlaysPausesAndResumesAndAMuteIsKeptAfterARestart()
		{
			string data;
			using (TestGame game = new TestGame())
			{
				data = game.DataPath;
				AudioSource music = GameObject.Find("MAN_AudioManager").audio;
				Assert.Equal("MUS_Menu", music.clip.name);
				game.Run("wait 61");
				Assert.True(music.isPlaying);

				StartLevel(game);
				Assert.Equal("MUS_Level", music.clip.name);
				KillAhead(game, TestGame.Find<SCR_Enemy_Base>());
				Assert.Contains(EngineHost.SoundsPlayed, s => s.StartsWith("SFX_EnemyDeath"));

				game.Run(Tap(TestGame.Find<SCR_HUD>().m_PauseButton));
				Assert.False(music.isPlaying);
				SCR_Menu04_Page_PauseMain pause = TestGame.Find<SCR_Menu04_Page_PauseMain>();
				game.Tap(pause.m_Buttons[2]);
				SCR_Menu04_Page_PauseOptions options = TestGame.Find<SCR_Menu04_Page_PauseOptions>();
				game.Tap(options.m_Buttons[1]);
				Assert.True(PlayerPrefsX.GetBool("muted"));
				Assert.Equal("SoundOnOff1", options.m_Buttons[1].guiTexture.texture.name);
				Assert.True(options.m_Buttons[1].guiTexture.enabled);
				game.Tap(options.m_Buttons[7]);
				Assert.True(music.isPlaying);
				Assert.Equal(0f, music.volume);
				EngineHost.Quit();
			}
			using (TestGame game = new TestGame(data))
			{
				Assert.True(GameObject.Find("MAN_AudioManager").audio.isPlaying);
				Assert.Equal(0f, AudioListener.volume);
				int heard = EngineHost.SoundsPlayed.Count;
				game.Tap(Page(eMenuPages.eMP_Main).m_Buttons[3]);
				Assert.Equal(heard, EngineHost.SoundsPlayed.Count);
			}
		}

		static int FreePort()
		{
			TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
			listener.Start();
			int port = ((IPEndPoint)listener.LocalEndpoint).Port;
			listener.Stop();
			return port;
		}

		/// The start of a PNG file of the given size: enough for the texture to read its size.
		static byte[] Png(int width, int height)
		{
			byte[] b = { 0x89, (byte)'P', (byte)'N', (byte)'G', 13, 10, 26, 10, 0, 0, 0, 13, (byte)'I', (byte)'H', (byte)'D', (byte)'R', 0, 0, 0, 0, 0, 0, 0, 0, 8, 6, 0, 0, 0 };
			b[19] = (byte)width;
			b[23] = (byte)height;
			return b;
		}

		/// The ad server: the server stand-in for the sync and Debian's pyftpdlib serving FOLDER/Ads over
		/// FTP to the user and password the game sends, with GAME_SERVER and AD_FTP pointing at them.
		sealed class AdServer : IDisposable
		{
			public readonly string Folder = Path.Combine(Path.GetTempPath(), "ad-server-" + Guid.NewGuid().ToString("N"));
			readonly Server.GameServer m_Server;
			readonly Process m_Ftp;

			public AdServer()
			{
				Directory.CreateDirectory(Path.Combine(Folder, "Ads"));
				m_Server = new Server.GameServer(Path.Combine(Folder, "Ads"), FreePort());
				int port = FreePort();
				ProcessStartInfo ftp = new ProcessStartInfo("/usr/bin/python3") { RedirectStandardError = true, RedirectStandardOutput = true };
				foreach (string arg in new[] { "-m", "pyftpdlib", "-i", "127.0.0.1", "-p", port.ToString(), "-d", Folder, "-u", "<ftp-user>", "-P", "<ftp-password>" })
					ftp.ArgumentList.Add(arg);
				m_Ftp = Process.Start(ftp);
				m_Ftp.BeginErrorReadLine();
				m_Ftp.BeginOutputReadLine();
				for (int i = 0; i < 100; i++)
				{
					try
					{
						new TcpClient("127.0.0.1", port).Close();
						break;
					}
					catch (SocketException)
					{
						System.Threading.Thread.Sleep(50);
					}
				}
				Environment.SetEnvironmentVariable("GAME_SERVER", m_Server.BaseUrl);
				Environment.SetEnvironmentVariable("AD_FTP", "ftp://127.0.0.1:" + port + "/");
			}

			public void Dispose()
			{
				Environment.SetEnvironmentVariable("GAME_SERVER", null);
				Environment.SetEnvironmentVariable("AD_FTP", null);
				m_Ftp.Kill();
				m_Ftp.WaitForExit();
				m_Server.Dispose();
				Directory.Delete(Folder, true);
			}
		}

		/// The server offers level 1's first ad; the data folder caches its second one. Returns that folder.
		static string ServedAndCachedAds(AdServer server, TestGame game)
		{
			File.WriteAllBytes(Path.Combine(server.Folder, "Ads", "L1Ad01_sale.png"), Png(4, 2));
			string ads = Path.Combine(game.DataPath, "Ads");
			Directory.CreateDirectory(ads);
			File.WriteAllBytes(Path.Combine(ads, "L1Ad02_old.png"), Png(8, 8));
			return ads;
		}

		[Fact]
		public void TheSyncDownloadsTheLevelsMissingAdDeletesTheDroppedOneAndTheBillboardShowsIt()
		{
			using (AdServer server = new AdServer())
			using (TestGame game = new TestGame())
			{
				string ads = ServedAndCachedAds(server, game);

				game.Run("online");
				StartLevel(game);
				Assert.Equal(new[] { "L1Ad01_sale.png" }, Directory.GetFiles(ads).Select(Path.GetFileName));
				Assert.Equal(Png(4, 2), File.ReadAllBytes(Path.Combine(ads, "L1Ad01_sale.png")));
				Texture shown = GameObject.Find("L1Ad01").renderer.material.mainTexture;
				Assert.Equal("L1Ad01_sale.png", shown.name);
				Assert.Equal(4, shown.width);
			}
		}

		[Fact]
		public void WithoutAConnectionTheBillboardShowsTheCachedAd()
		{
			using (AdServer server = new AdServer())
			using (TestGame game = new TestGame())
			{
				string ads = ServedAndCachedAds(server, game);

				StartLevel(game);
				Assert.Equal(new[] { "L1Ad02_old.png" }, Directory.GetFiles(ads).Select(Path.GetFileName));
				Assert.Equal("L1Ad02_old.png", GameObject.Find("L1Ad02").renderer.material.mainTexture.name);
				Assert.Equal(8, GameObject.Find("L1Ad02").renderer.material.mainTexture.width);

				// The older ad manager's failed download (nothing answers at its URL) keeps its cached copy.
				File.WriteAllBytes(Path.Combine(game.DataPath, "L1Ad02.jpg"), Png(8, 8));
				SCR_AdManager_OLD old = SCR_AdManager_OLD.Instance();
				old.URL = "http://127.0.0.1:" + FreePort() + "/";
				old.Ads = new Texture[1];
				old.StartCoroutine(old.DownloadNewAd(0, "L1Ad02"));
				game.Run("frames 1");
				Assert.Equal(Png(8, 8), File.ReadAllBytes(Path.Combine(game.DataPath, "L1Ad02.jpg")));
				Assert.Null(old.Ads[0]);
			}
		}

		[Fact]
		public void AKilledEnemyDropsACouponFromTheCouponsFolder()
		{
			using (TestGame game = new TestGame())
			{
				File.WriteAllBytes(Path.Combine(game.DataPath, "Coupons", "pizza.png"), Png(4, 4));
				StartLevel(game);
				// The death rolls of this seed drop a coupon, with the first of the three slots.
				SCR_Enemy_Base enemy = TestGame.Find<SCR_Enemy_Base>();
				KillAhead(game, enemy, 35);
				SCR_Pickup_Coupon coupon = Dropped(enemy);
				Assert.Equal("pizza.png", coupon.m_Tex.name);
				Assert.Equal(coupon.m_Tex, coupon.renderer.material.mainTexture);
			}
		}
	}
}
