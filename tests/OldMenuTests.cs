// The older menu generations: the navigator's 3D menu (job 35) and the credits scene (job 36), through
// the example's OldMainMenu and CreditsScene.
using System;
using Example;
using UnityEngine;
using Xunit;

namespace Tests
{
	public class OldMenuTests
	{
		/// A tap on a 3D button where the camera shows it.
		static void Tap3D(TestGame game, string button)
		{
			Vector3 p = Camera.main.WorldToScreenPoint(GameObject.Find(button).transform.position);
			game.Run(FormattableString.Invariant($"tap {p.x} {p.y}"));
		}

		static void Tap(TestGame game, SCR_TapButton button)
		{
			Vector2 c = button.guiTexture.pixelInset.center;
			game.Run(FormattableString.Invariant($"tap {c.x} {c.y}"));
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
	}
}
