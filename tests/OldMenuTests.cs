// The older menu generations: the navigator's 3D menu (job 35) and the credits scene (job 36), through
// the example's OldMainMenu and CreditsScene; the second and third generation's controllers (job 37) in
// scenes built here, as no example scene holds them.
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
			GameObject cam = Build.Go("Main Camera");
			cam.tag = "MainCamera";
			cam.AddComponent<Camera>();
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
	}
}
