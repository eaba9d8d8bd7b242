/*
 * Holds four daily and four weekly challenges, persisted in PlayerPrefs under "dailychallenges"+i
 * and "weeklychallenges"+i as six-int records: kind, the challenge's four info values, then a
 * completed flag. Awake registers the singleton and calls CheckDate, which either rolls fresh
 * random sets or rebuilds the stored ones depending on the stored day. Gameplay code then calls
 * UpdateChallenges with an event kind and count array; each matching unfinished challenge is
 * advanced, rewarded and shown in the popup on completion, and its record rewritten. Instance
 * finds or creates the manager object on demand.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class SCR_ChallengeManager : MonoBehaviour 
{
	//singleton
	static SCR_ChallengeManager s_Instance = null;

	public SCR_ChallengePopup m_Popup;

	public List<Challenge_Base> m_DailyChallenges;
	public List<Challenge_Base> m_WeeklyChallenges;

	private int m_Day;

	//Challenges
	public int WeeklyKillTypeMax;
	public int WeeklyKillTypeMin;
	public int DailyKillTypeMax;
	public int DailyKillTypeMin;
	public int pointsPerKillType;
	public int WeeklyWaveMax; 
	public int WeeklyWaveMin; 
	public int DailyWaveMax; 
	public int DailyWaveMin; 
	public int pointsPerWave;
	public int WeeklyGoalMax;
	public int WeeklyGoalMin;
	public int DailyGoalMax;
	public int DailyGoalMin;
	public int pointsPerGoal;
	public int WeeklyScoreMax; 
	public int WeeklyScoreMin; 
	public int DailyScoreMax; 
	public int DailyScoreMin; 
	public int pointsPerScore;
	public int WeeklyKillMax; 
	public int WeeklyKillMin; 
	public int DailyKillMax; 
	public int DailyKillMin; 
	public int pointsPerKill;
	public int WeeklyHeadshotsMax; 
	public int WeeklyHeadshotsMin; 
	public int DailyHeadshotsMax; 
	public int DailyHeadshotsMin; 
	public int pointsPerHeadshot;


	/// <summary>
	/// Daily and weekly lists are handled by identical loops; an event can advance challenges in
	/// both.
	/// </summary>
	public void UpdateChallenges(eChallengeType challengeType, int[] info)
	{
		for(int i = 0; i < m_DailyChallenges.Count; ++i)
		{
			// Skipping completed challenges means a reward is paid once, as a finished challenge
			// never re-enters this block.
			if(challengeType == m_DailyChallenges[i].m_ChallengeType && m_DailyChallenges[i].m_ChallengeCompleted == false)
			{
				int[] saveInfo = new int[6];
				int[] challengeInfo = new int[4];

				saveInfo[0] = (int)m_DailyChallenges[i].m_ChallengeType;

				m_DailyChallenges[i].UpdateChallenge(info);

				if(m_DailyChallenges[i].m_ChallengeCompleted)
				{
					m_Popup.Show(m_DailyChallenges[i]);
					m_Popup.gameObject.SetActiveRecursively(true);
					// Slot 3 of the info array holds the reward computed at generation time.
					SCR_GameManager.Instance().GetPlayer().ModifyScore(m_DailyChallenges[i].GetInfo()[3]);
				}

				// Rebuilds the record in the same layout GetNewDaily writes, so UseOldDaily can
				// read it back after a restart.
				challengeInfo = m_DailyChallenges[i].GetInfo();
				saveInfo[1] = challengeInfo[0];
				saveInfo[2] = challengeInfo[1];
				saveInfo[3] = challengeInfo[2];
				saveInfo[4] = challengeInfo[3];
				saveInfo[5] = m_DailyChallenges[i].m_ChallengeCompleted ? 1 : 0;

				PlayerPrefsX.SetIntArray("dailychallenges" + i, saveInfo);
			}
		}


		for (int i = 0; i < m_WeeklyChallenges.Count; ++i) 
		{
			if(challengeType == m_WeeklyChallenges[i].m_ChallengeType && m_WeeklyChallenges[i].m_ChallengeCompleted == false)
			{
				int[] saveInfo = new int[6];
				int[] challengeInfo = new int[4];

				saveInfo[0] = (int)m_WeeklyChallenges[i].m_ChallengeType;

				m_WeeklyChallenges[i].UpdateChallenge(info);

				if(m_WeeklyChallenges[i].m_ChallengeCompleted)
				{
					m_Popup.Show(m_WeeklyChallenges[i]);
					m_Popup.gameObject.SetActiveRecursively(true);
					SCR_GameManager.Instance().GetPlayer().ModifyScore(m_WeeklyChallenges[i].GetInfo()[3]);
				}

				challengeInfo = m_WeeklyChallenges[i].GetInfo();
				saveInfo[1] = challengeInfo[0];
				saveInfo[2] = challengeInfo[1];
				saveInfo[3] = challengeInfo[2];
				saveInfo[4] = challengeInfo[3];
				saveInfo[5] = m_WeeklyChallenges[i].m_ChallengeCompleted ? 1 : 0;

				PlayerPrefsX.SetIntArray("weeklychallenges" + i, saveInfo);
			}
		}
	}

	/// <summary>
	/// Replaces the weekly list with four random challenges and overwrites their stored records.
	/// </summary>
	public void GetNewWeekly()
	{
		m_WeeklyChallenges = new List<Challenge_Base>();

		Debug.Log ("New Weekly");

		int[] saveInfo = new int[6];
		int[] info = new int[4];

		for(int i = 0; i < 4; ++i)
		{
			Debug.Log("weekly" + i);

			saveInfo = new int[6];
			info = new int[4];

			// The integer Random.Range excludes its upper bound, so kinds run from 0 to eCT_Max
			// minus one; the same holds for every min/max pair below, e.g. min 5 and max 10 gives
			// 5 to 9.
			saveInfo [0] = UnityEngine.Random.Range (0, (int)eChallengeType.eCT_Max);
			switch (saveInfo [0]) {
			case (int)eChallengeType.eCT_Kill_Type:
				{
					saveInfo[1] = UnityEngine.Random.Range(0, (int)eEnemyType.eET_Max);
					saveInfo[2] = UnityEngine.Random.Range(WeeklyKillTypeMin,WeeklyKillTypeMax);
					saveInfo[3] = 0;
					// Reward is target times the per-unit points, e.g. a target of 7 at 10 points
					// gives 70; for kill-type challenges the target sits in slot 2 because slot 1
					// holds the enemy type.
					saveInfo[4] = saveInfo[2] * pointsPerKillType;
					saveInfo[5] = 0;
				}
				break;
			case (int)eChallengeType.eCT_Wave:
				{
					saveInfo[1] = UnityEngine.Random.Range(WeeklyWaveMin,WeeklyWaveMax);
					saveInfo[2] = 0;
					saveInfo[3] = 0;
					saveInfo[4] = saveInfo[1] * pointsPerWave;
					saveInfo[5] = 0;
				}
				break;
			case (int)eChallengeType.eCT_Goals:
				{
					saveInfo[1] = UnityEngine.Random.Range(WeeklyGoalMin,WeeklyGoalMax);
					saveInfo[2] = 0;
					saveInfo[3] = 0;
					saveInfo[4] = saveInfo[1] * pointsPerGoal;
					saveInfo[5] = 0;
				}
				break;
			case (int)eChallengeType.eCT_Headshots:
				{
					saveInfo[1] = UnityEngine.Random.Range(WeeklyHeadshotsMin,WeeklyHeadshotsMax);
					saveInfo[2] = 0;
					saveInfo[3] = 0;
					saveInfo[4] = saveInfo[1] * pointsPerHeadshot;
					saveInfo[5] = 0;
				}
				break;
			case (int)eChallengeType.eCT_Kills:
				{
					saveInfo[1] = UnityEngine.Random.Range(WeeklyKillMin,WeeklyKillMax);
					saveInfo[2] = 0;
					saveInfo[3] = 0;
					saveInfo[4] = saveInfo[1] * pointsPerKill;
					saveInfo[5] = 0;
				}
				break;
			case (int)eChallengeType.eCT_Score:
				{
					saveInfo[1] = UnityEngine.Random.Range(WeeklyScoreMin, WeeklyScoreMax);
					saveInfo[2] = 0;
					saveInfo[3] = 0;
					saveInfo[4] = saveInfo[1] * pointsPerScore;
					saveInfo[5] = 0;
				}
				break;
			}
			// Shifts slots 1 to 4 down by one, so the challenge's slot 0 is the enemy type or
			// target and slot 3 the reward.
			info[0] = saveInfo[1];
			info[1] = saveInfo[2];
			info[2] = saveInfo[3];
			info[3] = saveInfo[4];
			m_WeeklyChallenges.Add(new Challenge_Base((eChallengeType)saveInfo[0], info, saveInfo[5] == 0 ? false : true));
			PlayerPrefsX.SetIntArray("weeklychallenges"+i, saveInfo);
		}
		// Writes the four records to disk so a restart the same week finds them.
		PlayerPrefs.Save ();
	}

	/// <summary>
	/// Same generation as GetNewWeekly but bounded by the Daily limits and stored under the daily
	/// keys.
	/// </summary>
	public void GetNewDaily()
	{
		m_DailyChallenges = new List<Challenge_Base> ();
	
		Debug.Log ("New Daily");

		int[] saveInfo = new int[6];
		int[] info = new int[4];
	
		for(int i = 0; i < 4; ++i)
		{
			Debug.Log("daily" + i);
	
			saveInfo = new int[6];
			info = new int[4];
	
			saveInfo [0] = UnityEngine.Random.Range (0, (int)eChallengeType.eCT_Max);
			switch (saveInfo [0]) {
			case (int)eChallengeType.eCT_Kill_Type:
			{
					saveInfo[1] = UnityEngine.Random.Range(0, (int)eEnemyType.eET_Max);
					saveInfo[2] = UnityEngine.Random.Range(DailyKillTypeMin,DailyKillTypeMax);
					saveInfo[3] = 0;
					saveInfo[4] = saveInfo[2] * pointsPerKillType;
					saveInfo[5] = 0;
			}
			break;
			case (int)eChallengeType.eCT_Wave:
			{
					saveInfo[1] = UnityEngine.Random.Range(DailyWaveMin,DailyWaveMax);
					saveInfo[2] = 0;
					saveInfo[3] = 0;
					saveInfo[4] = saveInfo[1] * pointsPerWave;
					saveInfo[5] = 0;
			}
			break;
			case (int)eChallengeType.eCT_Goals:
			{
					saveInfo[1] = UnityEngine.Random.Range(DailyGoalMin,DailyGoalMax);
					saveInfo[2] = 0;
					saveInfo[3] = 0;
					saveInfo[4] = saveInfo[1] * pointsPerGoal;
					saveInfo[5] = 0;
			}
			break;
			case (int)eChallengeType.eCT_Headshots:
			{
					saveInfo[1] = UnityEngine.Random.Range(DailyHeadshotsMin,DailyHeadshotsMax);
					saveInfo[2] = 0;
					saveInfo[3] = 0;
					saveInfo[4] = saveInfo[1] * pointsPerHeadshot;
					saveInfo[5] = 0;
			}
			break;
			case (int)eChallengeType.eCT_Kills:
			{
					saveInfo[1] = UnityEngine.Random.Range(DailyKillMin,DailyKillMax);
					saveInfo[2] = 0;
					saveInfo[3] = 0;
					saveInfo[4] = saveInfo[1] * pointsPerKill;
					saveInfo[5] = 0;
			}
			break;
			case (int)eChallengeType.eCT_Score:
			{
					saveInfo[1] = UnityEngine.Random.Range(DailyScoreMin, DailyScoreMax);
					saveInfo[2] = 0;
					saveInfo[3] = 0;
					saveInfo[4] = saveInfo[1] * pointsPerScore;
					saveInfo[5] = 0;
			}
			break;
			}
			info[0] = saveInfo[1];
			info[1] = saveInfo[2];
			info[2] = saveInfo[3];
			info[3] = saveInfo[4];
			m_DailyChallenges.Add(new Challenge_Base((eChallengeType)saveInfo[0], info, saveInfo[5] == 0 ? false : true));
			PlayerPrefsX.SetIntArray("dailychallenges"+i, saveInfo);
		}
		PlayerPrefs.Save ();
	}

	/// <summary>
	/// Rebuilds the daily list from the four records a previous GetNewDaily or UpdateChallenges
	/// wrote.
	/// </summary>
	public void UseOldDaily()
	{
		m_DailyChallenges = new List<Challenge_Base> ();

		int[] saveInfo = new int[6];
		int[] info = new int[4];

		for(int i = 0; i < 4; ++i)
		{
			saveInfo = new int[6];
			info = new int[4];

			// The stored record replaces the fresh array; the mapping below matches the one used
			// at generation.
			saveInfo = PlayerPrefsX.GetIntArray("dailychallenges" + i);
			info[0] = saveInfo[1];
			info[1] = saveInfo[2];
			info[2] = saveInfo[3];
			info[3] = saveInfo[4];
			m_DailyChallenges.Add (new Challenge_Base ((eChallengeType)saveInfo[0], info, saveInfo[5] == 0 ? false : true));
		}
	}

	/// <summary>
	/// Weekly counterpart of UseOldDaily, reading the weekly keys.
	/// </summary>
	public void UseOldWeekly()
	{
			m_WeeklyChallenges = new List<Challenge_Base> ();
			
			int[] saveInfo = new int[6];
			int[] info = new int[4];
			
			for(int i = 0; i < 4; ++i)
			{
				saveInfo = new int[6];
				info = new int[4];
				
				saveInfo = PlayerPrefsX.GetIntArray("weeklychallenges" + i);
				info[0] = saveInfo[1];
				info[1] = saveInfo[2];
				info[2] = saveInfo[3];
				info[3] = saveInfo[4];
				m_WeeklyChallenges.Add (new Challenge_Base ((eChallengeType)saveInfo[0], info, saveInfo[5] == 0 ? false : true));
			}
	}

	/// <summary>
	/// Compares the stored day of the year with today to choose between fresh and stored challenge
	/// sets.
	/// </summary>
	public void CheckDate()
	{
		m_Day = PlayerPrefs.GetInt("ChallengeDay",0);
		if (m_Day != System.DateTime.Now.DayOfYear) 
		{
			GetNewDaily();

			// Weeks are the seven-day blocks of the year (days 1-7, 8-14...; 0, no day yet, is a
			// block of its own), as ChallengeDay is rewritten on every call: stored 40, today 43
			// are in weeks 6 and 7 and give a new weekly set.
			int weeksPassed = (System.DateTime.Now.DayOfYear + 6) / 7 - (m_Day + 6) / 7;

			// A year change also counts: stored 360 and today 3 give 1 - 52 = -51, which is
			// nonzero and rolls a new weekly set.
			if (weeksPassed != 0) 
			{
				GetNewWeekly();
				Debug.Log("IT IS A NEW WEEK");
			} 
			else 
			{
				UseOldWeekly();      
				Debug.Log("IT IS THIS WEEK");
			}

		} 
		else 
		{
			Debug.Log("IT IS TODAY");
			UseOldDaily();
			UseOldWeekly();
		}
		// Stored on every path so the next call compares against today.
		m_Day = System.DateTime.Now.DayOfYear;
		PlayerPrefs.SetInt("ChallengeDay",m_Day);
		Debug.Log ("Today is " + System.DateTime.Now.DayOfYear);
	}

	/// <summary>
	/// DontDestroyOnLoad keeps the manager and its lists across scene loads; Initialize runs before
	/// CheckDate so Instance returns this object from then on.
	/// </summary>
	private void Awake()
	{
		DontDestroyOnLoad (this);
		Initialize ();
		CheckDate ();
	}

	private bool m_Initialized = false;

	/// <summary>
	/// Only the first call registers the singleton, so repeated calls do nothing.
	/// </summary>
	public void Initialize()
	{
		if(m_Initialized == false)
		{
			s_Instance = this;
			m_Initialized = true;
		}
	}

	/// <summary>
	/// Looks up the cached instance, then an object named MAN_ChallengeManager, and as a last step
	/// instantiates the prefab from Resources.
	/// </summary>
	public static SCR_ChallengeManager Instance()
	{
		if(s_Instance == null)
		{
			bool instantiate = false;
			GameObject managerGO = GameObject.Find("MAN_ChallengeManager");
			
			if(managerGO == null)
			{
				instantiate = true;
			}
			else
			{
				s_Instance = managerGO.GetComponent<SCR_ChallengeManager>();
				
				if(s_Instance == null)
				{
					instantiate = true;
				}
			}
		
			if(instantiate)
			{
				managerGO = (GameObject)Instantiate(Resources.Load("Prefabs/Managers/MAN_ChallengeManager"));
				// Unity appends "(Clone)" to instantiated objects, so the name is reset to match
				// the lookup above.
				managerGO.name = "MAN_ChallengeManager";
				s_Instance = managerGO.GetComponent<SCR_ChallengeManager>();
				s_Instance.Initialize();
			}
		}
		return s_Instance;
	}

}
