// Jobs 12-18: a level as the player plays it, with touches on the HUD's rects and keys.
using System;
using UnityEngine;
using Xunit;

namespace Tests
{
	public class LevelTests
	{
		/// The game with level 1 started as the menus start it: "currentlevel", then the loading scene.
		static TestGame Level(string savedKey = null, int savedValue = 0)
		{
			TestGame game = new TestGame();
			if (savedKey != null)
				PlayerPrefs.SetInt(savedKey, savedValue);
			PlayerPrefs.SetInt("currentlevel", 1);
			Application.LoadLevel("LoadingScene");
			EngineHost.Frames(3);
			return game;
		}

		/// The level started: the ads loaded, then Play.
		static TestGame Playing(string savedKey = null, int savedValue = 0)
		{
			TestGame game = Level(savedKey, savedValue);
			game.Run("wait 0.2", Tap(TestGame.Find<SCR_LevelStartPause>().m_PlayButton));
			return game;
		}

		/// A point in a HUD element's rect, off its centre by the given part of its half size.
		static string At(Component c, float dx = 0, float dy = 0)
		{
			Rect r = c.guiTexture.pixelInset;
			return FormattableString.Invariant($"{r.center.x + dx * r.width * 0.5f} {r.center.y + dy * r.height * 0.5f}");
		}

		static string Tap(Component c) { return "tap " + At(c); }

		static SCR_HUD Hud() { return TestGame.Find<SCR_HUD>(); }

		static GameObject Player() { return GameObject.Find("Player"); }

		/// Where the radar's dot for a point starts in its 128-pixel texture (GetPixels order): the point's
		/// direction from the player along his right and forward, at a hundredth of its distance (or part).
		static int RadarPixel(Vector3 at, float part = -1)
		{
			Transform player = Player().transform;
			Vector3 to = at - player.position;
			float scale = (part < 0 ? to.magnitude * 0.01f : part) * 128;
			to.Normalize();
			return (int)Math.Round(Vector3.Dot(to, player.forward) * scale + 64) * 128 + (int)Math.Round(Vector3.Dot(to, player.right) * scale + 64);
		}

		[Fact]
		public void PlayStartsTimeWithAWeaponInHand()
		{
			using (TestGame game = Level())
			{
				Assert.Equal(0f, Time.timeScale);
				game.Run("wait 0.2");
				Assert.Contains("LevelStartPause/PlayButton", game.Screen());

				game.Run(Tap(TestGame.Find<SCR_LevelStartPause>().m_PlayButton));

				Assert.Equal(1f, Time.timeScale);
				Assert.DoesNotContain("LevelStartPause", game.Screen());
				Assert.Equal("beretta", Player().GetComponent<vp_SimpleInventory>().CurrentWeapon);
			}
		}

		[Fact]
		public void SticksMoveAndTurnThePlayerAndInvertTiltsTheOtherWay()
		{
			using (TestGame game = Playing("InverControl", -1))
			{
				Vector3 start = Player().transform.position;
				game.Run("touch " + At(Hud().m_LeftStick, 0, 0.9f), "wait 1", "release");
				Assert.InRange(Player().transform.position.z - start.z, 3.5f, 4.5f);

				game.Run("touch " + At(Hud().m_RightStick, 0.9f, 0.9f), "wait 0.5", "release");
				Assert.True(Player().transform.forward.x > 0.5f);
				// Stick up with invert on looks down.
				Assert.True(Player().GetComponentInChildren<vp_FPCamera>().Pitch > 10f);

				// The radar turns with him: facing left of ahead, with the enemy ahead and the goal (the
				// origin) behind to his right, it draws their dots where they lie from his heading, on
				// the one texture it keeps.
				Texture radar = Hud().m_Radar.texture;
				game.Run("touch " + At(Hud().m_RightStick, -0.9f), "wait 1.2", "release", "touch " + At(Hud().m_LeftStick, 0, 0.9f), "wait 1.5", "release");
				game.Run("touch " + At(Hud().m_RightStick, 0.9f), "wait 0.45", "release", "wait 1");
				Color[] dots = ((Texture2D)Hud().m_Radar.texture).GetPixels();
				Assert.Equal(Color.red, dots[RadarPixel(TestGame.Find<SCR_Enemy_Base>().transform.position)]);
				Assert.Equal(Color.green, dots[RadarPixel(Vector3.zero, 0.49f)]);
				Assert.Same(radar, Hud().m_Radar.texture);
			}
		}

		[Fact]
		public void ShotsFromTheLoadedWeaponHurtTheEnemyAhead()
		{
			using (TestGame game = Playing())
			{
				vp_SimpleInventory inventory = Player().GetComponent<vp_SimpleInventory>();
				SCR_PlayerStats stats = Player().GetComponent<SCR_PlayerStats>();
				SCR_Enemy_Base enemy = TestGame.Find<SCR_Enemy_Base>();
				int health = enemy.m_Health;

				game.Run(Tap(Hud().m_ReloadButton));
				Assert.Equal(15, inventory.GetCurrentWeaponStatus().LoadedAmmo);
				Assert.Equal(2500 - 15, stats.GetAmmoAmmount(eAmmoTypes.eAT_Normal));
				Assert.Equal("15/2485", Hud().m_AmmoDisplay.text);

				game.Run("touch " + At(Hud().m_ShootButton), "wait 0.6", "release");
				Assert.Equal(2, stats.m_ShotsFired);
				Assert.Equal(2, stats.m_ShotsHit);
				Assert.Equal(13, inventory.GetCurrentWeaponStatus().LoadedAmmo);
				Assert.Equal("13/2485", Hud().m_AmmoDisplay.text);
				Assert.Equal(health - 2 * 20, enemy.m_Health);

				game.Run(Tap(Hud().m_WeaponSilhouette), Tap(Hud().m_AmmoTypeButton));
				Assert.Equal("famas", inventory.CurrentWeapon);
				Assert.Equal(eAmmoTypes.eAT_ArmorPeircing, inventory.AmmoType);
			}
		}

		[Fact]
		public void AGrenadeCountGoesDownIsSavedAndTheBlastHurtsTheEnemy()
		{
			using (TestGame game = Playing())
			{
				SCR_Enemy_Base enemy = TestGame.Find<SCR_Enemy_Base>();
				int health = enemy.m_Health;

				game.Run(Tap(Hud().m_FragButton));
				Assert.Equal("2", Hud().m_GrenadeCountDisplay[0].text);
				Assert.Equal(2, PlayerPrefs.GetInt("grenadecounteGT_Frag"));

				game.Run("wait 2.5");
				Assert.True(enemy.m_Health < health);
			}
		}

		[Fact]
		public void SlowMotionNeedsACharge()
		{
			using (TestGame game = Playing())
			{
				game.Run(Tap(Hud().m_SlowmoButton));
				Assert.Equal(1f, Time.timeScale);

				game.Run("send Player IncreaseSlowmoCount", Tap(Hud().m_SlowmoButton));
				Assert.Equal(0.5f, Time.timeScale);
				Assert.Equal("0", Hud().m_SlowmoCountDisplay.text);

				game.Run("wait 10");
				Assert.Equal(1f, Time.timeScale);
			}
		}

		[Fact]
		public void PauseResumesAndAsksBeforeGoingToTheMenu()
		{
			using (TestGame game = Playing())
			{
				// The HUD's own pause (the O key) hides the radar and the slow-motion button and count;
				// its unpause brings them back.
				game.Run("send Player IncreaseSlowmoCount", "key O", "key O");
				Assert.Contains("HUD_Radar", game.Screen());
				Assert.Contains("SlowmoCount: \"1\"", game.Screen());
				Assert.True(Hud().m_SlowmoButton.enabled);

				game.Run(Tap(Hud().m_PauseButton));
				Assert.Equal(0f, Time.timeScale);
				SCR_Menu04_Page_PauseMain page = TestGame.Find<SCR_Menu04_Page_PauseMain>();
				game.Tap(page.m_Buttons[5]);
				Assert.Equal(1f, Time.timeScale);

				game.Run("key escape");
				Assert.Equal(0f, Time.timeScale);
				game.Tap(page.m_Buttons[0]);
				Assert.True(page.m_ConfirmButton.gameObject.active);
				game.Tap(page.m_ConfirmButton.m_No);
				Assert.False(page.m_ConfirmButton.gameObject.active);
				Assert.Equal("Level001", Application.loadedLevelName);

				game.Tap(page.m_Buttons[0]);
				game.Tap(page.m_ConfirmButton.m_Yes);
				game.Run("frames 2");
				Assert.Equal("MainMenu", Application.loadedLevelName);
				Assert.Equal(-1, PlayerPrefs.GetInt("currentlevel"));
			}
		}

		[Fact]
		public void ToMenuSavesTheLevelsStatsOnce()
		{
			using (TestGame game = Playing("Invuln", 1))
			{
				game.Run("wait 10", Tap(Hud().m_PauseButton));
				SCR_Menu04_Page_PauseMain page = TestGame.Find<SCR_Menu04_Page_PauseMain>();
				game.Tap(page.m_Buttons[0]);
				game.Tap(page.m_ConfirmButton.m_Yes);
				Assert.InRange(PlayerPrefs.GetFloat("TotalGameTime", 0f), 10, 11);
				// No shot fired: the accuracy stays as it was.
				Assert.Equal(0f, PlayerPrefs.GetFloat("TotalAccuracy", -1f));
			}
		}

		[Fact]
		public void DeathShowsTheEndSplashSavesTheDeathAndMenuReturns()
		{
			using (TestGame game = Playing())
			{
				game.Run("wait 15");
				SCR_EndLevelSplash splash = TestGame.Find<SCR_EndLevelSplash>();
				Assert.NotNull(splash);
				Assert.Equal("0", Hud().m_HealthAmount.text);
				Assert.Equal(1, PlayerPrefs.GetInt("deathcount"));
				Assert.Equal("Research Lab", splash.m_LevelName.text);
				Assert.Equal(0, PlayerPrefs.GetInt("Level01suffKills", -1));

				game.Tap(splash.m_Buttons[1]);
				game.Run("frames 2");
				Assert.Equal("MainMenu", Application.loadedLevelName);
			}
		}

		[Fact]
		public void AHeadshotKillCountsOnceOnTheEndSplashAndInTheSavedStats()
		{
			using (TestGame game = Playing())
			{
				// A little above level, the first shot hits the head of the enemy ahead and kills it.
				game.Run("touch " + At(Hud().m_RightStick, 0, 0.2f), "wait 0.1", "release", Tap(Hud().m_ReloadButton), "wait 1", Tap(Hud().m_ShootButton));
				Assert.Equal(1, PlayerPrefs.GetInt("killcount"));
				// The first wave's enemy kills the player.
				game.Run("wait 40");
				Assert.Equal("1", TestGame.Find<SCR_EndLevelSplash>().m_HSLable.text);
				Assert.Equal(1, PlayerPrefs.GetInt("HScount"));
				Assert.Equal(1, PlayerPrefs.GetInt("Level01HScount"));
			}
		}
	}
}
