// The prefabs that the scripts load by path (Resources.Load), built outside the scene.
using UnityEngine;

namespace Example
{
	public static class Prefabs
	{
		public static void Register()
		{
			// These paths map to factories, so Resources.Load on one of them returns what the
			// factory builds; the navigator menu instantiates the GameCenter and the three manager
			// paths and names each copy after the text following the first slash.
			EngineHost.RegisterPrefab("Prefabs/Menu/PlayerInventory", PlayerInventory);
			// SCR_GameCenter's Awake calls DontDestroyOnLoad, so each instantiated copy outlives
			// the scene that made it.
			EngineHost.RegisterPrefab("Prefabs/GameCenter", () => Build.Go("GameCenter").AddComponent<SCR_GameCenter>().gameObject);
			EngineHost.RegisterPrefab("Prefabs/Managers/MAN_AudioManager", AudioManager);
			EngineHost.RegisterPrefab("Prefabs/Managers/MAN_ChallengeManager", ChallengeManager);
			EngineHost.RegisterPrefab("Prefabs/Managers/MAN_AdManager", AdManager);
		}

		/// The level's prefabs: the enemies that the levels place and the spawn controllers spawn, and pickups.
		public static void RegisterLevelPrefabs()
		{
			EnemyPrefabs.Register();
			// The drops of a killed enemy.
			EngineHost.RegisterPrefab("Prefabs/Pickups/Pickup_Ammo", () => { SCR_Pickup_Ammo p = Pickup<SCR_Pickup_Ammo>("Pickup_Ammo"); p.m_AmmoToGivePrimary_MIN = 2; p.m_AmmoToGivePrimary_MAX = 5; return p.gameObject; });
			// Each pickup lambda builds the shared trigger object through Pickup and then sets
			// only its own reward field.
			EngineHost.RegisterPrefab("Prefabs/Pickups/Pickup_Health", () => { SCR_Pickup_Health p = Pickup<SCR_Pickup_Health>("Pickup_Health"); p.m_HealthBonus = 25; return p.gameObject; });
			EngineHost.RegisterPrefab("Prefabs/Pickups/Pickup_Grenade", () => { SCR_Pickup_Grenade p = Pickup<SCR_Pickup_Grenade>("Pickup_Grenade"); p.m_Count = 1; return p.gameObject; });
			EngineHost.RegisterPrefab("Prefabs/Pickups/Pickup_Flare", () => { SCR_Pickup_Flare p = Pickup<SCR_Pickup_Flare>("Pickup_Flare"); p.m_Count = 2; return p.gameObject; });
			// The chained assignment puts one coupon texture both on the renderer's material and
			// in m_Tex.
			EngineHost.RegisterPrefab("Prefabs/Pickups/Pickup_Coupon", () => { SCR_Pickup_Coupon p = Pickup<SCR_Pickup_Coupon>("Pickup_Coupon"); p.renderer.material.mainTexture = p.m_Tex = Build.Tex("Coupon"); p.m_CouponName = "Coupon"; return p.gameObject; });
			// Gold sets nothing, so its fields keep the component's defaults.
			EngineHost.RegisterPrefab("Prefabs/Pickups/Pickup_Gold", () => Pickup<SCR_Pickup_Gold>("Pickup_Gold").gameObject);
		}

		/// A pickup: a trigger the player walks into, with the text indicator it shows.
		public static T Pickup<T>(string name) where T : SCR_Pickup_Base
		{
			GameObject go = Build.Go(name);
			// A trigger collider raises trigger events when the player walks in instead of
			// blocking them.
			go.AddComponent<SphereCollider>().isTrigger = true;
			go.AddComponent<MeshRenderer>();
			T pickup = go.AddComponent<T>();
			pickup.m_PickupSound = Build.Clip("SFX_Pickup");
			// The indicator is a separate GUI object with no parent, so it is not a child of the
			// pickup.
			GameObject indicator = Build.Gui("TextIndicator");
			indicator.AddComponent<GUIText>();
			pickup.m_Indicator = indicator.AddComponent<SCR_TextIndicator>();
			// One texture per eIndicatorTypes value below eIT_Max, so the array can be indexed by
			// indicator type.
			pickup.m_Indicator.m_IndicatorTextures = Build.Texs("Indicator", (int)eIndicatorTypes.eIT_Max);
			return pickup;
		}

		/// The inventory with one grenade prefab per type (m_GrenadesHolder is indexed by eGrenadeTypes).
		static GameObject PlayerInventory()
		{
			SCR_PlayerInventory inv = Build.Go("PlayerInventory").AddComponent<SCR_PlayerInventory>();
			// An empty weapons array leaves the inventory with no weapons.
			inv.m_Weapons = new eWeapons[0];
			// The order must follow eGrenadeTypes, because index i is cast to the grenade type;
			// "Flare" at index 2 makes thrown copies named "Flare(Clone)", which spawning enemies
			// look for.
			string[] names = { "Frag", "Potato", "Flare", "Food" };
			inv.m_GrenadesHolder = new SCR_Grenade[names.Length];
			for (int i = 0; i < names.Length; i++)
			{
				GameObject g = Build.Go(names[i]);
				g.tag = "Grenade";
				// Thrown copies need the Rigidbody to fly and fall under physics.
				g.AddComponent<Rigidbody>();
				g.AddComponent<SphereCollider>().radius = 0.1f;
				g.AddComponent<MeshRenderer>();
				SCR_Grenade grenade = g.AddComponent<SCR_Grenade>();
				grenade.m_GrenadeType = (eGrenadeTypes)i;
				grenade.m_ExplosionClip = Build.Clip("SFX_Explosion");
				inv.m_GrenadesHolder[i] = grenade;
			}
			return inv.gameObject;
		}

		/// Three blank coupons in its inspector slots; coupon files in the Coupons folder take their places.
		static GameObject AdManager()
		{
			SCR_AdManager ads = Build.Go("MAN_AdManager").AddComponent<SCR_AdManager>();
			// Three blank textures fill the inspector's coupon slots.
			ads.m_CouponTextures = Build.Texs("Coupon", 3);
			return ads.gameObject;
		}

		static GameObject AudioManager()
		{
			GameObject go = Build.Go("MAN_AudioManager");
			// The looping source lets a clip played on it repeat until stopped.
			go.AddComponent<AudioSource>().loop = true;
			go.AddComponent<SCR_AudioManager>();
			return go;
		}

		/// Targets are drawn between each Min (inclusive) and Max (exclusive).
		static GameObject ChallengeManager()
		{
			GameObject go = Build.Go("MAN_ChallengeManager");
			SCR_ChallengeManager cm = go.AddComponent<SCR_ChallengeManager>();
			// Weekly ranges sit well above daily ones; for example, a daily kill-type target is
			// drawn from 10 to 19 and a weekly one from 50 to 99.
			cm.DailyKillTypeMin = 10; cm.DailyKillTypeMax = 20; cm.WeeklyKillTypeMin = 50; cm.WeeklyKillTypeMax = 100; cm.pointsPerKillType = 10;
			cm.DailyWaveMin = 5; cm.DailyWaveMax = 10; cm.WeeklyWaveMin = 20; cm.WeeklyWaveMax = 40; cm.pointsPerWave = 100;
			cm.DailyGoalMin = 1; cm.DailyGoalMax = 3; cm.WeeklyGoalMin = 3; cm.WeeklyGoalMax = 6; cm.pointsPerGoal = 500;
			cm.DailyScoreMin = 1000; cm.DailyScoreMax = 5000; cm.WeeklyScoreMin = 10000; cm.WeeklyScoreMax = 50000; cm.pointsPerScore = 1;
			cm.DailyKillMin = 20; cm.DailyKillMax = 50; cm.WeeklyKillMin = 100; cm.WeeklyKillMax = 300; cm.pointsPerKill = 10;
			cm.DailyHeadshotsMin = 5; cm.DailyHeadshotsMax = 15; cm.WeeklyHeadshotsMin = 30; cm.WeeklyHeadshotsMax = 60; cm.pointsPerHeadshot = 20;
			// The popup text is parented under the manager, so it comes into being with each copy
			// of this prefab.
			GUIText text = Build.Text("ChallengePopup", go.transform);
			SCR_ChallengePopup popup = text.gameObject.AddComponent<SCR_ChallengePopup>();
			popup.m_ChallengeText = text;
			cm.m_Popup = popup;
			return go;
		}
	}
}
