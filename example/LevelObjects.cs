// The level objects of scenes 2..13 and the goals of each level: pickups, vending machines, the ad
// billboard's drop, exploding barrels, a drop crate and a zombie pile, doors, the puzzles (laptop
// download with its story popup, keypad with its secret door, radios, numpad, combination lock) and
// the puzzle manager's goals. The player starts at (0, 1, 0) facing +z; objects a level's jobs are
// tried on lie in the walk path: ahead (+z), left (-x) or right (+x), out of the way of the enemy
// that comes from ahead (its attack ray stops at any collider but an enemy's).
using UnityEngine;

namespace Example
{
	public static class LevelObjects
	{
		/// Layer 13 is one of the layers the explosion mask holds (8 Enemy, 13, 15, 30): barrels,
		/// crates and zombie piles lie on it so that blasts find them.
		public const int c_DestructableLayer = 13;
		/// Triggers lie on "Ignore Raycast" (2), so that shots pass through them.
		public const int c_TriggerLayer = 2;

		/// Each level's puzzle (0 laptop download, 1 keypad, 2 radios) and its other goals; level 12
		/// is the boss level, whose door the boss opens, with no goals of its own.
		static readonly int[] s_Puzzle = { 0, 1, 2, 0, 1, 2, 0, 1, 2, 0, 1 };
		static readonly int[] s_Kills = { 5, 0, 0, 10, 0, 0, 0, 15, 0, 20, 0 };
		static readonly float[] s_Time = { 0, 0, 20, 0, 60, 0, 0, 0, 90, 0, 0 };
		static readonly int[] s_Waves = { 0, 2, 0, 0, 0, 3, 4, 0, 0, 0, 5 };

		public static void BuildLevel(int level)
		{
			BillboardDrop();
			if (level == 12)
				return;

			int i = level - 1;
			SCR_Puzzle_Base puzzle = s_Puzzle[i] == 0 ? Download(level) : s_Puzzle[i] == 1 ? (SCR_Puzzle_Base)Keypad() : Radios();
			Goals(puzzle, s_Kills[i], s_Time[i], s_Waves[i]);

			switch (level)
			{
			case 1:
				// A row of every pickup to the left, the first at x -2.
				Place("Prefabs/Pickups/Pickup_Ammo", new Vector3(-2, 0.5f, 0));
				Place("Prefabs/Pickups/Pickup_Health", new Vector3(-3, 0.5f, 0));
				Place("Prefabs/Pickups/Pickup_Grenade", new Vector3(-4, 0.5f, 0));
				Place("Prefabs/Pickups/Pickup_Flare", new Vector3(-5, 0.5f, 0));
				Place("Prefabs/Pickups/Pickup_Gold", new Vector3(-6, 0.5f, 0));
				Place(Money(), new Vector3(-7, 0.5f, 0));
				Place("Prefabs/Pickups/Pickup_Coupon", new Vector3(-8, 0.5f, 0));
				Place(WeaponPickup(), new Vector3(-9, 0.5f, 0));
				break;
			case 2:
				SodaMachine(new Vector3(-3, 1, 0));
				GoldMachine(new Vector3(3, 1, 0));
				break;
			case 4:
				Numpad();
				break;
			case 5:
				Door(new Vector3(-6, 1.5f, 6));
				break;
			case 6:
				ComboLock();
				Crate(new Vector3(-3, 0.5f, 3), "Prefabs/Pickups/Pickup_Ammo");
				break;
			case 8:
				// Two barrels ahead, the second in the first one's blast, a crate and a pile of
				// dummy zombies beside them.
				Barrel(new Vector3(0, 0, 6));
				Barrel(new Vector3(2.5f, 0, 8));
				Crate(new Vector3(-2, 0.5f, 6), "Prefabs/Pickups/Pickup_Health");
				ZombiePile(new Vector3(-3, 0, 9));
				break;
			case 11:
				DoubleDoor(new Vector3(0, 1.5f, 4));
				Door(new Vector3(6, 1.5f, 10));
				break;
			}
		}

		/// The puzzle manager's goals: the puzzle always (the goal screen names it), the others when set.
		static void Goals(SCR_Puzzle_Base puzzle, int kills, float time, int waves)
		{
			SCR_PuzzleManager pm = GameObject.Find("MAN_PuzzleManager").GetComponent<SCR_PuzzleManager>();
			pm.m_PuzzleWin = true;
			pm.m_PuzzleNeeded = puzzle;
			pm.m_KillWin = kills > 0;
			pm.m_KillsNeeded = kills;
			pm.m_TimeWin = time > 0;
			pm.m_TimeNeeded = time;
			pm.m_WaveWin = waves > 0;
			pm.m_WavesNeeded = waves;
			pm.m_ScorePrize = 500;
			pm.m_AmmoPrize = 100;
		}

		/// A trigger box on the object (shots pass through it).
		static BoxCollider Trigger(GameObject go, Vector3 size)
		{
			go.layer = c_TriggerLayer;
			BoxCollider box = go.AddComponent<BoxCollider>();
			box.size = size;
			box.isTrigger = true;
			return box;
		}

		// ---------------------------------------------------------------- pickups

		static GameObject Place(string path, Vector3 position)
		{
			return Place(Resources.Load(path), position);
		}

		static GameObject Place(Object prefab, Vector3 position)
		{
			return (GameObject)Object.Instantiate(prefab, position, Quaternion.identity);
		}

		static GameObject Money()
		{
			return EngineHost.Prefab(() =>
			{
				SCR_Pickup_Money p = Prefabs.Pickup<SCR_Pickup_Money>("Pickup_Money");
				p.m_MoneyToGive_MIN = 1;
				p.m_MoneyToGive_MAX = 4;
				return p.gameObject;
			});
		}

		/// A weapon lying on the floor; its name without the "WPN_" prefix is what the indicator shows.
		static GameObject WeaponPickup()
		{
			return EngineHost.Prefab(() =>
			{
				SCR_Pickup_Weapon p = Prefabs.Pickup<SCR_Pickup_Weapon>("Pickup_Weapon");
				SCR_Weapon_Base weapon = Build.Go("WPN_Famas").AddComponent<SCR_Weapon_Base>();
				weapon.m_AmmoInClip = 25;
				weapon.m_AmmoInBag = 50;
				p.m_Weapon = weapon.gameObject;
				return p.gameObject;
			});
		}

		/// The indicator prefab the vending machines show.
		static SCR_TextIndicator Indicator()
		{
			return EngineHost.Prefab(() =>
			{
				GameObject go = Build.Gui("TextIndicator");
				go.AddComponent<GUIText>();
				SCR_TextIndicator indicator = go.AddComponent<SCR_TextIndicator>();
				indicator.m_IndicatorTextures = Build.Texs("Indicator", (int)eIndicatorTypes.eIT_Max);
				return indicator;
			});
		}

		// ---------------------------------------------------------------- vending machines

		/// The soda machine: the flickering machine with its trigger as a child.
		static void SodaMachine(Vector3 position)
		{
			GameObject machine = Build.Go("VendingMachine_Soda");
			machine.transform.position = position;
			machine.AddComponent<MeshRenderer>().material.shader = Shader.Find("Mobile/Diffuse");
			SCR_Pickup_VendingMachine soda = Trigger(Build.Go("VendingTrigger", machine.transform, Vector3.zero), new Vector3(2, 2, 2)).gameObject.AddComponent<SCR_Pickup_VendingMachine>();
			soda.m_Indicator = Indicator();
			soda.m_VendingSound = Build.Clip("SFX_Vending");
			soda.m_Texture = Build.Tex("VendingSoda");
		}

		/// The gold machine: the flickering machine is the first child, the trigger the second.
		static void GoldMachine(Vector3 position)
		{
			GameObject holder = Build.Go("VendingMachine_Gold");
			holder.transform.position = position;
			Build.Go("Machine", holder.transform, Vector3.zero).AddComponent<MeshRenderer>().material.shader = Shader.Find("Mobile/Diffuse");
			SCR_Pickup_VendingMachine_Gold gold = Trigger(Build.Go("VendingTrigger", holder.transform, Vector3.zero), new Vector3(2, 2, 2)).gameObject.AddComponent<SCR_Pickup_VendingMachine_Gold>();
			gold.m_Indicator = Indicator();
			gold.m_VendingSound = Build.Clip("SFX_Vending");
			gold.m_Texture = Build.Tex("VendingGold");
		}

		// ---------------------------------------------------------------- ad billboard

		/// The first ad billboard drops a pickup when the player bumps into it: a trigger around it,
		/// the drop point in front of it, and the material's own picture until an ad replaces it.
		static void BillboardDrop()
		{
			GameObject board = GameObject.Find("Ads").GetComponent<SCR_AdDemo>().m_Ads[0];
			if (board.renderer.material.mainTexture == null)
				board.renderer.material.mainTexture = Build.Tex("ad_square_01");
			Trigger(board, new Vector3(4, 6, 2));
			SCR_Ad_Drop drop = board.AddComponent<SCR_Ad_Drop>();
			drop.spawnPos = Build.Go("DropPoint", board.transform, new Vector3(0, 0, -3)).transform;
		}

		// ---------------------------------------------------------------- barrels, crates, zombies

		static T Destructable<T>(string name, Vector3 position, int health) where T : SCR_DestructableObject
		{
			GameObject go = Build.Go(name);
			go.transform.position = position;
			go.layer = c_DestructableLayer;
			go.AddComponent<MeshRenderer>();
			T d = go.AddComponent<T>();
			d.m_Health = health;
			return d;
		}

		/// A barrel as tall as the enemies, so that a level shot hits it.
		static void Barrel(Vector3 position)
		{
			SCR_ExplodingBarrel barrel = Destructable<SCR_ExplodingBarrel>("ExplodingBarrel", position, 20);
			CapsuleCollider body = barrel.gameObject.AddComponent<CapsuleCollider>();
			body.center = new Vector3(0, 0.8f, 0);
			body.height = 1.6f;
			body.radius = 0.4f;
			barrel.m_ExplosionRange = 6;
			barrel.m_ExplosionDamage = 200;
			barrel.m_ExplosionForce = 20;
			barrel.m_ExplosionClip = Build.Clip("SFX_Explosion");
			barrel.m_Particles = EngineHost.Prefab(() => Build.Go("Explosion").AddComponent<ParticleSystem>());
		}

		/// A crate that drops the pickup of the path when it breaks.
		static void Crate(Vector3 position, string drop)
		{
			SCR_DropCrate crate = Destructable<SCR_DropCrate>("DropCrate", position, 40);
			crate.gameObject.AddComponent<BoxCollider>();
			crate.m_ToDrop = (GameObject)Resources.Load(drop);
		}

		/// A "zombie door": dummy zombies piled in a passage, cleared by a blast.
		static void ZombiePile(Vector3 position)
		{
			GameObject go = Build.Go("ZombieDoor");
			go.transform.position = position;
			go.layer = c_DestructableLayer;
			BoxCollider box = go.AddComponent<BoxCollider>();
			box.center = new Vector3(0, 1, 0);
			box.size = new Vector3(3, 2, 1);
			go.AddComponent<MeshRenderer>();
			go.AddComponent<SCR_DummyZombie>();
		}

		// ---------------------------------------------------------------- doors

		/// Two sliding halves with a trigger between them: A slides right (+x) by 1.5, B left.
		static void DoubleDoor(Vector3 position)
		{
			GameObject go = Build.Go("DoubleDoor");
			go.transform.position = position;
			Trigger(go, new Vector3(4, 3, 4));
			SCR_DoubleDoor door = go.AddComponent<SCR_DoubleDoor>();
			door.m_DoorA = DoorHalf("DoorA", go.transform, 0.75f);
			door.m_DoorB = DoorHalf("DoorB", go.transform, -0.75f);
			door.m_OpenPosA = 2.25f;
			door.m_OpenPosB = -2.25f;
			door.m_DoorSpeed = 3;
		}

		static GameObject DoorHalf(string name, Transform parent, float x)
		{
			GameObject half = Build.Go(name, parent, new Vector3(x, 0, 0));
			half.AddComponent<BoxCollider>().size = new Vector3(1.5f, 3, 0.2f);
			half.AddComponent<MeshRenderer>();
			return half;
		}

		/// A door of the level, which the game manager collects.
		static void Door(Vector3 position)
		{
			GameObject go = Build.Go("Door");
			go.transform.position = position;
			go.AddComponent<BoxCollider>().size = new Vector3(1.5f, 3, 0.2f);
			go.AddComponent<MeshRenderer>();
			go.AddComponent<SCR_Door>();
		}

		// ---------------------------------------------------------------- puzzles

		/// The laptop to the right, with its arrow, the download bar and the story popup its data shows.
		static SCR_Puzzle_Base Download(int level)
		{
			GameObject go = Build.Go("PUZZLE_Download");
			go.transform.position = new Vector3(4, 1, 0);
			Trigger(go, new Vector3(2, 2, 2));
			SCR_Puzzle_Download download = go.AddComponent<SCR_Puzzle_Download>();
			download.m_PointsFromSolve = 250;
			download.m_Background = Build.Gui("DownloadBackground", go.transform).guiTexture;
			download.m_Bar = Build.Gui("DownloadBar", go.transform).guiTexture;
			download.m_BarDescription = Build.Text("DownloadText", go.transform);
			download.m_CompletedTime = 2;
			download.m_MinTime = 1;
			download.m_MaxTime = 2;
			download.m_BlinkTime = 0.5f;
			download.m_DescriptionPrefix = "Downloading";
			download.m_DownloadType = eDownloadType.eDT_Percentage;
			download.m_ErrorSound = Build.Clip("SFX_DownloadError", 2);
			download.m_PartOne = Color.red;
			download.m_PartTwo = Color.green;
			download.m_DownloadTexture = Build.Tex("LaptopDownload");
			download.m_Laptop = Build.Go("Laptop", go.transform, new Vector3(0.5f, 0, 0));
			download.m_Laptop.AddComponent<MeshRenderer>().material.mainTexture = Build.Tex("LaptopScreen");
			download.m_Arrow = Build.Go("Arrow", go.transform, new Vector3(0.5f, 1.5f, 0));
			download.m_Arrow.AddComponent<MeshRenderer>();

			SCR_StoryPopup popup = Build.Gui<SCR_StoryPopup>("StoryPopup");
			popup.m_Texture = Build.Tex("Story_Level" + level);
			popup.m_ShowTime = 5;
			download.m_Popup = popup;
			return download;
		}

		/// The keypad ahead, the secret door behind it to the left (off the line along which the
		/// enemy ahead shoots, from where a flying shooter stops 9 units away), and the keypad's
		/// screen: the holder (out of sight above the screen until the player steps up) with its ten
		/// buttons, three displays and the lock-out bar.
		static SCR_Puzzle_Base Keypad()
		{
			GameObject go = Build.Go("PUZZLE_Keypad");
			go.transform.position = new Vector3(0, 1, 4);
			SCR_Puzzle_Keypad keypad = go.AddComponent<SCR_Puzzle_Keypad>();
			keypad.m_PointsFromSolve = 250;
			GameObject trigger = Build.Go("Keypad", go.transform, Vector3.zero);
			Trigger(trigger, new Vector3(2, 2, 2));
			keypad.m_Keypad = trigger.AddComponent<SCR_Puzzle_Keypad_Keypad>();
			keypad.m_ButtonPressed = Build.Clip("SFX_KeypadButton", 0.2f);

			GameObject door = Build.Go("SecretDoor");
			door.transform.position = new Vector3(-3, 1.5f, 8);
			door.AddComponent<BoxCollider>().size = new Vector3(3, 3, 0.3f);
			door.AddComponent<MeshRenderer>();
			keypad.m_Door = door.AddComponent<SCR_SecretDoor>();

			keypad.m_Holder = Build.Gui("KeypadHolder");
			Transform holder = keypad.m_Holder.transform;
			keypad.m_Bar = Build.Picture("KeypadWaitBar", holder);
			keypad.m_BarHolder = Build.Picture("KeypadWaitBarHolder", holder);
			keypad.m_DisplayTextures = Build.Pictures("KeypadDisplay", 3, holder);
			keypad.m_DisplayTexts = Build.Texts("KeypadDigit", 3, holder);
			// Buttons 0-8 are the grid 1-9, button 9 below it is 0; each lights only while pressed.
			keypad.m_Buttons = new SCR_Menu04_Button[10];
			for (int i = 0; i < 10; i++)
			{
				SCR_Menu04_Button_PuzzleNumber b = Build.Gui<SCR_Menu04_Button_PuzzleNumber>("KeypadButton" + (i + 1) % 10, holder);
				b.m_ButtonNumber = (i + 1) % 10;
				b.guiTexture.enabled = false;
				keypad.m_Buttons[i] = b;
			}
			holder.position = keypad.m_HidePosition;
			return keypad;
		}

		/// Three radios to the left, children of the puzzle they register with.
		static SCR_Puzzle_Base Radios()
		{
			SCR_Puzzle_Pickup_Puzzle puzzle = Build.Go("PUZZLE_Pickup").AddComponent<SCR_Puzzle_Pickup_Puzzle>();
			puzzle.m_PuzzleName = "Find the radios";
			puzzle.m_PointsFromSolve = 250;
			for (int i = 0; i < 3; i++)
			{
				GameObject radio = Build.Go("Radio0" + (i + 1), puzzle.transform, new Vector3(-3 - 2 * i, 1, 0));
				radio.layer = c_TriggerLayer;
				radio.AddComponent<SphereCollider>().isTrigger = true;
				radio.AddComponent<MeshRenderer>();
				radio.AddComponent<SCR_Puzzle_Pickup_Item>().m_PickupName = "Radio";
			}
			return puzzle;
		}

		/// The numpad: inactive until a trigger hands it to SCR_GameManager.ActivatePuzzle; its first
		/// child is the background it shows while it runs.
		static void Numpad()
		{
			GameObject go = Build.Go("PUZZLE_Numpad");
			go.AddComponent<AudioSource>();
			SCR_Puzzle_Numpad numpad = go.AddComponent<SCR_Puzzle_Numpad>();
			numpad.m_PuzzleName = "Crack the code";
			numpad.m_PointsFromSolve = 250;
			numpad.m_CustomSkin = new GUISkin();
			numpad.m_ButtonPress = Build.Clip("SFX_NumpadButton", 0.2f);
			numpad.m_FailSound = Build.Clip("SFX_NumpadFail", 0.5f);
			numpad.m_Ambient = Build.Clip("SFX_NumpadAmbient", 5);
			Build.Gui("NumpadBackground", go.transform);
			go.SetActive(false);
		}

		/// The combination lock: inactive until ActivatePuzzle; the wheel and its indicator come up
		/// before the main camera, and its readout is the GUIText named "GUIText". ActivatePuzzle
		/// pauses the game, which switches the play camera off and the pause camera on, so the
		/// pause camera is a main camera too.
		static void ComboLock()
		{
			GameObject go = Build.Go("PUZZLE_ComboLock");
			SCR_Puzzle_ComboLock lockPuzzle = go.AddComponent<SCR_Puzzle_ComboLock>();
			lockPuzzle.m_PuzzleName = "Open the lock";
			lockPuzzle.m_PointsFromSolve = 250;
			lockPuzzle.m_Wheel = Build.Go("Wheel", go.transform);
			lockPuzzle.m_Wheel.AddComponent<MeshRenderer>();
			lockPuzzle.m_Indicator = Build.Go("Indicator", go.transform);
			lockPuzzle.m_Indicator.AddComponent<MeshRenderer>();
			lockPuzzle.checkTime = 1;
			Build.Text("GUIText", go.transform);
			go.SetActive(false);
			GameObject.Find("MAN_GameManager").GetComponent<SCR_GameManager>().m_PauseCamera.tag = "MainCamera";
		}
	}
}
