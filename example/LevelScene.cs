// Scenes 2..13, Level001..Level012: one builder, the level number as parameter. The player with the
// first-person kit and its camera, the touch HUD, the game manager with the pause menu and the end
// splash, the start screen, the managers, the spawn controller, the ad billboards and the level's
// enemies (LevelEnemies).
// The objects the menus keep over scene loads (PlayerInventory, GameCenter, MAN_AudioManager...)
// come from the main menu.
using UnityEngine;

namespace Example
{
	public static class LevelScene
	{
		/// Where the player starts.
		static readonly Vector3 c_PlayerStart = new Vector3(0, 1, 0);

		public static void BuildLevel(int level)
		{
			GameObject spawn = Build.Go("PlayerSpawn");
			spawn.tag = "PlayerSpawn";
			spawn.transform.position = c_PlayerStart;
			Camera playCamera = Player();
			Transform hud = Hud();
			Managers();
			Spawner(hud);
			GameManager(playCamera);
			StartScreen();
			Ads(level);
			LevelEnemies.Setup(level);
			LevelObjects.BuildLevel(level);
		}

		/// The player: stats, controls, radar and the kit, with the camera (and weapon holder) at eye height.
		static Camera Player()
		{
			GameObject player = Build.Go("Player");
			player.tag = "Player";
			player.transform.position = c_PlayerStart;
			player.AddComponent<CharacterController>();
			SCR_PlayerStats stats = player.AddComponent<SCR_PlayerStats>();
			SCR_PlayerControl control = player.AddComponent<SCR_PlayerControl>();
			SCR_Radar radar = player.AddComponent<SCR_Radar>();
			player.AddComponent<vp_FPInput>();
			player.AddComponent<vp_FPPlayerEventHandler>();
			vp_SimpleInventory inventory = player.AddComponent<vp_SimpleInventory>();

			GameObject eye = Build.Go("PlayerCamera", player.transform, new Vector3(0, 0.5f, 0));
			eye.tag = "MainCamera";
			Camera camera = eye.AddComponent<Camera>();
			vp_FPCamera fpCamera = eye.AddComponent<vp_FPCamera>();
			fpCamera.ShakeAmplitude = new Vector3(2, 2, 0);
			SCR_CameraEffects effects = eye.AddComponent<SCR_CameraEffects>();
			effects.m_ShakeAmplitude = 0.02f;
			effects.m_ShakeFrequency = 0.05f;
			GameObject holder = Build.Go("WeaponHolder", eye.transform, new Vector3(0.3f, -0.3f, 0.5f));
			// The weapon in hand, whose clip and bag the HUD's ammo label shows.
			control.m_CurrentWeapon = Build.Go("WPN_InHand", holder.transform).AddComponent<SCR_Weapon_Base>();

			stats.m_StartHealth = 100;
			stats.m_PainClip = Build.Clip("SFX_Pain");
			stats.m_Weapons = new SCR_Weapon_Base[0];
			stats.m_CameraScript = fpCamera;
			stats.m_FancyInventory = inventory;
			stats.m_SlowmoTime = 5;

			control.m_LookSpeed = new Vector2(1, 1);
			control.m_GrenadeForce = 90;
			control.m_CamBobHeight = 0.05f;
			control.m_CamBobSpeed = 0.5f;
			control.m_StepTime = 0.4f;
			control.m_StepSounds = Build.Clips("SFX_Step", 3, 0.3f);

			radar.m_RadarSearchTime = 0.5f;
			radar.m_RadarRange = 49;
			return camera;
		}

		/// The touch HUD. Its Start lays everything out; only the sticks' and the radar's sizes are read.
		static Transform Hud()
		{
			SCR_HUD hud = Build.Go("GUI_HUD").AddComponent<SCR_HUD>();
			Transform t = hud.transform;
			hud.m_Crosshair = Build.Gui("Crosshair", t).guiTexture;
			hud.m_CrosshairNeutral = hud.m_Crosshair.texture;
			hud.m_CrosshairEnemy = Build.Tex("CrosshairEnemy");
			hud.m_BloodSplat = Build.Gui("BloodSplat", t).guiTexture;
			hud.m_BloodSplat.enabled = false;
			hud.m_HUDFader = Build.Gui("Fader", t).guiTexture;
			hud.m_HUDFader.color = new Color(0, 0, 0, 0);
			hud.m_HUDbar = Build.Gui("HUDBar", t).guiTexture;
			hud.m_HUDTopBar = Build.Gui("HUDTopBar", t).guiTexture;
			hud.m_HUDGrenadeBar = Build.Gui("HUDGrenadeBar", t).guiTexture;

			hud.m_LeftStick = Build.Gui<SCR_Joystick>("LeftStick", t);
			hud.m_RightStick = Build.Gui<SCR_Joystick>("RightStick", t);
			hud.m_LeftStick.guiTexture.pixelInset = hud.m_RightStick.guiTexture.pixelInset = new Rect(0, 0, 100, 100);
			hud.m_LeftStickOuter = Build.Gui("LeftStickOuter", t).guiTexture;
			hud.m_RightStickOuter = Build.Gui("RightStickOuter", t).guiTexture;

			hud.m_ShootButton = Build.Gui<SCR_TapButton>("ShootButton", t);
			hud.m_ReloadButton = Build.Gui<SCR_TapButton>("ReloadButton", t);
			hud.m_PauseButton = Build.Gui<SCR_TapButton>("PauseButton", t);
			hud.m_WeaponSilhouette = Build.Gui<SCR_TapButton>("WeaponSilhouette", t);
			hud.m_AmmoTypeButton = Build.Gui<SCR_TapButton>("AmmoTypeButton", t);
			hud.m_FragButton = Build.Gui<SCR_TapButton>("GrenadeSlot01", t);
			hud.m_PotatoButton = Build.Gui<SCR_TapButton>("GrenadeSlot02", t);
			hud.m_FlareButton = Build.Gui<SCR_TapButton>("GrenadeSlot03", t);
			hud.m_SlowmoButton = Build.Gui<SCR_TapButton>("SlowmoButton", t);
			hud.m_ActionButton = Build.Gui<SCR_TapButton>("ActionButton", t);
			// The interact button's children in the order the HUD reads them: label, purchase icon, objective.
			hud.m_InteractButton = Build.Gui<SCR_TapButton>("InteractButton", t);
			Build.Text("InteractText", hud.m_InteractButton.transform);
			Build.Gui("InteractIcon", hud.m_InteractButton.transform);
			Build.Text("ObjectiveText", hud.m_InteractButton.transform);
			// Where it slides to while hidden: a tenth of the screen up, at the depth it slides at.
			hud.m_InteractButton.transform.position = new Vector3(0, 0.1f, 1);

			hud.m_AmmoDisplay = Build.Text("AmmoDisplay", t);
			hud.m_HealthAmount = Build.Text("HealthAmount", t);
			hud.m_ScoreAmount = Build.Text("ScoreAmount", t);
			hud.m_AmmoName = Build.Text("AmmoName", t);
			hud.m_GoldDisplay = Build.Text("GoldDisplay", t);
			hud.m_SlowmoCountDisplay = Build.Text("SlowmoCount", t);
			hud.m_GrenadeCountDisplay = new GUIText[] { Build.Text("GrenadeCount01", t), Build.Text("GrenadeCount02", t), Build.Text("GrenadeCount03", t) };

			hud.m_AmmoTypeTextures = Build.Texs("AmmoType", 4);
			hud.m_GrenadeTypeTextures = Build.Texs("GrenadeType", 4);
			hud.m_BuyTextures = Build.Texs("Buy", 2);
			hud.m_BarFonts = Build.Fonts("BarFont");
			hud.m_GrenadeFonts = Build.Fonts("GrenadeFont");
			hud.m_NormalColor = new Color(0.5f, 0.5f, 0.5f, 0.5f);
			hud.m_Transparent = new Color(0.5f, 0.5f, 0.5f, 0);

			GameObject radar = Build.Go("HUD_Radar", t);
			radar.AddComponent<GUITexture>().texture = EngineHost.BlankTexture("HUD_Radar", 128, 128);
			radar.guiTexture.pixelInset = new Rect(0, 0, 128, 128);
			hud.m_Radar = radar.guiTexture;
			Build.Text("HUD_ScoreIndicator", t).gameObject.AddComponent<SCR_ScoreIndicator>();
			return t;
		}

		/// The managers found by name. Level goals are left to the level's puzzles (none here).
		static void Managers()
		{
			Build.Go("MAN_InputManager").AddComponent<SCR_InputManager>();
			((GameObject)Object.Instantiate(Resources.Load("Prefabs/Managers/MAN_AdManager"))).name = "MAN_AdManager";

			SCR_DecalManager decals = Build.Go("MAN_DecalManager").AddComponent<SCR_DecalManager>();
			decals.m_MaxDecals = 8;
			decals.m_DecalObj = EngineHost.Prefab(() => Build.Go("HitObject").AddComponent<SCR_HitObject>().gameObject);

			SCR_EnemyManager enemies = Build.Go("MAN_EnemyManager").AddComponent<SCR_EnemyManager>();
			enemies.m_MaxEnemies = 7;
			enemies.m_AmbientMoans = Build.Clips("SFX_Moan", 2, 2);
			enemies.m_AmbientTime = 8;

			GameObject puzzles = Build.Go("MAN_PuzzleManager");
			puzzles.AddComponent<GUIText>();
			SCR_PuzzleManager pm = puzzles.AddComponent<SCR_PuzzleManager>();
			pm.m_Fonts = Build.Fonts("GoalFont");
			pm.m_PuzzleCompleteSplash = Build.Gui("PuzzleCompleteSplash", puzzles.transform);
			pm.m_Backbutton = Build.Gui<SCR_TapButton>("GoalBack", pm.m_PuzzleCompleteSplash.transform);
			pm.m_GoalName = Build.Text("GoalName", pm.m_PuzzleCompleteSplash.transform);
			pm.m_GoalTime = Build.Text("GoalTime", pm.m_PuzzleCompleteSplash.transform);
			pm.m_GoalReward = Build.Text("GoalReward", pm.m_PuzzleCompleteSplash.transform);
		}

		/// Waves of ENE_Enemy_Base from two spawn points, the first 20 seconds after the field is clear.
		static void Spawner(Transform hud)
		{
			SCR_Enemy_SpawnController spawner = Build.Go("EnemySpawnController").AddComponent<SCR_Enemy_SpawnController>();
			Transform t = spawner.transform;
			spawner.m_SpawnLocations = new Transform[] { Build.Go("SpawnPoint01", t, new Vector3(-10, 0, 20)).transform, Build.Go("SpawnPoint02", t, new Vector3(10, 0, 20)).transform };
			// Its labels are on the HUD, which hides them with itself.
			spawner.m_WaveCounter = Build.Text("WaveCounter", hud);
			spawner.m_EnemiesLeft = Build.Text("EnemiesLeft", hud);
			spawner.m_NumToSpawn = 2;
			spawner.m_SpawnTime = 2;
			spawner.m_WaveTime = 10;
			spawner.m_WaveCheckTime = 1;
			spawner.m_MoneyPerWave = 100;
			spawner.m_DefaultWeight = 100;
			spawner.m_SecondaryEnemies = new string[0];
			spawner.m_SecondaryWeights = new int[0];
			spawner.waveEndSFX = Build.Clip("SFX_WaveEnd");
		}

		/// The game manager with the revive splash, the pause menu and the end splash under it.
		static void GameManager(Camera playCamera)
		{
			GameObject go = Build.Go("MAN_GameManager");
			go.AddComponent<GUIText>();
			SCR_GameManager gm = go.AddComponent<SCR_GameManager>();
			gm.m_LevelMusic = Build.Clip("MUS_Level", 60);
			gm.m_PlayCamera = playCamera;
			gm.m_PauseCamera = Build.Go("PauseCamera", go.transform).AddComponent<Camera>();
			gm.m_PauseCamera.enabled = false;
			Build.Gui("ReviveSplash", go.transform).SetActive(false);
			gm.m_PauseMenu = PauseMenu(go.transform);
			gm.m_EndSplash = EndSplash(go.transform);
		}

		/// The pause menu's pages in the order its buttons switch to: 0 PauseMain, 1 PauseOptions, 2 PauseStats.
		static SCR_PauseMenu PauseMenu(Transform parent)
		{
			SCR_PauseMenu menu = Build.Go("PauseMenu", parent).AddComponent<SCR_PauseMenu>();
			menu.m_ButtonPressed = Build.Clip("SFX_ButtonPressed", 0.2f);
			menu.m_ButtonReleased = Build.Clip("SFX_ButtonReleased", 0.2f);

			// PauseMain: 0 to menu, 1 achievements (in the tutorial place), 2 options, 3 stats (in the
			// quit-to-desktop place, which a phone lacks), 4 restart, 5 resume, then the dialog's yes/no.
			SCR_Menu04_Page_PauseMain main = Build.Gui<SCR_Menu04_Page_PauseMain>("PausePage_Main", menu.transform);
			main.goals = Build.Text("Goals", main.transform);
			main.m_Fonts = Build.Fonts("PauseFont");
			SCR_Menu04_Confirm confirm = Build.Gui<SCR_Menu04_Confirm>("ConfirmDialog", main.transform);
			confirm.m_Yes = Button<SCR_Menu04_Button_Confirm>("Yes", confirm.transform);
			((SCR_Menu04_Button_Confirm)confirm.m_Yes).m_Yes = true;
			confirm.m_No = Button<SCR_Menu04_Button_Confirm>("No", confirm.transform);
			main.m_ConfirmButton = confirm;
			main.m_Buttons = new SCR_Menu04_Button[]
			{
				Button<SCR_Menu04_Button_Pause_MainMenu>("ToMenu", main.transform),
				Button<SCR_Menu04_Button_Pause_Achievement>("Achievements", main.transform),
				SwitchPage("Options", main.transform, 1),
				SwitchPage("Stats", main.transform, 2),
				Button<SCR_Menu04_Button_Pause_Restart>("Restart", main.transform),
				Button<SCR_Menu04_Button_UnPause>("Resume", main.transform),
				confirm.m_Yes,
				confirm.m_No,
			};

			// PauseOptions: 0 back, 1 sound, 2 invert look, 3-5 difficulty, 6 sensitivity slider, 7 resume.
			SCR_Menu04_Page_PauseOptions options = Build.Gui<SCR_Menu04_Page_PauseOptions>("PausePage_Options", menu.transform);
			options.m_DiffOverlay = Build.Gui("DifficultyOverlay", options.transform).guiTexture;
			options.m_DiffOverlayTexs = Build.Texs("Difficulty", 3);
			SCR_Menu04_Button_SoundToggle sound = Button<SCR_Menu04_Button_SoundToggle>("Sound", options.transform);
			sound.m_Overlay = Build.Texs("SoundOnOff", 2);
			SCR_Menu04_Button_InvertToggle invert = Button<SCR_Menu04_Button_InvertToggle>("Invert", options.transform);
			invert.m_Overlay = Build.Texs("InvertOnOff", 2);
			sound.m_Debug = invert.m_Debug = true;
			SCR_Menu04_Button_Slider slider = Button<SCR_Menu04_Button_Slider>("Sensitivity", options.transform);
			slider.m_Min = 0.4218f;
			slider.m_Max = 0.4218f + 0.44335f;
			Build.Gui("SensitivityKnob", slider.transform).guiTexture.pixelInset = new Rect(0, 0, 49, 37);
			options.m_Buttons = new SCR_Menu04_Button[] { SwitchPage("Back", options.transform, 0), sound, invert, Difficulty(options.transform, 0), Difficulty(options.transform, 1), Difficulty(options.transform, 2), slider, Button<SCR_Menu04_Button_UnPause>("Resume", options.transform) };

			SCR_Menu04_Page_PauseStats stats = Build.Gui<SCR_Menu04_Page_PauseStats>("PausePage_Stats", menu.transform);
			stats.m_LevelName = Build.Text("LevelName", stats.transform);
			stats.m_WaveNumber = Build.Text("WaveNumber", stats.transform);
			stats.m_TimePlayed = Build.Text("TimePlayed", stats.transform);
			stats.m_Score = Build.Text("Score", stats.transform);
			stats.m_Kills = Build.Text("Kills", stats.transform);
			stats.m_Headshots = Build.Text("Headshots", stats.transform);
			stats.m_Fonts = Build.Fonts("PauseFont");
			stats.m_Buttons = new SCR_Menu04_Button[] { SwitchPage("Back", stats.transform, 0) };

			menu.m_Pages = new SCR_Menu04_Page[] { main, options, stats };
			return menu;
		}

		static T Button<T>(string name, Transform parent) where T : SCR_Menu04_Button
		{
			return Build.Gui<T>(name, parent);
		}

		static SCR_Menu04_Button SwitchPage(string name, Transform parent, int page)
		{
			SCR_Menu04_Button_SwitchPage b = Button<SCR_Menu04_Button_SwitchPage>(name, parent);
			b.m_PageToSwitchTo = (eMenuPages)page;
			return b;
		}

		static SCR_Menu04_Button Difficulty(Transform parent, int difficulty)
		{
			SCR_Menu04_Button_Difficulty b = Button<SCR_Menu04_Button_Difficulty>("Difficulty" + difficulty, parent);
			b.m_Diff = difficulty;
			return b;
		}

		/// The end splash: stat labels, the store teaser, and its buttons 0 Again and 1 Menu.
		static GameObject EndSplash(Transform parent)
		{
			SCR_EndLevelSplash splash = Build.Gui<SCR_EndLevelSplash>("EndLevelSplash", parent);
			Transform t = splash.transform;
			splash.m_KillLable = Build.Text("Kills", t);
			splash.m_CashLable = Build.Text("Cash", t);
			splash.m_ScoreLable = Build.Text("Score", t);
			splash.m_TimeLable = Build.Text("Time", t);
			splash.m_HSLable = Build.Text("Headshots", t);
			splash.m_LevelName = Build.Text("LevelName", t);
			splash.m_WaveLable = Build.Text("Waves", t);
			splash.m_Textures = Build.Texs("EndSplash", 1);
			splash.m_Fonts = Build.Fonts("EndFont");
			splash.m_AdFonts = Build.Fonts("EndAdFont");
			splash.m_AdList = new string[] { "New guns are in!", "Stock up on grenades!" };
			splash.m_AdText = Build.Text("StoreAdText", t);
			splash.m_StoreAd = Build.Gui("StoreAd", t).guiTexture;
			splash.m_Buttons = new SCR_Menu04_Button[] { Button<SCR_Menu04_Button_EndSplashAgain>("Again", t), Button<SCR_Menu04_Button_EndSplashMenu>("Menu", t) };
			return splash.gameObject;
		}

		/// The start screen: loading bar while the ads load, then the Play button.
		static void StartScreen()
		{
			GameObject go = Build.Gui("LevelStartPause");
			SCR_LevelStartPause start = go.AddComponent<SCR_LevelStartPause>();
			start.GUItexture = go.guiTexture;
			start.m_LoadingBar_Background = Build.Gui("LoadingBarBackground", go.transform).guiTexture;
			start.m_LoadingBar = Build.Gui("LoadingBar", go.transform).guiTexture;
			start.m_PlayButton = Build.Gui<SCR_TapButton>("PlayButton", go.transform);
		}

		/// The level's billboards, named as the ad files of the level ("L<level>..._<name>").
		static void Ads(int level)
		{
			SCR_AdDemo ads = Build.Go("Ads").AddComponent<SCR_AdDemo>();
			ads.m_Ads = new GameObject[2];
			for (int i = 0; i < ads.m_Ads.Length; i++)
			{
				ads.m_Ads[i] = Build.Go("L" + level + "Ad0" + (i + 1), ads.transform, new Vector3(-8 + 16 * i, 3, 30));
				ads.m_Ads[i].AddComponent<MeshRenderer>();
			}
		}
	}
}
