// Jobs 19-23: waves, an enemy's chase, attack and death, the other kinds, the boss and the difficulty
// change, each in the level that holds it, played with touches on the HUD's rects.
using System;
using UnityEngine;
using Xunit;

namespace Tests
{
	public class EnemyTests
	{
		/// The level started as the menus start it ("currentlevel", then the loading scene), then Play;
		/// difficulty 0 is easy, as the options page saves it.
		static TestGame Playing(int level, int difficulty = -1)
		{
			TestGame game = new TestGame();
			if (difficulty >= 0)
				PlayerPrefs.SetInt("difficulty", difficulty);
			PlayerPrefs.SetInt("currentlevel", level);
			Application.LoadLevel("LoadingScene");
			EngineHost.Frames(3);
			game.Run("wait 0.2", Tap(TestGame.Find<SCR_LevelStartPause>().m_PlayButton));
			return game;
		}

		static string At(Component c, float dy = 0)
		{
			Rect r = c.guiTexture.pixelInset;
			return FormattableString.Invariant($"{r.center.x} {r.center.y + dy * r.height * 0.5f}");
		}

		static string Tap(Component c) { return "tap " + At(c); }

		static SCR_HUD Hud() { return TestGame.Find<SCR_HUD>(); }

		static SCR_PlayerStats Stats() { return GameObject.Find("Player").GetComponent<SCR_PlayerStats>(); }

		static SCR_Enemy_SpawnController Waves() { return GameObject.Find("EnemySpawnController").GetComponent<SCR_Enemy_SpawnController>(); }

		static int Enemies() { return SCR_EnemyManager.Instance().GetEnemyCount(); }

		/// Reloads, then holds the shoot button.
		static void Fire(TestGame game, float seconds)
		{
			game.Run(Tap(Hud().m_ReloadButton), "touch " + At(Hud().m_ShootButton), "wait " + seconds, "release");
		}

		[Fact]
		public void AWaveSpawnsFromThePrefabEndsWhenAllAreDeadAndPaysItsMoney()
		{
			using (TestGame game = Playing(1, 0))
			{
				Fire(game, 3);
				game.Run("wait 21");
				Assert.Equal("1", Waves().m_WaveCounter.text);
				game.Run("wait 2");
				Assert.Equal("ENE_Enemy_Base(Clone)", TestGame.Find<SCR_Enemy_Base>().name);

				for (int i = 0; i < 8 && Waves().m_EnemiesLeft.gameObject.active; i++)
					Fire(game, 3);
				Assert.False(Waves().m_EnemiesLeft.gameObject.active);
				Assert.Equal(0, Enemies());
				int money = Stats().GetMoney();

				game.Run("wait 10");
				Assert.Equal("2", Waves().m_WaveCounter.text);
				Assert.Equal(money + 100, Stats().GetMoney());
			}
		}

		[Fact]
		public void JillsOfTheWavesBeforeJillCanRunAtWaveWalk()
		{
			using (TestGame game = Playing(2))
			{
				Fire(game, 6);
				// The rolls of this seed make the first wave's first enemy a Jill of those that run.
				EngineHost.Seed(3);
				game.Run("wait 28");
				Assert.Equal("1", Waves().m_WaveCounter.text);
				Assert.Equal(75 / 20f, GameObject.Find("Enemy_Jill(Clone)").GetComponent<SCR_Enemy_Base>().m_Pather.moveSpeed);
			}
		}

		[Fact]
		public void AnEnemyInReachHurtsThePlayerAndDiesForScoreMoneyAndKillcount()
		{
			using (TestGame game = Playing(1))
			{
				game.Run("wait 4");
				Assert.Equal(85, Stats().m_CurrentHealth);

				// The hit shakes the camera for half a second, as far as the billboard's bump shake
				// (SCR_Ad_Drop sets the amplitude), which throws the first shot off: it fires a second longer.
				Fire(game, 5);
				Assert.Equal(100, Stats().GetScore());
				Assert.Equal(10, Stats().GetMoney());
				Assert.Equal(1, PlayerPrefs.GetInt("killcount"));
				game.Run("wait 1.5");
				Assert.Null(GameObject.Find("ENE_Enemy_Base(Clone)"));
				Assert.Equal(0, Enemies());
			}
		}

		[Fact]
		public void AKilledFlyerLeavesItsWave()
		{
			using (TestGame game = Playing(4))
			{
				game.Run("wait 1");
				Assert.Equal(1.5f, GameObject.Find("ENE_Enemy_Flying(Clone)").transform.position.y);

				Fire(game, 5);
				game.Run("wait 2");
				Assert.Null(GameObject.Find("ENE_Enemy_Flying(Clone)"));
				Assert.Equal(0, Enemies());
				Assert.NotEqual("0", Waves().m_WaveCounter.text);
			}
		}

		[Fact]
		public void AFlyingShooterShootsOncePerAttackTime()
		{
			using (TestGame game = Playing(5))
			{
				game.Run("wait 3");
				Assert.Equal(100 - 2 * 15, Stats().m_CurrentHealth);
			}
		}

		[Fact]
		public void TheTriggerWakesItsEnemiesWhenThePlayerWalksIn()
		{
			using (TestGame game = Playing(3))
			{
				GameObject police = GameObject.Find("Enemy_Police(Clone)");
				Vector3 start = police.transform.position;
				game.Run("wait 2");
				Assert.Equal(start, police.transform.position);

				game.Run("touch " + At(Hud().m_LeftStick, 0.9f), "wait 1.5", "release", "wait 1");
				Assert.True(police.transform.position.z < start.z - 2);
			}
		}

		[Fact]
		public void TheSpawnerSendsItsSetAgainOnceItsEnemiesAreGone()
		{
			using (TestGame game = Playing(7, 0))
			{
				GameObject first = GameObject.Find("Enemy_Mortimer(Clone)");
				Assert.NotNull(GameObject.Find("Enemy_Police(Clone)"));

				Fire(game, 6);
				Assert.True(first == null);
				game.Run("wait 2");
				Assert.NotNull(GameObject.Find("Enemy_Mortimer(Clone)"));
				Assert.NotNull(GameObject.Find("Enemy_Police(Clone)"));
			}
		}

		[Fact]
		public void TheBossIgnoresShotsBeforeItsBattleSummonsAtThreeQuartersAndItsDeathOpensTheDoor()
		{
			using (TestGame game = Playing(12, 0))
			{
				SCR_Enemy_Boss boss = TestGame.Find<SCR_Enemy_Boss>();
				Fire(game, 1.5f);
				Assert.Equal(400, boss.m_Health);

				game.Run("send Enemy_Boss StartBattle");
				Fire(game, 3);
				Assert.Equal(2, boss.m_Stage);
				Assert.Equal(300, boss.m_Health);
				game.Run("wait 4");
				Assert.NotNull(GameObject.Find("Enemy_Jill(Clone)"));

				// Fire as Fire(game, 7) does, stopping a tenth of a second after the killing shot.
				for (int i = 0; i < 30 && boss.m_Health > 0; i++)
				{
					game.Run(Tap(Hud().m_ReloadButton), "touch " + At(Hud().m_ShootButton));
					for (int t = 0; t < 70 && boss.m_Health > 0; t++)
						game.Run("wait 0.1");
					game.Run("release");
				}
				// The killing shot leaves the death clip playing; the boss goes when it ends.
				Assert.True(boss && boss.m_Animation.IsPlaying("ANI_Death02_Shared"));
				Assert.False(GameObject.Find("SecretDoor").collider.enabled);
				game.Run("wait 1");
				Assert.False(boss);
			}
		}

		[Fact]
		public void ADifficultyChangeInThePauseOptionsChangesEnemySpeedAndDamageAndEnemiesMoan()
		{
			using (TestGame game = Playing(1))
			{
				SCR_Enemy_Base enemy = TestGame.Find<SCR_Enemy_Base>();
				float speed = enemy.m_Pather.moveSpeed;

				game.Run(Tap(Hud().m_PauseButton));
				SCR_Menu04_Page_PauseMain main = TestGame.Find<SCR_Menu04_Page_PauseMain>();
				game.Tap(main.m_Buttons[2]);
				game.Tap(TestGame.Find<SCR_Menu04_Page_PauseOptions>().m_Buttons[3]);

				Assert.Equal(speed - (85 - 75) / 20f, enemy.m_Pather.moveSpeed, 3);
				Assert.Equal(10, enemy.m_DamageAmount);
				Assert.Equal(0, PlayerPrefs.GetInt("difficulty"));

				// Resumed, the enemy manager moans now and then from the enemies' places.
				game.Tap(TestGame.Find<SCR_Menu04_Page_PauseOptions>().m_Buttons[7]);
				game.Run("wait 8");
				Assert.Contains(EngineHost.SoundsPlayed, s => s.StartsWith("SFX_Moan"));
			}
		}
	}
}
