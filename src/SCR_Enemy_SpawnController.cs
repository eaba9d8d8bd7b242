/*
 * Runs endless waves in three repeating phases. A countdown starts each wave: it pays money, logs
 * stats, raises the spawn count and scales difficulty every 5 waves. A spawning phase then adds
 * one enemy per interval while fewer than m_MaxEnemies are alive, until the wave's quota is used.
 * A periodic check then waits for the enemy count to hit zero before starting the next countdown.
 * Nothing runs unless spawning is allowed, the spawner is not paused and timeScale is exactly 1.
 */
using UnityEngine;


public class SCR_Enemy_SpawnController : MonoBehaviour
{
	// no. waves
	// no enemies per wave
	// waves scaling
	// time between spawns
	// time between waves
	// spawn locations
	public int m_SpawnIncrease = 1;
	public int m_MaxEnemies = 7;
	public Transform[] m_SpawnLocations;
	private bool m_Spawn;
	public int m_WaveNumber;
	public int m_NumToSpawn;
	private int m_NumLeftToSpawn;
	public float m_SpawnTime;
	private float m_SpawnTimer;
	public GUIText m_WaveCounter;
	public GUIText m_EnemiesLeft;
	public float m_WaveTime;
	private float m_WaveTimer;
	public float m_WaveCheckTime;
	private float m_WaveCheckTimer;
	public int m_MoneyPerWave;
	private SCR_PlayerStats m_Player;
	private bool m_NewWave;
	private int m_DamageIncrease;
	public int m_TypeToSpawn;
	public int m_DefaultWeight;
	public string[] m_SecondaryEnemies;
	public int[] m_SecondaryWeights;
	private int m_SecondaryWeightTotal;
	public int[] Difficulty_Health = new int[] {100, 150, 200};
	public int[] Difficulty_Damage = new int[] {10, 15, 20};
	public int[] Difficulty_Speed = new int[] {75, 85, 95};
	public int JillCanRunAtWave = 10;
	public bool m_CanJillRun;
	public bool m_CanDropGuns;
	public int m_FirstWaveTime = 20;
	private float m_SpeedMod;
	public string m_DefaultEnemy = "ENE_Enemy_Base";
	public bool m_Paused;
	public bool m_IsAllowedToSpawn;
	private float roundStartTime;
	public SCR_StatManager statManager;
	private SCR_AudioManager m_AudioManager;
	public AudioClip waveEndSFX;

	// Use this for initialization
	void Start()
	{
		if(m_AudioManager == null)
		{
			m_AudioManager = SCR_AudioManager.Instance();
		}
		if(statManager == null)
		{
			statManager = SCR_StatManager.Instance();
		}

		m_IsAllowedToSpawn = true;
		if (Application.loadedLevelName == "Level012")
		{
			m_IsAllowedToSpawn = true;
		}

		m_WaveNumber = 0;
		m_Spawn = false;
		m_NumLeftToSpawn = m_NumToSpawn;
		m_WaveCounter.text = "0";
		m_WaveTimer = m_FirstWaveTime;
		m_WaveCheckTimer = m_WaveCheckTime;
		m_Player = GameObject.Find("Player").GetComponent<SCR_PlayerStats>();
		// Turns the weights into cumulative thresholds: {3,5,2} gives a total of 10 and thresholds
		// {2,7,9}, so draws 0 to 2 pick the first enemy, 3 to 7 the second and 8 to 9 the third.
		if (m_SecondaryWeights.Length > 0)
		{
			m_SecondaryWeightTotal = m_SecondaryWeights[0];
			m_SecondaryWeights[0] -= 1;
			if (m_SecondaryWeights.Length > 1)
			{
				for (int i = 1; i < m_SecondaryWeights.Length; i++)
				{
					m_SecondaryWeightTotal += m_SecondaryWeights[i];
					m_SecondaryWeights[i] = m_SecondaryWeights[i - 1] + m_SecondaryWeights[i];
				}
			}
		}
		m_WaveCounter.transform.position = Vector3.zero;
		m_EnemiesLeft.transform.position = Vector3.zero;
	}
	
	// Update is called once per frame
	void Update()
	{
		if(m_IsAllowedToSpawn && !m_Paused && Time.timeScale == 1)
		{
			// The count shown is enemies not yet spawned plus those alive.
			int enemies = m_NumLeftToSpawn + SCR_EnemyManager.Instance().GetEnemyCount();
			m_EnemiesLeft.text = "Enemies Left: " + enemies;
			
			// Arrows are shown once 4 or fewer remain.
			if (enemies <= 4)
			{
				SCR_EnemyManager.Instance().ShowArrows();
			}
			
			
			if (m_Spawn)
			{
				m_SpawnTimer += Time.deltaTime;
				if (m_SpawnTimer >= m_SpawnTime &&
				    SCR_EnemyManager.Instance().GetEnemyCount() < m_MaxEnemies)
				{
					m_SpawnTimer = 0;
					
					// get a random spawn location who is active
					int randSpawn = Random.Range(0, m_SpawnLocations.Length);
					// Draws again until it lands on an active location.
					while (m_SpawnLocations[randSpawn].gameObject.active == false)
					{
						randSpawn = Random.Range(0, m_SpawnLocations.Length);
					}
					// random the enemy
					int outcome = Random.Range(0, 100);
					
					// spawn the enemy and add to spawn enemy
					GameObject go = null;
					// The outcome runs from 0 to 99, so a default weight of 70 sends 29 of the 100
					// values to a secondary enemy.
					if (outcome > m_DefaultWeight && m_SecondaryEnemies.Length > 0)
					{
						int randomWeight = Random.Range(0, m_SecondaryWeightTotal);
						for (int i = 0; i < m_SecondaryWeights.Length; i++)
						{
							if (randomWeight <= m_SecondaryWeights[i])
							{
								// The loop variable reuses randomWeight as the chosen index.
								randomWeight = i;
								break;
							}
						}
						go = Instantiate(Resources.Load("Prefabs/Enemies/" + m_SecondaryEnemies[randomWeight]),
						              m_SpawnLocations[randSpawn].position, m_SpawnLocations[randSpawn].rotation) as GameObject;
					}
					else
					{
						go = Instantiate(Resources.Load("Prefabs/Enemies/" + m_DefaultEnemy),
						                 m_SpawnLocations[randSpawn].position, m_SpawnLocations[randSpawn].rotation) as GameObject;
						
					}
					SCR_Enemy_Base enemy = go.GetComponent<SCR_Enemy_Base>();
					// Speed and damage bonuses build up every fifth wave and are applied to each
					// new enemy.
					enemy.ModifySpeed(m_SpeedMod);
					enemy.m_DamageAmount += m_DamageIncrease;
					// Matches the instantiated name, including Unity's "(Clone)" suffix.
					if(enemy.name == "Enemy_Jill(Clone)" && !m_CanJillRun)
					{
						// set jills speed to the same as this enemy
						enemy.CanRun(false);
					}
					
					if(!m_CanDropGuns)
					{
						enemy.m_CanDropWeapon = false;
					}


					
					m_NumLeftToSpawn -= 1;
					if (m_NumLeftToSpawn <= 0)
					{
						m_Spawn = false;
					}
				}
			}
			
			// watiing on a wave
			else if (m_NewWave)
			{
				m_WaveTimer -= Time.deltaTime;
				// The "#.0" format shows 3.4 as "3.4" and 0.5 as ".5".
				m_WaveCounter.text = m_WaveTimer.ToString("#.0");
				if (m_WaveTimer <= 0)
				{
					// stats have caPtured this wave so submit a time now and start a new timer
					if(statManager)
					{
						int currLev = Application.loadedLevel - 2;
						// Seconds since the last wave start are divided by 3600 to log hours.
						statManager.LogHours((Time.timeSinceLevelLoad - roundStartTime) / 3600, currLev);
					}
					if(m_AudioManager)
					{
						m_AudioManager.PlaySound(waveEndSFX, transform.position, 0.5f, Time.timeScale, false, 255);
					}
					roundStartTime = Time.timeSinceLevelLoad;
					// update the weave number in the kill challenges
					if(m_WaveNumber != 0)
					{
						// Skipped at the start of the first wave, while the wave number is still
						// 0.
						SCR_ChallengeManager.Instance().UpdateChallenges(eChallengeType.eCT_Wave, new int[] {0, 0, 1, 0});
					}
					m_NewWave = false;
					m_Player.ModifyMoney(m_MoneyPerWave);
					m_EnemiesLeft.gameObject.active = true;
					m_WaveTimer = m_WaveTime;
					m_WaveNumber += 1;
					m_WaveCounter.text  =m_WaveNumber.ToString();
					// change how many will spawn
					m_NumToSpawn += m_SpawnIncrease;
					if (m_WaveNumber == 0)
					{
						m_NumToSpawn = 0;
					}
					m_NumLeftToSpawn = m_NumToSpawn;
					m_Spawn = true;
					// Applied at waves 5, 10, …; the speed bonus stops after wave 30, capping it
					// at +60.
					if(m_WaveNumber % 5 == 0)
					{
						// increase damage and speed every 5 waves

						m_DamageIncrease += 5;
						if(m_WaveNumber < 32)
						{
							m_SpeedMod += 10;
						}
					}
					
					if(m_WaveNumber == JillCanRunAtWave)
					{
						m_CanJillRun = true;
					}


					// Achievements are set again at every wave start past each threshold.
					if(m_WaveNumber >= 10)
					{
						SCR_AchievementManager.Instance().SetAchievement(eAchievementNames.eAN_Waves_10);
					}
					if(m_WaveNumber >= 20)
					{
						SCR_AchievementManager.Instance().SetAchievement(eAchievementNames.eAN_Waves_20);

						if(m_Player.m_UsedVendingMachine == false)
						{
							SCR_AchievementManager.Instance().SetAchievement(eAchievementNames.eAN_Waves_20_Nohealth);
						}
					}
					if(m_WaveNumber >= 30)
					{
						SCR_AchievementManager.Instance().SetAchievement(eAchievementNames.eAN_Waves_30);
					}
					if(m_WaveNumber >= 50)
					{
						SCR_AchievementManager.Instance().SetAchievement(eAchievementNames.eAN_Waves_50);
					}
				}
			}
			else
			{
				// check for end of wave
				m_WaveCheckTimer -= Time.deltaTime;
				if (m_WaveCheckTimer <= 0)
				{
					m_WaveCheckTimer = m_WaveCheckTime;
					// The next countdown begins only when no enemies are alive at a check.
					if (SCR_EnemyManager.Instance().GetEnemyCount() == 0)
					{
						m_NewWave = true;
						m_EnemiesLeft.gameObject.active = false;
						if(statManager)
						{
							statManager.TryToSend();
						}
					}

				}
			}
		}
	}

}
