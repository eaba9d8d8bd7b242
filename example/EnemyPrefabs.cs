// The enemies that the scripts load by path (Prefabs/Enemies/<name>: the basic enemy and the kinds the
// levels' spawn controllers list, Enemy_Jill for the boss's minions), and the boss that the last level
// places. Each enemy sits on layer 8 with its body capsule, rigidbody, chaser and animation script on
// the root; its model child holds the Animation with the blank clips the enemy plays and the event
// holder that hands the attack clip's Attack event to the enemy; the head collider sits on the model.
using UnityEngine;

namespace Example
{
	public static class EnemyPrefabs
	{
		/// Clip names, lengths and wrap modes as each kind of enemy names them (SCR_Enemy_Base.Awake).
		static readonly object[] c_BaseClips = { "Walk", 1f, WrapMode.Loop, "Walk02", 1f, WrapMode.Loop, "Hitfront", 0.5f, WrapMode.Once, "HitBack", 0.5f, WrapMode.Once, "Die", 1f, WrapMode.Once, "Scratch02", 1f, WrapMode.Once };
		static readonly object[] c_SharedClips = { "ANI_Walk_Shared", 1f, WrapMode.Loop, "ANI_Run_Shared", 1f, WrapMode.Loop, "ANI_Idle_Shared", 1f, WrapMode.Loop, "ANI_Hit_Shared", 0.5f, WrapMode.Once, "ANI_Death_Shared", 1f, WrapMode.Once, "ANI_Death02_Shared", 1f, WrapMode.Once, "ANI_Attack_Shared", 1.2f, WrapMode.Once };
		static readonly object[] c_HectorClips = { "ANI_Hector_Run_Axe", 1f, WrapMode.Loop, "ANI_Hector_Hit", 0.5f, WrapMode.Once, "ANI_Hector_Hit2Death", 1f, WrapMode.Once, "ANI_Hector_Attack_01", 1.3f, WrapMode.Once };
		static readonly object[] c_WitchClips = { "ANI_Witch_Walk", 1f, WrapMode.Loop, "ANI_Witch_HitFront", 0.5f, WrapMode.Once, "ANI_Witch_HitBack", 0.5f, WrapMode.Once, "ANI_Witch_Dead", 1f, WrapMode.Once, "ANI_Witch_Slap", 0.6f, WrapMode.Once };

		public static void Register()
		{
			EngineHost.RegisterPrefab("Prefabs/Enemies/ENE_Enemy_Base", () => Enemy<SCR_Enemy_Base>("ENE_Enemy_Base", "Model", c_BaseClips).gameObject);
			EngineHost.RegisterPrefab("Prefabs/Enemies/ENE_Enemy_Shooter", Shooter);
			EngineHost.RegisterPrefab("Prefabs/Enemies/Enemy_Jill", () => Enemy<SCR_Enemy_Base>("Enemy_Jill", "FBX_Jill", c_SharedClips).gameObject);
			EngineHost.RegisterPrefab("Prefabs/Enemies/Enemy_Mortimer", () => Enemy<SCR_Enemy_Base>("Enemy_Mortimer", "FBX_Mortimer", c_SharedClips).gameObject);
			EngineHost.RegisterPrefab("Prefabs/Enemies/Enemy_Police", () => Enemy<SCR_Enemy_Base>("Enemy_Police", "FBX_Police", c_SharedClips).gameObject);
			EngineHost.RegisterPrefab("Prefabs/Enemies/Enemy_Hector", () => Enemy<SCR_Enemy_Base>("Enemy_Hector", "FBX_Hector", c_HectorClips).gameObject);
			EngineHost.RegisterPrefab("Prefabs/Enemies/Enemy_Witch", Witch);
			EngineHost.RegisterPrefab("Prefabs/Enemies/ENE_Enemy_Flying", () => Flying<SCR_Enemy_Flying>("ENE_Enemy_Flying").gameObject);
			EngineHost.RegisterPrefab("Prefabs/Enemies/ENE_Enemy_Flying_Shooter", () => Flying<SCR_Enemy_Flying_Shooter>("ENE_Enemy_Flying_Shooter").gameObject);
		}

		/// An enemy with the given script: root capsule, rigidbody, chaser and animation script; the
		/// model with the clips, the event holder and the head; the indicator arrow and the shadow.
		static T Enemy<T>(string name, string model, object[] clips) where T : SCR_Enemy_Base
		{
			GameObject go = Build.Go(name);
			go.tag = "Enemy";
			go.layer = 8;
			CapsuleCollider body = go.AddComponent<CapsuleCollider>();
			body.center = new Vector3(0, 0.8f, 0);
			body.height = 1.6f;
			go.AddComponent<Rigidbody>();
			go.AddComponent<ChaseTransform>();
			go.AddComponent<SCR_AnimationScript>();

			GameObject m = Build.Go(model, go.transform);
			Animation animation = m.AddComponent<Animation>();
			for (int i = 0; i < clips.Length; i += 3)
				animation.AddClip(EngineHost.AnimClip((string)clips[i], (float)clips[i + 1], (WrapMode)clips[i + 2]), (string)clips[i]);
			m.AddComponent<SCR_Enemy_EventHolder>();
			GameObject head = Build.Go("Head", m.transform, new Vector3(0, 1.8f, 0));
			head.tag = "Enemy";
			head.layer = 8;
			head.AddComponent<SphereCollider>().radius = 0.25f;

			T enemy = go.AddComponent<T>();
			enemy.m_AttackTime = 1;
			enemy.m_PointWorth = 100;
			enemy.m_MoneyWorth = 10;
			enemy.m_DeathSounds = Build.Clips("SFX_EnemyDeath", 2);
			enemy.m_AttackSounds = Build.Clips("SFX_EnemyAttack", 2);
			enemy.m_Pain = Build.Clips("SFX_EnemyPain", 2);
			enemy.m_Model = m;
			enemy.m_IndicatorArrow = Build.Go("IndicatorArrow", go.transform, new Vector3(0, 2.5f, 0));
			enemy.m_Shadow = Build.Go("Shadow", go.transform);
			return enemy;
		}

		/// The basic enemy with a gun: it shoots from its attack range, its muzzle flash shown for a frame.
		static GameObject Shooter()
		{
			SCR_Enemy_Shooter s = Enemy<SCR_Enemy_Shooter>("ENE_Enemy_Shooter", "Model", c_BaseClips);
			s.gameObject.AddComponent<AudioSource>();
			s.m_ShotClip = Build.Clip("SFX_EnemyShot", 0.3f);
			s.m_AttackTime = 1.5f;
			s.m_AttackRange = 30;
			s.toHit = 30;
			s.m_Flash = Build.Go("MuzzleFlash", s.transform, new Vector3(0.3f, 1.2f, 0.5f));
			s.m_Flash.AddComponent<MeshRenderer>().enabled = false;
			return s.gameObject;
		}

		/// The witch: her model FBX_Witch with Body and Head, the arrow ArrowPlane/Plane/pPlane1 that she
		/// hides when she vanishes, and the fire that burns when she dies.
		static GameObject Witch()
		{
			SCR_Enemy_Witch w = Enemy<SCR_Enemy_Witch>("Enemy_Witch", "FBX_Witch", c_WitchClips);
			Transform model = w.m_Model.transform;
			model.Find("Head").gameObject.AddComponent<MeshRenderer>();
			Build.Go("Body", model).AddComponent<MeshRenderer>();
			w.m_IndicatorArrow.name = "ArrowPlane";
			Build.Go("pPlane1", Build.Go("Plane", w.m_IndicatorArrow.transform).transform).AddComponent<MeshRenderer>();
			w.m_Fire = Build.Go("Fire", w.transform, new Vector3(0, 0.5f, 0));
			return w.gameObject;
		}

		/// A flyer: it hovers m_FlyHeight above where it is placed, its wings heard while it chases.
		static T Flying<T>(string name) where T : SCR_Enemy_Flying
		{
			T f = Enemy<T>(name, "FBX_Flyer", c_SharedClips);
			CapsuleCollider body = (CapsuleCollider)f.collider;
			body.center = Vector3.zero;
			body.radius = 0.4f;
			body.height = 0.8f;
			f.m_Model.transform.Find("Head").localPosition = new Vector3(0, 0.3f, 0.3f);
			AudioSource wings = f.gameObject.AddComponent<AudioSource>();
			wings.clip = Build.Clip("SFX_Wings", 1);
			wings.loop = true;
			f.m_FlyHeight = 1.5f;
			f.m_LayerMask = 256;
			f.m_AttackTime = 2;
			return f;
		}

		/// The boss, built in the scene: its spawn area and secret door are the level's. Children in the
		/// order it reads them: 0 model (with a trigger inside the body), 1 shield, 2 head, then the
		/// arrow and the shadow.
		public static SCR_Enemy_Boss Boss(string name, Transform spawnArea, SCR_SecretDoor door)
		{
			GameObject go = Build.Go(name);
			go.tag = "Enemy";
			go.layer = 8;
			CapsuleCollider body = go.AddComponent<CapsuleCollider>();
			body.center = new Vector3(0, 1.2f, 0);
			body.radius = 0.7f;
			body.height = 2.4f;
			go.AddComponent<Rigidbody>();
			ChaseTransform chaser = go.AddComponent<ChaseTransform>();
			go.AddComponent<SCR_AnimationScript>();

			GameObject model = Build.Go("FBX_Boss", go.transform);
			Animation animation = model.AddComponent<Animation>();
			for (int i = 0; i < c_SharedClips.Length; i += 3)
				animation.AddClip(EngineHost.AnimClip((string)c_SharedClips[i], (float)c_SharedClips[i + 1], (WrapMode)c_SharedClips[i + 2]), (string)c_SharedClips[i]);
			model.AddComponent<SCR_Enemy_EventHolder>();
			model.layer = 8;
			BoxCollider hitBox = model.AddComponent<BoxCollider>();
			hitBox.size = new Vector3(0.4f, 0.4f, 0.4f);
			hitBox.isTrigger = true;
			model.transform.localPosition = new Vector3(0, 1.2f, 0);

			GameObject shield = Build.Go("Shield", go.transform, new Vector3(0, 1.2f, 0));
			shield.AddComponent<MeshRenderer>();

			GameObject head = Build.Go("Head", go.transform, new Vector3(0, 2.6f, 0));
			head.tag = "Enemy";
			head.layer = 8;
			head.AddComponent<SphereCollider>().radius = 0.3f;

			SCR_Enemy_Boss boss = go.AddComponent<SCR_Enemy_Boss>();
			boss.m_Model = model;
			boss.m_Shield = shield;
			boss.m_IndicatorArrow = Build.Go("IndicatorArrow", go.transform, new Vector3(0, 3.2f, 0));
			boss.m_Shadow = Build.Go("Shadow", go.transform);
			boss.m_Pather = chaser;
			boss.m_SpawnArea = spawnArea;
			boss.m_SpawnRadius = 0.5f;
			boss.m_SecretDoor = door;
			boss.m_Health = 400;
			boss.m_ChargeTime = 3;
			boss.m_ChargeSpeed = 300;
			boss.m_HealPerTic = 5;
			boss.m_HealRate = 1;
			boss.m_AttackTime = 1;
			boss.m_DamageAmount = 25;
			boss.m_PointWorth = 5000;
			boss.m_MoneyWorth = 500;
			boss.m_DeathSounds = Build.Clips("SFX_BossDeath", 1);
			boss.m_AttackSounds = Build.Clips("SFX_BossAttack", 2);
			boss.m_Pain = Build.Clips("SFX_BossPain", 2);
			return boss;
		}
	}
}
