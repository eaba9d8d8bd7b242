// What only the older menu generations offer, in scenes registered after the build's scenes:
// "OldMainMenu", the navigator's 3D menu (new game, resume, level list, level info with Start, debug
// menu), and "CreditsScene" (SCR_Constants.c_CreditsScene), which returns to the main menu after its time.
using UnityEngine;

namespace Example
{
	public static class OldMenuScenes
	{
		/// The navigator's 3D buttons in its `buttons` order; subMenus below gives the submenu each opens.
		static readonly string[] Buttons = { "Button_NewGame", "Button_Resume", "Button_LevelSelect", "Button_Level01", "Button_Level02", "Button_Level03", "Button_Debug" };

		public static void Register()
		{
			EngineHost.RegisterScene("OldMainMenu", NavigatorMenu);
			EngineHost.RegisterScene(SCR_Constants.c_CreditsScene, Credits);
		}

		/// The camera looks along +z; the buttons form a row 10 units ahead: on a 1024 x 768 screen their
		/// centres sit at y 584, x 113, 246, 379, 512, 645, 778, 911 (tap points, counted from the bottom).
		/// The navigator's Start lifts button i to 10 + i units above where it was built.
		static void NavigatorMenu()
		{
			GameObject cam = Build.Go("Main Camera");
			cam.tag = "MainCamera";
			cam.AddComponent<Camera>();

			SCR_MainMenuNavigator nav = Build.Go("MainMenuNavigator").AddComponent<SCR_MainMenuNavigator>();
			nav.buttons = new SCR_MenuButton3D[Buttons.Length];

			SCR_NewGameConfirm newGame = Build.Go("NewGameConfirm").AddComponent<SCR_NewGameConfirm>();
			newGame.m_MenuNavigator = nav;
			newGame.m_ConfirmButton = TapButton("Confirm", newGame.transform);
			newGame.m_CancelButton = TapButton("Cancel", newGame.transform);

			SCR_ResumeConfirm resume = Build.Go("ResumeConfirm").AddComponent<SCR_ResumeConfirm>();
			resume.m_MenuNavigator = nav;
			resume.m_ConfirmButton = TapButton("Confirm", resume.transform);
			resume.m_CancelButton = TapButton("Cancel", resume.transform);

			SCR_LevelSelectMenu list = Build.Go("LevelSelectMenu").AddComponent<SCR_LevelSelectMenu>();
			list.m_MenuNavigator = nav;
			list.m_BackButton = TapButton("Back", list.transform);

			// Awake finds LevelName and LevelDesc, so the submenu is built active; the buttons' Start hides it.
			SCR_MenuLevelInfo info = Build.Go("LevelInfo").AddComponent<SCR_MenuLevelInfo>();
			info.m_MenuNavigator = nav;
			Build.Text("LevelName", info.transform);
			Build.Text("LevelDesc", info.transform);
			info.m_BackButton = TapButton("Back", info.transform);
			info.m_StartButton = TapButton("Start", info.transform);

			SCR_DebugMenu debug = Build.Go("DebugMenu").AddComponent<SCR_DebugMenu>();
			debug.m_MenuNavigator = nav;
			debug.m_BackButton = TapButton("Back", debug.transform);

			GameObject[] subMenus = { newGame.gameObject, resume.gameObject, list.gameObject, info.gameObject, info.gameObject, info.gameObject, debug.gameObject };
			for (int i = 0; i < Buttons.Length; i++)
			{
				GameObject go = Build.Go(Buttons[i], null, new Vector3(-6f + 2f * i, 3f - 10f - i, 10f));
				SCR_MenuButton3D button;
				if (i == 0)
					button = go.AddComponent<SCR_NewGameButton>();
				else if (i == 1)
					button = go.AddComponent<ResumeButton>();
				else if (i >= 3 && i <= 5)
				{
					SCR_MenuButtonLevelStart level = go.AddComponent<SCR_MenuButtonLevelStart>();
					level.m_Level = i - 2;
					button = level;
				}
				else
					button = go.AddComponent<SCR_MenuButton3D>();
				go.AddComponent<BoxCollider>().size = new Vector3(1.5f, 1f, 0.5f);
				go.AddComponent<TextMesh>().text = Buttons[i].Substring(7);
				button.m_SubMenu = subMenus[i];
				nav.buttons[i] = button;
			}

			// The shared objects that the levels find, kept over scene loads (the current menu creates them in its Start).
			foreach (string shared in new[] { "GameCenter", "Managers/MAN_AudioManager", "Managers/MAN_ChallengeManager", "Managers/MAN_AdManager" })
				((GameObject)Object.Instantiate(Resources.Load("Prefabs/" + shared))).name = shared.Substring(shared.IndexOf('/') + 1);
		}

		/// A 128 x 64 touch button at the bottom left, unless its menu's Start places it from that size.
		static SCR_TapButton TapButton(string name, Transform parent)
		{
			SCR_TapButton b = Build.Gui<SCR_TapButton>(name, parent);
			b.guiTexture.pixelInset = new Rect(0, 0, 128, 64);
			return b;
		}

		static void Credits()
		{
			Build.Gui("Credits").guiTexture.pixelInset = new Rect(0, 0, Screen.width, Screen.height);
			GUIText text = Build.Text("WinText");
			text.text = "You win!";
			Build.Go("CreditsScene").AddComponent<SCR_CreditsScene>().m_WinText = text;
		}
	}
}
