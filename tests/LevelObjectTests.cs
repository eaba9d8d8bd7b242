// Jobs 24-30: the level objects as the player meets them, walking into their triggers with the left
// stick and tapping the HUD's interact button; the numpad and the combination lock through the game
// manager's ActivatePuzzle, as a scene trigger reaches it.
using System;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

namespace Tests
{
	public class LevelObjectTests
	{
		/// The level started as the menus start it ("currentlevel", then the loading scene), the ads
		/// loaded, then Play; with saved values (e.g. the options' invulnerability) set before.
		static TestGame Playing(int level, params (string key, int value)[] saved)
		{
			TestGame game = new TestGame();
			foreach ((string key, int value) in saved)
				PlayerPrefs.SetInt(key, value);
			PlayerPrefs.SetInt("currentlevel", level);
			Application.LoadLevel("LoadingScene");
			EngineHost.Frames(3);
			game.Run("wait 0.2", Tap(TestGame.Find<SCR_LevelStartPause>().m_PlayButton));
			return game;
		}

		static readonly (string, int) Invulnerable = ("Invuln", 1);

		static string At(Component c, float dx = 0, float dy = 0)
		{
			Rect r = c.guiTexture.pixelInset;
			return FormattableString.Invariant($"{r.center.x + dx * r.width * 0.5f} {r.center.y + dy * r.height * 0.5f}");
		}

		static string Tap(Component c) { return "tap " + At(c); }

		static SCR_HUD Hud() { return TestGame.Find<SCR_HUD>(); }

		static SCR_PlayerStats Player() { return GameObject.Find("Player").GetComponent<SCR_PlayerStats>(); }

		/// The left stick held at (dx, dy) of its half size for the given seconds: +y walks ahead, -x left.
		static void Walk(TestGame game, float dx, float dy, float seconds)
		{
			game.Run("touch " + At(Hud().m_LeftStick, dx, dy), FormattableString.Invariant($"wait {seconds}"), "release");
		}

		static void Interact(TestGame game) { game.Run(Tap(Hud().m_InteractButton)); }

		/// Reload, then hold the shoot button.
		static void Shoot(TestGame game, float seconds)
		{
			game.Run(Tap(Hud().m_ReloadButton), "touch " + At(Hud().m_ShootButton), FormattableString.Invariant($"wait {seconds}"), "release");
		}

		static int Ammo() { return Player().GetAmmoAmmount(eAmmoTypes.eAT_Normal); }

		/// The code the numpad drew, and a click on a digit's button (1-3 in the upper row, 4-6 below).
		static int[] NumpadCode()
		{
			return (int[])typeof(SCR_Puzzle_Numpad).GetField("AnswerValues", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(TestGame.Find<SCR_Puzzle_Numpad>());
		}

		static string NumpadKey(int digit) { return FormattableString.Invariant($"click {412 + 100 * ((digit - 1) % 3)} {384 + 100 * ((digit - 1) / 3)}"); }

		// ---------------------------------------------------------------- job 24

		[Fact]
		public void PickupsGiveTheirGoodsAndShowTheirIndicators()
		{
			using (TestGame game = Playing(1))
			{
				int ammo = Ammo();
				Walk(game, -0.9f, 0, 0.3f);
				int given = Ammo() - ammo;
				Assert.Contains(given, new[] { 10, 15, 20 });
				Assert.Contains("text    TextIndicator(Clone): \"+" + given + " Ammo!\"", game.Screen());
				Assert.Contains("Indicator0", game.Screen());

				Walk(game, -0.9f, 0, 2);
				Assert.Equal(125, Player().m_CurrentHealth);
				Assert.Equal(5, Player().m_Inventory.m_Grenade03_Count);
				Assert.True(PlayerPrefs.GetInt("GoldAmount") >= 2);
				Assert.True(PlayerPrefs.GetInt("playermoneytotal") >= 5);
				Assert.Single(Player().m_Inventory.m_Coupons);
				Assert.Equal("WPN_Famas(Clone)", Player().m_Weapons[0].name);
				Assert.Contains("TextIndicator(Clone): \"Famas\"", game.Screen());
			}
		}

		[Fact]
		public void PickupsWithoutAnIndicatorStillGiveTheirGoods()
		{
			using (TestGame game = Playing(1))
			{
				// The row of level 1 with no indicator set on any pickup.
				foreach (SCR_Pickup_Base pickup in (SCR_Pickup_Base[])UnityEngine.Object.FindObjectsOfType(typeof(SCR_Pickup_Base)))
					pickup.m_Indicator = null;
				int ammo = Ammo();
				Walk(game, -0.9f, 0, 2.3f);
				Assert.True(Ammo() > ammo);
				Assert.Equal("WPN_Famas(Clone)", Player().m_Weapons[0].name);
				Assert.Null(TestGame.Find<SCR_Pickup_Base>());
			}
		}

		[Fact]
		public void GoldPickedUpAddsToTheGoldSavedBefore()
		{
			using (TestGame game = Playing(1, ("GoldAmount", 20)))
			{
				Walk(game, -0.9f, 0, 1.4f);
				Assert.InRange(PlayerPrefs.GetInt("GoldAmount"), 22, 26);
			}
		}

		// ---------------------------------------------------------------- job 25

		[Fact]
		public void TheSodaMachineTradesScoreForHealthAndASlowMotionCharge()
		{
			using (TestGame game = Playing(2))
			{
				// The enemy ahead, shot dead, pays 100; it hurts the player before it dies.
				Shoot(game, 6);
				Assert.Equal(100, Player().GetTotalScore());
				int health = Player().m_CurrentHealth;

				Walk(game, -0.9f, 0, 0.5f);
				Interact(game);

				Assert.Equal(health + 20, Player().m_CurrentHealth);
				Assert.Equal(85, Player().GetTotalScore());
				Assert.Equal("1", Hud().m_SlowmoCountDisplay.text);
				Assert.Equal(20, PlayerPrefs.GetInt("VendingMachineHealth"));
				Assert.Contains("TextIndicator(Clone): \"+20 health!\"", game.Screen());
			}
		}

		[Fact]
		public void TheGoldMachineSellsAmmoOnlyForEnoughGold()
		{
			using (TestGame game = Playing(2, ("GoldAmount", 20)))
			{
				int ammo = Ammo();
				Walk(game, 0.9f, 0, 0.5f);
				Assert.Equal("20 Gold", Hud().m_GoldDisplay.text);

				Interact(game);
				Assert.Equal(ammo + 20, Ammo());
				Assert.Equal(5, PlayerPrefs.GetInt("GoldAmount"));
				Assert.Equal("5 Gold", Hud().m_GoldDisplay.text);

				Interact(game);
				Assert.Equal(ammo + 20, Ammo());
				Assert.Equal(5, PlayerPrefs.GetInt("GoldAmount"));
			}
		}

		// ---------------------------------------------------------------- job 26

		[Fact]
		public void BumpingTheBillboardDropsAPickupAndShakesTheCamera()
		{
			using (TestGame game = Playing(4, Invulnerable))
			{
				Transform dropPoint = GameObject.Find("DropPoint").transform;
				Walk(game, -0.25f, 0.94f, 7.8f);
				// Not every bump drops something: step back out of its trigger and into it again until one does.
				int bumps = 1;
				while (TestGame.Find<SCR_Pickup_Base>() == null && bumps < 10)
				{
					Walk(game, 0, -0.9f, 0.6f);
					Walk(game, 0, 0.9f, 0.6f);
					bumps++;
				}

				SCR_Pickup_Base drop = TestGame.Find<SCR_Pickup_Base>();
				Assert.NotNull(drop);
				Assert.True(Vector3.Distance(drop.transform.position, dropPoint.position) < 0.5f);
				Assert.Equal(3f, GameObject.Find("Player").GetComponentInChildren<vp_FPCamera>().ShakeSpeed);
				Assert.Equal(bumps, SCR_StatManager.Instance().m_Entries.FindAll(e => e == "AdBump=ad_square_01").Count);

				// A drop starts the reset time, in which a bump rolls nothing; after it, a bump that drops
				// nothing leaves the camera still.
				Walk(game, 0, -0.9f, 0.6f);
				Walk(game, 0, 0.9f, 0.6f);
				Assert.Equal(bumps, SCR_StatManager.Instance().m_Entries.FindAll(e => e == "AdBump=ad_square_01").Count);
				int entries;
				do
				{
					game.Run("wait 10");
					entries = SCR_StatManager.Instance().m_Entries.Count;
					Walk(game, 0, -0.9f, 0.6f);
					Walk(game, 0, 0.9f, 0.6f);
				}
				while (SCR_StatManager.Instance().m_Entries.Count > entries + 1 && ++bumps < 20);
				Assert.Equal("AdBump=ad_square_01", SCR_StatManager.Instance().m_Entries[entries]);
				Assert.Equal(0f, GameObject.Find("Player").GetComponentInChildren<vp_FPCamera>().ShakeSpeed);
			}
		}

		// ---------------------------------------------------------------- job 27

		[Fact]
		public void AShotBarrelHurtsTheEnemyInRangeAndSetsOffTheBarrelNearby()
		{
			using (TestGame game = Playing(8, Invulnerable))
			{
				SCR_Enemy_Base enemy = TestGame.Find<SCR_Enemy_Base>();
				int health = enemy.m_Health;
				Shoot(game, 0.1f);

				Assert.Null(TestGame.Find<SCR_ExplodingBarrel>());
				Assert.Equal(2, PlayerPrefs.GetInt("BarrelCount"));
				Assert.True(enemy.m_Health < health);
				// The crate in both blasts breaks once and drops its one pickup; the zombie pile is cleared.
				Assert.Null(TestGame.Find<SCR_DropCrate>());
				Assert.Single((SCR_Pickup_Health[])UnityEngine.Object.FindObjectsOfType(typeof(SCR_Pickup_Health)));
				Assert.Null(TestGame.Find<SCR_DummyZombie>());
			}
		}

		// ---------------------------------------------------------------- job 28

		[Fact]
		public void DoubleDoorsOpenOnThePlayerAndCloseBehindHim()
		{
			using (TestGame game = Playing(11, Invulnerable))
			{
				SCR_DoubleDoor door = TestGame.Find<SCR_DoubleDoor>();
				Walk(game, 0, 0.9f, 0.5f);
				game.Run("wait 1");
				Assert.True(door.m_DoorA.transform.localPosition.x >= door.m_OpenPosA);
				Assert.True(door.m_DoorB.transform.localPosition.x <= door.m_OpenPosB + 0.1f);

				Walk(game, 0, -0.9f, 1);
				game.Run("wait 1");
				Assert.True(door.m_DoorA.transform.localPosition.x <= 0.75f);
				Assert.True(door.m_DoorB.transform.localPosition.x >= -0.75f);
			}
		}

		// ---------------------------------------------------------------- job 29

		/// Presses the digit on the keypad for each slot that does not show its answer yet (the pad
		/// skips those); the digit for a slot is chosen by the function.
		static void EnterCode(TestGame game, SCR_Puzzle_Keypad keypad, int[] answers, Func<int, int> digit)
		{
			int[] slots = Array.FindAll(new[] { 0, 1, 2 }, k => keypad.m_DisplayTexts[k].text != answers[k].ToString());
			foreach (int k in slots)
			{
				int d = digit(k);
				game.Run("tap " + At(keypad.m_Buttons[d == 0 ? 9 : d - 1]));
			}
		}

		[Fact]
		public void WrongKeypadCodesLockThePadAndTheRightCodeOpensTheSecretDoor()
		{
			using (TestGame game = Playing(2, Invulnerable))
			{
				SCR_Puzzle_Keypad keypad = TestGame.Find<SCR_Puzzle_Keypad>();
				Transform door = GameObject.Find("SecretDoor").transform;
				float closed = door.position.y;
				Walk(game, 0, 0.9f, 0.7f);
				game.Run("wait 1");
				Assert.Contains("KeypadHolder/KeypadDisplay0", game.Screen());

				// The code is the pad's secret; a digit outside it is wrong in every slot.
				int[] answers = (int[])typeof(SCR_Puzzle_Keypad).GetField("m_Answers", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(keypad);
				int wrong = Array.Find(new[] { 0, 1, 2, 3, 4, 5, 6, 7, 8, 9 }, d => Array.IndexOf(answers, d) < 0);
				EnterCode(game, keypad, answers, k => wrong);
				Assert.Contains(keypad.m_DisplayTextures, t => t.color.r == 1 && t.color.g == 0);
				Assert.Equal(0f, keypad.m_WaitTimer);

				for (int i = 0; i < 3; i++)
					EnterCode(game, keypad, answers, k => wrong);
				Assert.True(keypad.m_WaitTimer > 0);
				EnterCode(game, keypad, answers, k => answers[k]);
				Assert.False(keypad.m_PuzzleSolved);

				game.Run("wait 60");
				EnterCode(game, keypad, answers, k => answers[k]);
				game.Run("wait 3");
				Assert.True(keypad.m_PuzzleSolved);
				Assert.Equal(250, Player().GetTotalScore());
				Assert.True(door.position.y >= closed + 6.5f);
				Assert.False(door.collider.enabled);
				Assert.DoesNotContain("KeypadHolder", game.Screen());
			}
		}

		[Fact]
		public void TheDownloadFinishesAfterItsRepairsAndItsDataShowsTheStoryAndSavesTheCollectible()
		{
			using (TestGame game = Playing(1, Invulnerable))
			{
				SCR_Puzzle_Download download = TestGame.Find<SCR_Puzzle_Download>();
				Walk(game, 0.9f, 0, 0.7f);
				game.Run("wait 0.5");
				Assert.Contains("InteractText: \"Start Download\"", game.Screen());
				Interact(game);

				int repairs = 0;
				for (int second = 0; second < 200 && !download.m_PuzzleSolved; second++)
				{
					if (game.Screen().Contains("InteractText: \"Repair\""))
					{
						Interact(game);
						repairs++;
					}
					game.Run("wait 1");
				}
				Assert.True(download.m_PuzzleSolved);
				Assert.True(repairs >= 1);

				// Out of the laptop's reach and back: the data is offered.
				Walk(game, -0.9f, 0, 0.5f);
				Walk(game, 0.9f, 0, 0.5f);
				game.Run("wait 0.5");
				Assert.Contains("InteractText: \"Get Data\"", game.Screen());
				Interact(game);
				Assert.Contains("picture StoryPopup", game.Screen());
				Assert.Equal(0f, Time.timeScale);
				Assert.True(PlayerPrefsX.GetBoolArray("collectiblesArray", false, 12)[0]);

				Interact(game);
				Assert.DoesNotContain("picture StoryPopup", game.Screen());
				Assert.Equal(1f, Time.timeScale);
			}
		}

		[Fact]
		public void PickingUpTheLastRadioSolvesItsPuzzle()
		{
			using (TestGame game = Playing(3, Invulnerable))
			{
				SCR_Puzzle_Pickup_Puzzle radios = TestGame.Find<SCR_Puzzle_Pickup_Puzzle>();
				Walk(game, -0.9f, 0, 0.6f);
				Interact(game);
				Walk(game, -0.9f, 0, 0.5f);
				Interact(game);
				Assert.False(radios.m_PuzzleSolved);

				Walk(game, -0.9f, 0, 0.5f);
				Interact(game);
				Assert.True(radios.m_PuzzleSolved);
				Assert.Equal(0, radios.transform.childCount);
				Assert.Equal(250, Player().GetTotalScore());
			}
		}

		[Fact]
		public void TheNumpadThroughActivatePuzzleEndsTheLevelOnTheRightCode()
		{
			using (TestGame game = Playing(4))
			{
				// Escape resumes neither behind the puzzle nor behind the end splash.
				game.Run("send MAN_GameManager ActivatePuzzle PUZZLE_Numpad", "key Escape");
				Assert.Equal(0f, Time.timeScale);
				Assert.Contains("NumpadBackground", game.Screen());
				Assert.Contains("gui     Button (x:462, y:434, w:100, h:100) \"5\"", game.Screen());

				foreach (int digit in NumpadCode())
					game.Run(NumpadKey(digit));
				Assert.DoesNotContain("gui     Button", game.Screen());
				Assert.True(TestGame.Find<SCR_EndLevelSplash>().m_EndOfGame);
				Assert.Equal("Cellar", TestGame.Find<SCR_EndLevelSplash>().m_LevelName.text);
				game.Run("key Escape");
				Assert.Equal(0f, Time.timeScale);
			}
		}

		[Fact]
		public void TheNumpadClosesAfterItsLastWrongTryAndPaysNothing()
		{
			using (TestGame game = Playing(4))
			{
				game.Run("send MAN_GameManager ActivatePuzzle PUZZLE_Numpad");
				SCR_Puzzle_Numpad numpad = TestGame.Find<SCR_Puzzle_Numpad>();
				// A digit outside the code is wrong in every slot; TryAgain spans the digit rows. Four checks in all.
				string wrong = NumpadKey(Array.Find(new[] { 1, 2, 3, 4, 5, 6 }, d => Array.IndexOf(NumpadCode(), d) < 0));
				for (int i = 0; i < 4; i++)
					game.Run(wrong, wrong, wrong, "click 512 384");
				Assert.DoesNotContain("TryAgain", game.Screen());
				Assert.Equal(1f, Time.timeScale);
				Assert.False(numpad.m_PuzzleSolved);
				Assert.Equal(0, Player().GetTotalScore());
			}
		}

		[Fact]
		public void TheCombinationLockThroughActivatePuzzleOpensOnItsThreeNumbers()
		{
			using (TestGame game = Playing(6))
			{
				game.Run("send MAN_GameManager ActivatePuzzle PUZZLE_ComboLock");
				SCR_Puzzle_ComboLock comboLock = TestGame.Find<SCR_Puzzle_ComboLock>();
				Assert.Equal(0f, Time.timeScale);
				// The readout: the dial's number, then the three numbers of the lock.
				Match m = Regex.Match(game.Screen(), "GUIText: \"(\\d+)--(\\d+)--(\\d+)--(\\d+)\"");
				Assert.True(m.Success, game.Screen());
				float dial = 0;
				for (int i = 0; i < 3; i++)
				{
					// A drag to the right in the upper half turns the dial up, a number per 20 pixels,
					// here to the middle of the number; the wheel left still for a second takes it.
					float number = int.Parse(m.Groups[i + 2].Value) + 0.5f;
					game.Run("touch 500 600", FormattableString.Invariant($"drag {500 + 20 * (number - dial)} 600"), "release", "wait 1.2");
					dial = number;
				}
				Assert.True(comboLock.m_PuzzleSolved);
				Assert.False(comboLock.gameObject.active);
				Assert.Equal(1f, Time.timeScale);
				Assert.Equal(250, Player().GetTotalScore());
			}
		}

		// ---------------------------------------------------------------- job 30

		[Fact]
		public void MeetingTheLevelsGoalsShowsTheGoalScreenPaysThePrizesAndUnlocksTheNextLevel()
		{
			using (TestGame game = Playing(3, Invulnerable))
			{
				// Level 3's goals: its radios and 20 seconds.
				for (int i = 0; i < 3; i++)
				{
					Walk(game, -0.9f, 0, i == 0 ? 0.6f : 0.5f);
					Interact(game);
				}
				int ammo = Ammo();
				Assert.DoesNotContain("PuzzleCompleteSplash", game.Screen());

				game.Run("wait 20");
				Assert.Equal(0f, Time.timeScale);
				Assert.Contains("GoalName: \"Find the radios\"", game.Screen());
				Assert.True(SCR_GameInfo.LoadLevelStatuses()[3]);
				// Besides the puzzle's 250 and the prize's 500: the goals complete the day's two challenges
				// of two goals (1000 each), whose points complete the one of 2731 points.
				Assert.Equal(250 + 500 + 2 * 1000 + 2731, Player().GetTotalScore());
				Assert.Equal(ammo + 100, Ammo());
				Assert.Equal(3 + 12, PlayerPrefs.GetInt("grenadecounteGT_Frag"));

				game.Run(Tap(TestGame.Find<SCR_PuzzleManager>().m_Backbutton));
				Assert.DoesNotContain("PuzzleCompleteSplash", game.Screen());
				Assert.Equal(1f, Time.timeScale);
			}
		}

		[Fact]
		public void ALevelWithOnlyATimeGoalShowsTheGoalScreenAndPaysThePrizes()
		{
			using (TestGame game = new TestGame())
			{
				// Level 3 set up, before its goals are counted, with its time goal alone: no puzzle goal, no puzzle.
				PlayerPrefs.SetInt("Invuln", 1);
				PlayerPrefs.SetInt("currentlevel", 3);
				Application.LoadLevel("Level003");
				SCR_PuzzleManager goals = TestGame.Find<SCR_PuzzleManager>();
				goals.m_PuzzleWin = false;
				goals.m_PuzzleNeeded = null;
				game.Run("wait 0.2");
				game.Run(Tap(TestGame.Find<SCR_LevelStartPause>().m_PlayButton));
				int ammo = Ammo();

				game.Run("wait 20");
				Assert.Equal(0f, Time.timeScale);
				Assert.Contains("PuzzleCompleteSplash", game.Screen());
				Assert.Equal(ammo + 100, Ammo());
				game.Run(Tap(goals.m_Backbutton));
				Assert.Equal(1f, Time.timeScale);
			}
		}
	}
}
