/*
 * Drives a boss enemy through numbered stages: stage 1 turns toward the player and charges on a
 * timer, stages 2 to 4 switch between a shielded, healing summoning phase and a charging phase,
 * and stage 5 grows the model before handing movement to the pathing component and the base enemy
 * logic. Damage moves the boss to the next stage when health falls past fixed fractions of the
 * health it had at Awake. FixedUpdate turns the charge flag into rigidbody velocity, and Animate
 * picks clips from the stage and flags. Until StartBattle is called, Damage does nothing and the
 * shield spins. Kill opens the secret door.
 */
using UnityEngine;


public class SCR_Enemy_Boss: SCR_Enemy_Base
{
	// Character specific vars
	private string m_IdleName;
	/// <summary>
	/// Stage 1 charges, 2 to 4 summon then charge, 5 grows then uses base behaviour; stage 0 shows
	/// the shield off and plays idle.
	/// </summary>
	public int m_Stage;
	private bool m_Chargeing;
	public float m_ChargeTime;
	private float m_ChargeTimer;
	private string m_RunName;
	public int m_MaxHealth;
	/// <summary>
	/// Copied into leftToSpawn on each move into stages 2, 3 and 4; leftToSpawn counts down by one
	/// per minion summoned.
	/// </summary>
	private int toSpawn = 5;
	private int leftToSpawn = 5;
    public bool m_Summoning;
    public float m_SpawnTime = 4.0f;
    public float m_SpawnTimer;
    /// <summary>
    /// FixedUpdate doubles this and scales by the fixed step, so 500 with a 0.02 s step gives a
    /// velocity of 20 units per second.
    /// </summary>
    public float m_ChargeSpeed = 500.0f;
    public float m_WalkSpeed = 200.0f;
	private bool m_Grow;
	public int m_ChargeDamage = 40;
	public Transform m_SpawnArea;
	public float m_SpawnRadius;

	/// <summary>
	/// Every m_HealRate seconds of summoning, the heal is truncated to an int and added to health,
	/// capped at m_MaxHealth.
	/// </summary>
	public float m_HealPerTic;
	public float m_HealRate;
	private float m_healTimer;

	public GameObject m_Shield;
	private bool HasStarted;

	public SCR_SecretDoor m_SecretDoor;
	/// <summary>
	/// Growth target for stage 5; only its x component is compared while growing.
	/// </summary>
	public Vector3 m_Stage5Size = Vector3.one * 1.27f;

	/// <summary>
	/// Override some vars from base class
	/// </summary>
	public override void Awake()
	{
		m_EnemyType = eEnemyType.eET_Boss;
		// The third child (index 2) is taken as the head.
		m_Head = transform.GetChild(2).gameObject;
		// Char specific vars
		m_MoveSpeed = 200; 
		m_WalkName = "ANI_Walk_Shared";
		m_DeathName = "ANI_Death02_Shared";
		m_IdleName = "ANI_Idle_Shared";
		m_RunName = "ANI_Run_Shared";
		m_HitFrontName = "ANI_Hit_Shared";
		m_HitBackName = "ANI_Hit_Shared";
		m_AttackName = "ANI_Attack_Shared";
		eneID = 5;

		// Boss stuff
		m_ChargeTimer = m_ChargeTime;
		// Stage thresholds and the heal cap are fractions of this value, read once here.
		m_MaxHealth = m_Health;

		Vector3 pos = m_SpawnArea.position;
		pos.y = transform.position.y;
		// Moves the spawn area to the boss's height, so minions are placed level with it.
		m_SpawnArea.position = pos;


		// set shield to the right colour and alpha
		Color col = m_Shield.renderer.material.color;
		col.a = 0.25f;
		// Reads the color, lowers its alpha to 0.25 and writes it back to the material.
		m_Shield.renderer.material.color = col;

	}

	/// <summary>
	/// Override some vars from base class
	/// </summary>
	public override void Start()
	{
		// Registers this enemy with the manager, which returns the player used for targeting and
		// damage.
		player = SCR_EnemyManager.Instance().Add(GetComponent<SCR_Enemy_Base>());
		m_Alive = true;
		target = player.transform;

		m_IsChasing = false;
		m_Paused = false;

		// Stuff that has to change on start
		SCR_AnimationScript animationScript =GetComponent<SCR_AnimationScript>();
		if(animationScript)
		{
			m_Animation = animationScript.GetAnimation();
		}
		else
		{
			m_Animation = null;
		}
		
		
		
		m_StartHeight = transform.position.y;
		
		// have to do this here due to the animation being set by the above linke
		if(m_Animation !=null )
		{
			m_Animation.GetClip(m_AttackName).wrapMode = WrapMode.Once;

			m_Animation[m_WalkName].speed = 1.0f;
			// A move speed of 200 keeps the walk clip at normal speed; a speed of 400 would double
			// it.
			m_Animation[m_WalkName].speed *= m_MoveSpeed / 200;
			m_DistanceToPlayer=(transform.position-player.transform.position).sqrMagnitude;
			m_Animation.CrossFade(m_IdleName);
			
			m_Animation.GetClip(m_AttackName).wrapMode = WrapMode.Once;
			AnimationEvent ae = new AnimationEvent();
			ae.functionName = "Attack";
			ae.time = 1;
			// An event at 1 second into the attack clip calls a function named Attack on the
			// animated object.
			m_Animation.GetClip(m_AttackName).AddEvent(ae);
		}

		m_Shield.active = true;
		// Damage is ignored while this stays false.
		HasStarted = false;

		

	}	

	/// <summary>
	/// Override some vars from base class
	/// </summary>
	public override void FixedUpdate()
	{
		// In stage 5 velocity is left alone so the pather and base logic can move the boss.
		if(m_Stage != 5)
		{
			if (m_Chargeing)
			{
				m_MoveSpeed = m_ChargeSpeed;
				rigidbody.velocity = transform.forward * m_MoveSpeed * 2 * Time.fixedDeltaTime; 
			}
			else if(m_Alive)
			{
				// A living boss that is not charging is held in place.
				rigidbody.velocity = Vector3.zero; 
			}
		}
	}	

	/// <summary>
	/// override some vars from base class
	/// </summary>
	public override void Update()
	{
		// boss stuff
		if(m_Alive)
		{

			// look at player
			/// <summary>
			/// stage 01
			/// </summary>
			/// 
			if (m_Stage == 1)
			{
				// Turning and the charge countdown pause while charging or while a hit reaction
				// plays.
				if (m_Chargeing == false && m_WasHit == 0)
				{
					Vector3 targetPos = player.transform.position;
					targetPos.y = transform.position.y;
					Vector3 targetDir = targetPos - transform.position;
					Vector3 forward = transform.forward;
					// Turns at most 5 radians per second toward the player on the horizontal
					// plane.
					Vector3 newDir = Vector3.RotateTowards(forward, targetDir.normalized, 5.0f * Time.deltaTime, 0.0f);
					
					transform.rotation = Quaternion.LookRotation(newDir);
					
					m_ChargeTimer -= Time.deltaTime;
					if (m_ChargeTimer <= 0)
					{
						m_ChargeTimer = m_ChargeTime;
						m_Chargeing = true;
						
					}
				}
			}

			/// <summary>
			/// stage 02 - 04
			/// </summary>
			else if (m_Stage >= 2 && m_Stage < 5)
			{
				// SUMMONING
				if (m_Summoning)
				{
					// shield
					m_Shield.active = true;
					m_Shield.transform.RotateAroundLocal(transform.up, Time.deltaTime);

					// healing
					m_healTimer += Time.deltaTime;
					if (m_healTimer >= m_HealRate)
					{
						m_healTimer = 0;
						// A heal of 2.7 per tick adds 2 health.
						m_Health += (int)m_HealPerTic;
						if (m_Health > m_MaxHealth)
						{
							m_Health = m_MaxHealth;
						}
					}
	

					m_Chargeing = false;
					if (leftToSpawn > 0)
					{
						// Clearing the hit state keeps Animate on idle for the whole summon.
						m_WasHit = 0;
						m_SpawnTimer += Time.deltaTime;
						if (m_SpawnTimer >= m_SpawnTime)
						{
							m_SpawnTimer = 0;
							leftToSpawn--;
							SummonMinions();
							
						}
					}
					else
					{
						// Summoning ends only when all minions have been spawned and the manager's
						// count has dropped to exactly one.
						if (SCR_EnemyManager.Instance().GetEnemyCount() == 1)
						{
							Debug.Log("STOP SUMMONING");
							m_Summoning = false;
						}
					}
				}
				// END PHASE
				else
				{
					//shield
					m_Shield.active = false;

					if (m_Chargeing == false && m_WasHit == 0)
					{
						Vector3 targetPos = player.transform.position;
						targetPos.y = transform.position.y;
						Vector3 targetDir = targetPos - transform.position;
						Vector3 forward = transform.forward;
						Vector3 newDir = Vector3.RotateTowards(forward, targetDir.normalized, 5.0f * Time.deltaTime, 0.0f);

						transform.rotation = Quaternion.LookRotation(newDir);
						m_ChargeTimer -= Time.deltaTime;
					
						if (m_ChargeTimer <= 0)
						{
							m_ChargeTimer = m_ChargeTime;
							m_Chargeing = true;
			
						}
					}
				}
				
			}
			/// <summary>
			///  stage 05
			/// </summary>
			else if (m_Grow)
			{
				m_Shield.active = true;
				m_Shield.transform.RotateAroundLocal(transform.up, Time.deltaTime);

				m_Shield.renderer.material.color =  new Color(1, 0, 0, 0.25f);

				Vector3 scale = transform.localScale;
				// At 0.05 per second, growing from a scale of 1.0 to 1.27 takes about 5.4 seconds.
				scale.x += Time.deltaTime * 0.05f;
				scale.y += Time.deltaTime * 0.05f;
				scale.z += Time.deltaTime * 0.05f;
	
				if (scale.x > m_Stage5Size.x)
				{
					// Snaps to the exact target size so overshoot from the last frame is dropped.
					scale = m_Stage5Size;
					m_Grow = false;
					m_Pather.enabled = true;
					m_Pather.target = SCR_EnemyManager.Instance().GetPlayer().transform;
					m_MoveSpeed = m_WalkSpeed;
					// A walk speed of 200 gives the pather a speed of 10 and the walk clip a speed
					// of 5 × 200 / 100 = 10.
					m_Pather.moveSpeed = m_MoveSpeed / 20;
					m_Animation[m_WalkName].speed = 5.0f;
					m_Animation[m_WalkName].speed *= m_MoveSpeed/ 100;
					m_Pather.m_CanMove = false;
					rigidbody.velocity = Vector3.zero;
					// Called after m_Grow is cleared so Damage accepts it; zero damage runs the
					// base damage path and a hit reaction as growth ends.
					Damage(new object[2] {0, eWeapons.eW_None});
				}
				transform.localScale = scale;

			}
			else
			{
				m_Shield.active = false;
				base.Update();
			}
			
			// Runs on every living frame, after the stage logic has set the flags it reads.
			Animate();	
		}
		else
		{
			// death anim has stoppped playing
			if(m_Animation && m_Animation.IsPlaying(m_DeathName)==false)
			{
				// The head's children are detached first so they are not destroyed with it.
				m_Head.transform.DetachChildren();
				foreach(Transform child in transform)
				{
					Debug.Log(child.name);
					// Spawned hit objects are unparented and kept, and every other child is
					// destroyed.
					if(child.name == "HitObject(Clone)")
					{
						child.parent = null;
					}
					else
					{
						Destroy(child.gameObject);
					}
				}

				Destroy(m_Head);

				Destroy(m_IndicatorArrow);
				Destroy(m_Model);
				Destroy(m_Shadow);
				Destroy(gameObject);

			}
		}

		// Spin shiled before round started
		if (!HasStarted)
		{
			// Runs whether the boss is alive or dead, so the shield spins until StartBattle.
			m_Shield.active = true;
			m_Shield.transform.RotateAroundLocal(transform.up, Time.deltaTime);
		}
	}

	public void StartBattle()
	{
		m_Stage = 1;
		m_ChargeTimer = 0;
		Vector3 dir = player.transform.position;
		dir.y = transform.position.y;
		// Faces the player on the horizontal plane at once instead of turning over time.
		transform.LookAt(dir);
		HasStarted = true;
		m_Shield.active = false;
	}

	/// <summary>
	/// override some vars from base class
	/// </summary>
	protected override void Animate()
	{
		if(m_Animation != null)
		{
			if (m_Stage == 5)
			{
				if (m_Grow)
				{
					m_Animation.CrossFade(m_IdleName, 0.1f);
				}
				else
				{
					base.Animate();
				}
                
				// Returning here skips hit-reaction handling in stage 5.
				return;
			}

			if(m_WasHit == 1)
			{
				m_Chargeing = false;
				// A time/length ratio of 1 or more means the hit clip has finished, which frees
				// turning and the charge countdown again.
				if(m_Animation[m_HitFrontName].time / m_Animation[m_HitFrontName].length >= 1.0f)
				{
					m_WasHit = 0;
				}
			}	
			else if(m_WasHit == 2)
			{
				m_Chargeing = false;
				if(m_Animation[m_HitBackName].time / m_Animation[m_HitBackName].length >= 1.0f)
				{
					m_WasHit = 0;
				}
			}	
			else
			{
				if(m_Attacking == false)
				{
					if (m_Stage ==0 )
					{
						m_Animation.CrossFade(m_IdleName, 0.1f);
					}
					else if (m_Stage == 1)
					{
						if(m_Chargeing == false)
						{
							m_Animation.CrossFade(m_IdleName, 0.1f);
						}
						else
						{
							m_Animation.CrossFade(m_RunName, 0.1f);
						}
					}
					else if (m_Stage >= 2 && m_Stage < 5)
					{
						if (m_Chargeing == false)
						{
							m_Animation.CrossFade(m_IdleName, 0.1f);
						}
						else
						{
							m_Animation.CrossFade(m_RunName, 0.1f);
						}
					}
					else
					{
						m_Animation.CrossFade(m_WalkName, 0.1f);
					}
				}
			}
		}
	}
	/// <summary>
	/// Boss
	/// </summary>
	/// <param name="col"></param>
	void OnCollisionEnter(Collision col)
	{
		if (m_Chargeing == true)
		{
			// Any collision during a charge ends it: Animate clears m_Chargeing while the hit
			// state is 1.
			m_WasHit = 1;
			m_Animation.Stop();
			m_Animation.Play(m_HitFrontName);
			
			// Only an object named exactly "Player" takes charge damage.
			if(col.gameObject.name == "Player")
			{
				player.ModifyHealth(-m_ChargeDamage);
			}
		}
	}
	
	/// <summary>
	/// override some vars from base class
	/// </summary>
	public override void Damage(object[] damageInfo)
	{
		if(HasStarted)
		{
			int damage = (int)damageInfo[0];
			eWeaponSelectorTypes weaponType = (eWeaponSelectorTypes) (int)damageInfo[1];
			// Shielded summoning and growth phases take no damage.
			if (!m_Summoning && !m_Grow)
			{
				// call the base function
				base.Damage(damageInfo);
				Debug.Log(m_Health);
				// check for summon
				if(m_Health <= m_MaxHealth * 0.15f && m_Stage == 4)
				{
					m_Grow = true;
					m_Stage = 5;
					Debug.Log ("StageChange " + m_Stage);
					m_Chargeing = false;
					m_Shield.active = false;
				}
				else if (m_Health <= m_MaxHealth * 0.28f && m_Stage == 3 )
				{
					m_Stage = 4;
					Debug.Log ("StageChange " + m_Stage);
					leftToSpawn = toSpawn;
					m_Summoning = true;
					m_Chargeing = false;
				}
				else if (m_Health <= m_MaxHealth * 0.50f && m_Stage == 2 )
				{
					m_Stage = 3;
					Debug.Log ("StageChange " + m_Stage);
					leftToSpawn = toSpawn;
					m_Summoning = true;
					m_Chargeing = false;
				}
				// move to 2
				else if (m_Health <= m_MaxHealth * 0.75f && m_Stage == 1)
				{
					m_Stage = 2;
					Debug.Log ("StageChange " + m_Stage);
					m_Summoning = true;
					leftToSpawn = toSpawn;
					Debug.Log("START STAGE 02");
					m_Chargeing = false;
				}
				
				/// only show when summon not happening
				// check if hit for animation; a killing hit leaves the death clip playing
				if (!m_Chargeing && m_Alive)
				{
					// A negative dot product means the player and boss face each other, so the
					// front hit plays; otherwise the back hit plays.
					float dotProd = Vector3.Dot(player.transform.forward, transform.forward);
					
					if (dotProd < 0)
					{
						m_WasHit = 1;
						if (m_Animation.IsPlaying(m_HitFrontName) == false)
						{
							m_Animation.Stop();
							m_Animation.Play(m_HitFrontName);
						}
					}
					else
					{
						m_WasHit = 2;
						
						if (m_Animation.IsPlaying(m_HitBackName) == false)
						{
							m_Animation.Stop();
							m_Animation.Play(m_HitBackName);
						}
						
						
					}
				}
			}
		
		}
		
	}
	


	/// <summary>
	/// override some vars from base class
	/// </summary>
	public override void Kill(eWeaponSelectorTypes weaponType, bool HS)
	{
		collider.enabled = false;
		// Both colliders are switched off before the base kill runs.
		m_Model.collider.enabled = false;

		SCR_AchievementManager.Instance().SetAchievement(eAchievementNames.eAN_Boss);

		base.Kill(weaponType, HS);
		EndBattle();


	}	

	public void EndBattle()
	{
		m_SecretDoor.Open();
	}

	/// <summary>
	/// Boss specific funcs
	/// </summary>
	public void SummonMinions()
	{
		Vector3 pos = m_SpawnArea.position;
		// The offset is random within a square of ±m_SpawnRadius on x and z around the spawn area.
		pos.x += Random.Range(-m_SpawnRadius, m_SpawnRadius);
		pos.z += Random.Range(-m_SpawnRadius, m_SpawnRadius);
		GameObject go = Instantiate(Resources.Load("Prefabs/Enemies/Enemy_Jill"), pos, transform.rotation) as GameObject;
		Debug.Log("spawning " + go.name);
		SCR_Enemy_Base e = go.GetComponent<SCR_Enemy_Base>();
		
		// Minions summoned by the boss are set so they cannot run.
		e.CanRun(false);
		
	}

}
