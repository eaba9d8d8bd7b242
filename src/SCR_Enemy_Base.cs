/*
 * Drives one enemy in a Unity scene. Awake sets its ID, type, speed and animation clip names from
 * the object's name. Start registers it with SCR_EnemyManager to get the player, then sets walk
 * clip speeds and adds an Attack event to the attack clip. Each Update measures squared distance
 * to the pather's target, starts chasing inside m_SightRange and plays the attack clip within 20
 * squared units, while Animate returns to walking after hit or attack clips. Damage scales damage,
 * plays a hit reaction and calls Kill once health reaches zero; after the death clip ends, Update
 * destroys what remains and OnDestroy unregisters the enemy.
 */
using System;
using UnityEngine;

public class SCR_Enemy_Base : MonoBehaviour
{
	/// <summary>
	/// Compared against squared distances in Update, so 1000 gives a sight radius of about 31.6
	/// units.
	/// </summary>
	public float m_SightRange = 1000f;

	protected eEnemyType m_EnemyType;

	public ParticleSystem m_DeathParticle;

	public SCR_PlayerStats player;

	public float m_MoveSpeed;

	public int m_Health;

	public int m_DamageAmount;

	public float m_AttackTime;

	public int m_PointWorth;

	public int m_MoneyWorth;

	protected float m_DefaultMoveSpeed = 100f;

	public bool m_Armored;

	public GameObject toDrop;

	/// <summary>
	/// Stays -1 until Awake sets it: 0 base, 1 shooter, 3 Hector, 4 Witch, and 2 for every other
	/// name. It selects clip names, walk speeds and attack event times.
	/// </summary>
	protected int eneID = -1;

	protected Vector3 travelDir;

	protected float m_AttackTimer;

	protected bool m_Alive;

	protected Transform target;

	public bool m_IsChasing;

	protected bool m_Paused;

	private float m_MoanTimer;

	protected float m_StartHeight;

	protected Vector3 m_BlockedTravelDir;

	protected bool m_Obstructed;

	protected Vector3 velMod;

	protected float m_DistanceToPlayer;

	protected Vector3 m_TiltFix;

	public Animation m_Animation;

	protected bool m_Attacking;

	/// <summary>
	/// 0 means no hit reaction, 1 the front hit clip, 2 the back hit clip; Damage sets it and
	/// Animate clears it.
	/// </summary>
	protected int m_WasHit;

	public bool m_IsInDoor;

	public float m_DoorDot;

	protected GameObject m_Head;

	protected ChaseTransform m_Transformchaser;

	protected string m_WalkName;

	protected string m_DeathName;

	protected string m_AttackName;

	protected string m_HitFrontName;

	protected string m_HitBackName;

	protected Vector3 m_OldPosition;

	public ChaseTransform m_Pather;

	public bool m_CanDropWeapon;

	public GameObject m_IndicatorArrow;

	public GameObject m_Model;

	public GameObject m_Shadow;

	private bool m_WasHeadShot;

	public AudioClip[] m_DeathSounds;

	public AudioClip[] m_AttackSounds;

	public AudioClip[] m_Pain;

	private AudioSource m_PainSource;

	/// <summary>
	/// Level time of the last hit Attack landed on the player, used to allow at most one hit per
	/// second.
	/// </summary>
	private float lastHit;

	public virtual void Awake()
	{
		m_OldPosition = Vector3.zero;

		m_IsInDoor = false;

		m_TiltFix = Vector3.one;

		m_TiltFix.y = 0f;

		// Unity appends "(Clone)" to instantiated copies, so each test accepts both a scene object
		// and a spawned copy.
		if (base.name == "ENE_Enemy_Base(Clone)" || base.name == "ENE_Enemy_Base")
		{
			eneID = 0;
			m_EnemyType = eEnemyType.eET_Base;
		}
		else if (base.name == "ENE_Enemy_Shooter(Clone)" || base.name == "ENE_Enemy_Shooter")
		{
			eneID = 1;
			m_EnemyType = eEnemyType.eET_Base;
		}
		else if (base.name == "Enemy_Hector" || base.name == "Enemy_Hector(Clone)")
		{
			eneID = 3;
			m_EnemyType = eEnemyType.eET_Hector;
		}
		else if (base.name == "Enemy_Witch" || base.name == "Enemy_Witch(Clone)")
		{
			eneID = 4;
			m_EnemyType = eEnemyType.eET_Witch;
		}
		else
		{
			eneID = 2;

			if (base.name == "Enemy_Jill" || base.name == "Enemy_Jill(Clone)")
			{
				m_EnemyType = eEnemyType.eET_Jill;
			}
			else if (base.name == "Enemy_Mortimer" || base.name == "Enemy_Mortimer(Clone)")
			{
				m_EnemyType = eEnemyType.eET_Mortimer;
			}
			else if (base.name == "Enemy_Police" || base.name == "Enemy_Police(Clone)")
			{
				m_EnemyType = eEnemyType.eET_Police;
			}
		}

		// Base speed comes from the spawn controller's per-difficulty table, then gets an integer
		// jitter from -20 to 19 (the int upper bound is excluded), so a table value of 100 gives
		// 80 to 119.
		m_MoveSpeed = SCR_EnemyManager.Instance().m_SpawnController.Difficulty_Speed[SCR_EnemyManager.Instance().GetDifficulty()];

		m_MoveSpeed = m_MoveSpeed + UnityEngine.Random.Range(-20, 20);

		// GetComponentInChildren checks this object before its children, so this is the first
		// Collider found there; Kill disables it and the death cleanup destroys it.
		m_Head = base.transform.GetComponentInChildren<Collider>().gameObject;

		m_Transformchaser = base.gameObject.GetComponent<ChaseTransform>();

		if (eneID < 2)
		{
			int walkVariant = UnityEngine.Random.Range(0, 2);
			if (walkVariant == 0)
			{
				m_WalkName = "Walk";
			}
			else
			{
				m_WalkName = "Walk02";
			}
			m_HitFrontName = "Hitfront";
			m_HitBackName = "HitBack";
			m_DeathName = "Die";
			m_AttackName = "Scratch02";
		}
		else if (eneID == 3)
		{
			// Hector ignores the difficulty speed and always uses 200.
			m_WalkName = "ANI_Hector_Run_Axe";
			m_MoveSpeed = 200f;
			m_HitFrontName = "ANI_Hector_Hit";
			m_HitBackName = "ANI_Hector_Hit";
			m_DeathName = "ANI_Hector_Hit2Death";
			m_AttackName = "ANI_Hector_Attack_01";
		}
		else if (eneID == 4)
		{
			m_WalkName = "ANI_Witch_Walk";
			m_HitFrontName = "ANI_Witch_HitFront";
			m_HitBackName = "ANI_Witch_HitBack";
			m_DeathName = "ANI_Witch_Dead";
			m_AttackName = "ANI_Witch_Slap";
		}
		else
		{
			// Range(0, 2) returns 0 or 1, giving an even chance of either death clip.
			int animVariant = UnityEngine.Random.Range(0, 2);
			if (animVariant == 0)
			{
				m_DeathName = "ANI_Death_Shared";
			}
			else
			{
				m_DeathName = "ANI_Death02_Shared";
			}
			// Range(0, 3) gives Jill a one-in-three chance to run at a fixed speed of 200; every
			// other shared-rig enemy walks.
			animVariant = UnityEngine.Random.Range(0, 3);
			if (animVariant == 0 && (base.name == "Enemy_Jill" || base.name == "Enemy_Jill(Clone)"))
			{
				m_WalkName = "ANI_Run_Shared";
				m_MoveSpeed = 200f;
			}
			else
			{
				m_WalkName = "ANI_Walk_Shared";
			}
			m_HitFrontName = "ANI_Hit_Shared";
			m_HitBackName = "ANI_Hit_Shared";
			m_AttackName = "ANI_Attack_Shared";
		}

		m_Pather = GetComponent<ChaseTransform>();
		// The pather's speed is always m_MoveSpeed / 20, so 100 becomes 5; CanRun and ModifySpeed
		// keep the same ratio.
		m_Pather.moveSpeed = m_MoveSpeed / 20f;

		m_IndicatorArrow.SetActiveRecursively(false);
	}

	public virtual void Start()
	{
		// The manager hands back the player stats that Damage, Kill and Attack use; OnDestroy
		// undoes this registration.
		player = SCR_EnemyManager.Instance().Add(GetComponent<SCR_Enemy_Base>());

		m_Alive = true;

		target = player.transform;

		m_IsChasing = false;

		m_Paused = false;

		GetComponent<ChaseTransform>().target = player.transform;

		SCR_AnimationScript animScript = GetComponent<SCR_AnimationScript>();

		if ((bool)animScript)
		{
			m_Animation = animScript.GetAnimation();
		}
		else
		{
			m_Animation = null;
		}

		m_StartHeight = base.transform.position.y;

		// Only when an Animation was found. The attack clip plays once, and an event that calls
		// Attack on this object is added at a per-type time into the clip, so damage lands partway
		// through the swing.
		if ((bool)m_Animation)
		{
			m_Animation.GetClip(m_AttackName).wrapMode = WrapMode.Once;

			AnimationEvent animationEvent = new AnimationEvent();

			animationEvent.functionName = "Attack";

			if (eneID < 2)
			{
				// Walk clip rate scales with move speed: 2.25 × 120 / 100 gives 2.7 for a speed of
				// 120.
				m_Animation[m_WalkName].speed = 2.25f;
				m_Animation[m_WalkName].speed *= m_MoveSpeed / 100f;
				animationEvent.time = 0.5f;
			}
			else if (m_WalkName == "ANI_Walk_Shared")
			{
				// Shared walk: 5 × 90 / 100 gives a clip rate of 4.5 at speed 90.
				m_Animation[m_WalkName].speed = 5f;
				m_Animation[m_WalkName].speed *= m_MoveSpeed / 100f;
				animationEvent.time = 1f;
			}
			else if (eneID == 3)
			{
				// With Hector's fixed 200, the rate is 0.75 × 200 / 150 = 1.0.
				m_Animation[m_WalkName].speed = 0.75f;
				m_Animation[m_WalkName].speed *= m_MoveSpeed / 150f;
				animationEvent.time = 1f;
			}
			else if (eneID == 4)
			{
				m_Animation[m_WalkName].speed = 2.25f;
				animationEvent.time = 0.2f;
			}
			else
			{
				// Reached only by the running Jill, whose speed is 200, so the clip keeps its own
				// rate.
				m_Animation[m_WalkName].speed *= m_MoveSpeed / 200f;
				animationEvent.time = 1f;
			}

			m_Animation.GetClip(m_AttackName).AddEvent(animationEvent);
		}

		m_DistanceToPlayer = (base.transform.position - player.transform.position).sqrMagnitude;

		// If a flare exists when the enemy spawns, it paths to the flare instead of the player.
		GameObject flare = GameObject.Find("Flare(Clone)");

		if ((bool)flare)
		{
			m_Pather.target = flare.transform;
		}
	}

	public virtual void Update()
	{
		if (!m_Paused)
		{
			if (m_Alive)
			{
				// A destroyed target compares equal to null in Unity, so when a flare is gone the
				// pather falls back to the player.
				if (m_Pather.target == null)
				{
					m_Pather.target = SCR_EnemyManager.Instance().GetPlayer().transform;
				}

				// m_DistanceToPlayer always measures to the player, while sightDist measures to
				// whatever the pather follows, which may be a flare.
				this.m_DistanceToPlayer = (base.transform.position - player.transform.position).sqrMagnitude;

				float sightDist = (base.transform.position - m_Pather.target.transform.position).sqrMagnitude;

				if (sightDist < m_SightRange)
				{
					m_IsChasing = true;

					// Movement is not re-enabled while attacking or during a hit reaction.
					if (!m_Attacking && m_WasHit == 0)
					{
						m_Pather.m_CanMove = true;
					}

					// 20 squared units is about 4.5 units. The attack starts only against a target
					// tagged Player or Grenade, and the enemy turns toward the player on its own
					// height so it doesn't tilt.
					if (sightDist <= 20f)
					{
						if (m_Pather.target.tag == "Player" || m_Pather.target.tag == "Grenade")
						{
							Vector3 vec = target.transform.position;

							vec.y = base.transform.position.y;

							base.transform.LookAt(vec);

							m_Animation.CrossFade(m_AttackName, 0.1f);

							m_Pather.m_CanMove = false;
						}
						else
						{
							m_Attacking = false;
						}
					}
					else
					{
						m_Attacking = false;
					}
				}

				Animate();
			}
			else if (!m_Animation.IsPlaying(m_DeathName))
			{
				m_Head.transform.DetachChildren();

				foreach (Transform item in transform)
				{
					Debug.Log(item.name);

					if (item.name == "HitObject(Clone)")
					{
						item.parent = null;
					}
					else
					{
						UnityEngine.Object.Destroy(item.gameObject);
					}
				}

				UnityEngine.Object.Destroy(m_Head);
				UnityEngine.Object.Destroy(m_IndicatorArrow);
				UnityEngine.Object.Destroy(m_Model);
				UnityEngine.Object.Destroy(m_Shadow);
				UnityEngine.Object.Destroy(gameObject);
			}
		}

		// A zero time scale stops the pather whether or not the enemy is paused or alive.
		if (Time.timeScale == 0f)
		{
			m_Pather.m_CanMove = false;
		}
	}

	public virtual void FixedUpdate()
	{
		if (!m_Paused && m_Alive)
		{

		}
	}

	public virtual void DamageHeadshot(object[] damageInfo)
	{
		// Damage reads this flag to multiply damage and pass it to Kill, and clears it at the end.
		m_WasHeadShot = true;
		Damage(damageInfo);
	}

	public virtual void Damage(object[] damageInfo)
	{
		SCR_AudioManager.Instance().PlaySound(m_Pain[UnityEngine.Random.Range(0, m_Pain.Length)], transform.position, 1f, 1f, false, 256);

		// damageInfo[0] must be a boxed int amount and damageInfo[1] a boxed int weapon selector;
		// unboxing any other type throws InvalidCastException.
		int damage = (int)damageInfo[0];

		eWeaponSelectorTypes weaponType = (eWeaponSelectorTypes)(int)damageInfo[1];

		eAmmoTypes ammoType = eAmmoTypes.eAT_Normal;

		float scaledDamage = damage;

		// The player's modifier adds a fraction of the base, so 10 damage with a modifier of 0.5
		// becomes 15.
		scaledDamage += scaledDamage * player.m_DamageMod;

		// With ammoType set to Normal above, an armored enemy takes half damage and an unarmored
		// one takes it unchanged.
		if (m_Armored)
		{
			switch (ammoType)
			{
				case eAmmoTypes.eAT_Normal:
					scaledDamage *= 0.5f;
					break;
				case eAmmoTypes.eAT_ArmorPeircing:
					scaledDamage *= 1.5f;
					break;
				case eAmmoTypes.eAT_HollowPoint:
					scaledDamage *= 0.25f;
					break;
				case eAmmoTypes.eAT_Explosive:
					scaledDamage = 1f;
					break;
			}
		}
		else
		{
			switch (ammoType)
			{
				case eAmmoTypes.eAT_Normal:
					scaledDamage *= 1f;
					break;
				case eAmmoTypes.eAT_ArmorPeircing:
					scaledDamage *= 1f;
					break;
				case eAmmoTypes.eAT_HollowPoint:
					scaledDamage *= 2f;
					break;
				case eAmmoTypes.eAT_Explosive:
					scaledDamage = 1.5f;
					break;
			}
		}

		if (eneID != 5)
		{
			// A negative dot means the enemy faces toward the player, so the front hit clip plays;
			// otherwise the back one plays.
			float facingDot = Vector3.Dot(player.transform.forward, base.transform.forward);

			if (facingDot < 0f)
			{
				m_WasHit = 1;

				if (!m_Animation.IsPlaying(m_HitFrontName))
				{
					m_Animation.Stop();
					m_Animation.Play(m_HitFrontName);
				}
			}
			else
			{
				m_WasHit = 2;

				if (!m_Animation.IsPlaying(m_HitBackName))
				{
					m_Animation.Stop();
					m_Animation.Play(m_HitBackName);
				}
			}

			if ((bool)m_Pather)
			{
				m_Pather.m_CanMove = false;
			}
		}

		if (m_WasHeadShot)
		{
			// Applied after armor scaling, then truncated to int: 15 becomes 75.
			scaledDamage *= 5f;
		}

		m_Health -= (int)scaledDamage;

		Vector3 awayFromPlayer = base.transform.position - player.transform.position;

		awayFromPlayer.y = 0f;

		awayFromPlayer.Normalize();

		m_AttackTimer = m_AttackTime;

		if (m_Health <= 0)
		{
			// The m_Alive check lets Kill run only once, even when more damage arrives before the
			// body is removed.
			if (m_Alive)
			{
				m_Alive = false;
				Kill(weaponType, m_WasHeadShot);
			}
		}
		else
		{
			m_Alive = true;
		}

		m_WasHeadShot = false;
	}

	public virtual void Kill(eWeaponSelectorTypes weaponType, bool HS = false)
	{
		if (HS)
		{
			Debug.Log("HeadshotKill");
		}

		// Disables the head collider so the corpse takes no further hits there.
		m_Head.collider.enabled = false;

		player.ModifyScore(m_PointWorth);

		player.ModifyMoney(m_MoneyWorth);

		player.KilledEnemy(m_EnemyType, HS);

		// The Floor layer and a kinematic rigidbody let the corpse lie still without reacting to
		// physics.
		gameObject.layer = LayerMask.NameToLayer("Floor");

		rigidbody.isKinematic = true;

		if ((bool)m_DeathParticle)
		{
			m_DeathParticle.Play();
		}

		// Two rolls from 0 to 99. A drop happens 25% of the time, and the second roll picks coupon
		// 30%, health 20%, flare 20%, ammo 15%, grenade 10% or gold 5%; a health drop is therefore
		// 5% of all kills.
		int dropRoll = UnityEngine.Random.Range(0, 100);

		int dropType = UnityEngine.Random.Range(0, 100);

		Vector3 spawnPos = base.transform.position;

		Debug.Log(dropRoll);

		if (dropRoll < 25)
		{
			Debug.Log("ITEM DROP");

			if (dropType < 30)
			{
				// Expects an object named MAN_AdManager in the scene. The coupon always spawns in
				// this band, but gets a random texture, stored on the pickup and logged, only when
				// the ad manager has textures and client coupons.
				SCR_AdManager adManager = GameObject.Find("MAN_AdManager").GetComponent<SCR_AdManager>();

				spawnPos.y += 0.2343572f;

				GameObject coupon = UnityEngine.Object.Instantiate(Resources.Load("Prefabs/Pickups/Pickup_Coupon"), spawnPos, Quaternion.LookRotation(Vector3.up)) as GameObject;

				if (adManager.m_CouponTextures.Length != 0 && adManager.hasClientCoupons)
				{
					int couponIndex = UnityEngine.Random.Range(0, adManager.m_CouponTextures.Length);

					Material material = coupon.renderer.material;

					material.mainTexture = adManager.m_CouponTextures[couponIndex];

					coupon.GetComponent<SCR_Pickup_Coupon>().m_Tex = adManager.m_CouponTextures[couponIndex];

					Debug.Log(adManager.m_CouponTextures[couponIndex].name);

					SCR_StatManager.Instance().LogCouponDrop(adManager.m_CouponTextures[couponIndex].name);
				}
			}
			else if (dropType < 50)
			{
				spawnPos.y += 0.2343572f;

				UnityEngine.Object.Instantiate(Resources.Load("Prefabs/Pickups/Pickup_Health"), spawnPos, Quaternion.LookRotation(Vector3.up));
			}
			else if (dropType < 70)
			{
				spawnPos.y += 0.2343572f;

				UnityEngine.Object.Instantiate(Resources.Load("Prefabs/Pickups/Pickup_Flare"), spawnPos, Quaternion.LookRotation(Vector3.up));
			}
			else if (dropType < 85)
			{
				spawnPos.y += 0.2343572f;

				UnityEngine.Object.Instantiate(Resources.Load("Prefabs/Pickups/Pickup_Ammo"), spawnPos, Quaternion.LookRotation(Vector3.up));
			}
			else if (dropType < 95)
			{
				spawnPos.y += 0.2343572f;

				UnityEngine.Object.Instantiate(Resources.Load("Prefabs/Pickups/Pickup_Grenade"), spawnPos, Quaternion.LookRotation(Vector3.up));
			}
			else if (dropType <= 100)
			{
				spawnPos.y += 0.4876637f;

				UnityEngine.Object.Instantiate(Resources.Load("Prefabs/Pickups/Pickup_Gold"), spawnPos, Quaternion.LookRotation(Vector3.right));
			}
		}


		SCR_AudioManager.Instance().PlaySound(m_DeathSounds[UnityEngine.Random.Range(0, m_DeathSounds.Length)], base.transform.position, 1f, 1f, false, 256);

		m_Alive = false;

		if (eneID == 0 || eneID == 1 || eneID == 2 || eneID == 3 || eneID == 4 || eneID == 5)
		{

			// The death clip plays once. Capsule direction 2 is Unity's Z axis, so the collider
			// lies along the body's forward.
			m_Animation.wrapMode = WrapMode.Once;

			m_Animation.CrossFade(m_DeathName);

			((CapsuleCollider)gameObject.collider).direction = 2;

			// Runs backwards because unparenting a child shifts the indices of the children after
			// it.
			for (int childIndex = transform.GetChildCount() - 1; childIndex >= 0; childIndex--)
			{
				Transform child = transform.GetChild(childIndex);

				if (child.name == "HitObject(Clone)")
				{
					child.parent = null;
				}
			}

			// Only the arrow and shadow go now; the body stays until Update sees the death clip
			// finish.
			UnityEngine.Object.Destroy(m_IndicatorArrow);
			UnityEngine.Object.Destroy(m_Shadow);

			m_Head.transform.DetachChildren();

			if ((bool)m_Transformchaser)
			{
				m_Transformchaser.enabled = false;
			}
		}
		else
		{
			Debug.Log("CURSES I AM DYING WRONG");
			m_Head.transform.DetachChildren();

			foreach (Transform item in transform)
			{
				if (item.name != "HitObject(Clone)")
				{
					UnityEngine.Object.Destroy(item.gameObject);
				}
			}

			transform.DetachChildren();

			UnityEngine.Object.Destroy(gameObject);

			if ((bool)m_Transformchaser)
			{
				m_Transformchaser.enabled = false;
			}
			UnityEngine.Object.Destroy(m_IndicatorArrow);
			UnityEngine.Object.Destroy(m_Shadow);
		}

		// Per-weapon kill counts persist in PlayerPrefs. Once a count reaches its threshold
		// (pistol 250, SMG 750, assault 1000, shotgun 500, special 150), every later kill calls
		// SetAchievement again; other weapon types are not counted.
		switch (weaponType)
		{
			case eWeaponSelectorTypes.eWST_Pistols:
				{

					int pistolKills = UnityEngine.PlayerPrefs.GetInt("PistolKillCount", 0);

					pistolKills++;

					UnityEngine.PlayerPrefs.SetInt("PistolKillCount", pistolKills);

					if (pistolKills >= 250)
					{
						SCR_AchievementManager.Instance().SetAchievement(eAchievementNames.eAN_Kill_Handgun);
					}

					break;
				}

			case eWeaponSelectorTypes.eWST_SMGs:
				{
					int smgKills = UnityEngine.PlayerPrefs.GetInt("SmgKillCount", 0);

					smgKills++;

					UnityEngine.PlayerPrefs.SetInt("SmgKillCount", smgKills);

					if (smgKills >= 750)
					{
						SCR_AchievementManager.Instance().SetAchievement(eAchievementNames.eAN_Kill_SMG);
					}

					break;
				}

			case eWeaponSelectorTypes.eWST_AssaultRifles:
				{
					int assaultKills = UnityEngine.PlayerPrefs.GetInt("AssaultKillCount", 0);

					assaultKills++;

					UnityEngine.PlayerPrefs.SetInt("AssaultKillCount", assaultKills);

					if (assaultKills >= 1000)
					{
						SCR_AchievementManager.Instance().SetAchievement(eAchievementNames.eAN_Kill_Assault);
					}

					break;
				}

			case eWeaponSelectorTypes.eWST_Shotguns:
				{
					int shotgunKills = UnityEngine.PlayerPrefs.GetInt("ShotgunKillCount", 0);

					shotgunKills++;

					UnityEngine.PlayerPrefs.SetInt("ShotgunKillCount", shotgunKills);

					if (shotgunKills >= 500)
					{
						SCR_AchievementManager.Instance().SetAchievement(eAchievementNames.eAN_Kill_Shotgun);
					}

					break;
				}

			case eWeaponSelectorTypes.eWST_Special:
				{
					int grenadeKills = UnityEngine.PlayerPrefs.GetInt("grenadeKillCount", 0);

					grenadeKills++;

					UnityEngine.PlayerPrefs.SetInt("grenadeKillCount", grenadeKills);

					if (grenadeKills >= 150)
					{
						SCR_AchievementManager.Instance().SetAchievement(eAchievementNames.eAN_Grenades);
					}

					break;
				}
		}
	}

	public int GetDamageAmount()
	{
		return m_DamageAmount;
	}

	public virtual void OnDestroy()
	{
		// Pairs with the Add call in Start.
		SCR_EnemyManager.Instance().Remove(base.GetComponent<SCR_Enemy_Base>());
	}

	public virtual void PathFind()
	{
		if (m_IsChasing)
		{
			// Faces the target on the horizontal plane and stores that direction as the travel
			// direction.
			Vector3 position = target.position;
			Vector3 direction = position - base.transform.position;
			direction.y = 0f;
			base.transform.forward = direction;
			travelDir = direction;
		}
	}

	public virtual void Wander()
	{
		travelDir = base.transform.forward;
	}

	public void Pause(bool shouldPause)
	{
		m_Paused = shouldPause;
	}

	protected virtual void Animate()
	{
		// Clip progress is time / length, so a value of 1 or more means the clip has played
		// through.
		if ((bool)m_Animation)
		{
			if (m_WasHit == 1)
			{
				if (m_Animation[m_HitFrontName].time / m_Animation[m_HitFrontName].length >= 1f)
				{
					m_Animation.CrossFade(m_WalkName, 0.2f);

					m_WasHit = 0;

					if ((bool)m_Pather)
					{
						m_Pather.m_CanMove = true;
					}
				}
				else
				{
					// In this branch m_WasHit is cleared after a single Animate pass, and being
					// within 20 squared units of the pather target switches the enemy to the
					// attacking state.
					if ((bool)m_Pather)
					{
						m_Pather.m_CanMove = false;
					}

					m_WasHit = 0;

					if ((transform.position - m_Pather.target.transform.position).sqrMagnitude <= 20f)
					{
						m_Attacking = true;
					}
				}
			}
			else if (m_WasHit == 2)
			{
				if (m_Animation[m_HitBackName].time / m_Animation[m_HitBackName].length >= 1f)
				{
					m_Animation.CrossFade(m_WalkName, 0.2f);

					m_WasHit = 0;

					if ((bool)m_Pather)
					{
						m_Pather.m_CanMove = true;
					}
				}
				else
				{
					if ((bool)m_Pather)
					{
						m_Pather.m_CanMove = false;
					}

					m_WasHit = 0;

					if ((transform.position - m_Pather.target.transform.position).sqrMagnitude <= 20f)
					{
						m_Attacking = true;
					}
				}
			}
			else if (m_Attacking)
			{
				// An attack ends when its clip has played through or the player is beyond 20
				// squared units; the enemy then walks and moves again.
				if (m_Animation[m_AttackName].time / m_Animation[m_AttackName].length >= 1f || m_DistanceToPlayer > 20f)
				{
					m_Animation.CrossFade(m_WalkName, 0.2f);

					m_Attacking = false;

					if ((bool)m_Pather)
					{
						m_Pather.m_CanMove = true;
					}
				}
			}
			else if (!m_Animation.IsPlaying(m_WalkName))
			{
				m_Animation.CrossFade(m_WalkName, 0.2f);
			}

			// Checked after the chain above, this cancels a playing attack clip whenever the
			// player is out of range, even if m_Attacking is false.
			if (m_Animation.IsPlaying(m_AttackName) && m_DistanceToPlayer > 20f)
			{
				m_Animation.CrossFade(m_WalkName, 0.2f);

				m_Attacking = false;

				if ((bool)m_Pather)
				{
					m_Pather.m_CanMove = true;
				}
			}
		}
	}

	protected void Moan()
	{
		SCR_AudioManager.Instance().PlaySound(m_Pain[UnityEngine.Random.Range(0, m_Pain.Length)], transform.position, 1f, 1f, false, 256);
	}

	public int GetID()
	{
		return eneID;
	}

	public void CanRun(bool run)
	{
		// Fetches the Animation here instead of relying on the one Start stored.
		SCR_AnimationScript animScript = GetComponent<SCR_AnimationScript>();

		if ((bool)animScript)
		{
			m_Animation = animScript.GetAnimation();
		}

		if (run)
		{
			// Half the time the enemy runs at 200, where the clip rate is multiplied by 200 / 200
			// and stays the same.
			if (UnityEngine.Random.Range(0, 2) == 0)
			{
				m_WalkName = "ANI_Run_Shared";
				m_MoveSpeed = 200f;
				m_Animation[m_WalkName].speed *= m_MoveSpeed / 200f;
			}
			else
			{
				m_WalkName = "ANI_Walk_Shared";
				m_DefaultMoveSpeed = 100f;
				m_Animation[m_WalkName].speed = 5f;
				// The clip rate uses the speed held before it is reset to 75: at 100 the rate is
				// 5, and the pather then gets 3.75.
				m_Animation[m_WalkName].speed *= m_MoveSpeed / 100f;
				m_MoveSpeed = 75f;
			}
		}
		else
		{
			m_WalkName = "ANI_Walk_Shared";
			m_DefaultMoveSpeed = 100f;
			m_Animation[m_WalkName].speed = 5f;
			m_Animation[m_WalkName].speed *= m_MoveSpeed / 100f;
			m_MoveSpeed = 75f;
		}

		m_Pather.moveSpeed = m_MoveSpeed / 20f;
	}

	public void ModifySpeed(float newSpeed)
	{
		// Adds a delta rather than setting a value, so 100 plus -25 gives 75 and a pather speed of
		// 3.75; walk clip rates are not changed.
		m_MoveSpeed += newSpeed;

		if ((bool)m_Pather)
		{
			m_Pather.moveSpeed = m_MoveSpeed / 20f;
		}
	}

	public void Attack()
	{
		// Called by the animation event added in Start, so the sound plays on every swing, even a
		// miss.
		SCR_AudioManager.Instance().PlaySound(m_AttackSounds[UnityEngine.Random.Range(0, m_AttackSounds.Length)], transform.position, 1f, Time.timeScale, false, 255);

		// Damage needs the player within 20 squared units and a raycast toward the player whose
		// first hit is tagged Player; the one-second gap on lastHit limits how often health drops,
		// while m_Attacking stays true for each swing that connects.
		if (m_DistanceToPlayer < 20f)
		{
			Ray ray = new Ray(transform.position, player.transform.position - transform.position);

			RaycastHit hitInfo;

			if (Physics.Raycast(ray, out hitInfo, 20f, -257))
			{
				if (hitInfo.collider.tag == "Player")
				{
					if (Time.timeSinceLevelLoad - lastHit > 1f)
					{
						player.ModifyHealth(-m_DamageAmount);

						lastHit = Time.timeSinceLevelLoad;
					}

					m_Attacking = true;
				}
				else
				{
					m_Attacking = false;
				}
			}
			else
			{
				m_Attacking = false;
			}
		}
		else
		{
			m_Attacking = false;
		}
	}
}
