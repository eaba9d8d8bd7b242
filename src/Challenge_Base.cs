/*
 * Tracks one challenge's progress in a four-int array whose layout depends on the kind: kill-type
 * challenges keep an enemy type, target, progress and reward, while other kinds keep the target in
 * slot 0. UpdateChallenge adds an event's count to the progress and sets the completed flag once
 * the target is reached. The flag is never cleared here, so callers decide whether finished
 * challenges still get events.
 */
using UnityEngine;

public class Challenge_Base 
{
	public eChallengeType m_ChallengeType;
	int[] m_ChallengeInfo; //0 enemyType to check for //1 max number of kills //2 number of kills so far //3 reward
	
	public bool m_ChallengeCompleted;

	public Challenge_Base(eChallengeType challengeType, int[] info, bool completed = false)
	{
		m_ChallengeType = challengeType;
		// The caller's array is kept by reference, so each challenge needs an array of its own.
		m_ChallengeInfo = info;
		m_ChallengeCompleted = completed;
	}

	/// <summary>
	/// Reads the count in slot 2 of the event array, and slot 0 too for kill-type challenges; a
	/// kind with no branch here is left unchanged.
	/// </summary>
	public virtual void UpdateChallenge(int[] info)
	{
		if (m_ChallengeType == eChallengeType.eCT_Kill_Type) {
			if (info[0] == m_ChallengeInfo[0])
			{
				// Example: target 10, progress 8 and an event count of 3 give 11, which completes
				// the challenge.
				m_ChallengeInfo[2] += info[2];
				Debug.Log("Challange: " + (eEnemyType) info[0] + " " + m_ChallengeInfo[2] + "/" + m_ChallengeInfo[1]);
				if(m_ChallengeInfo[2] >= m_ChallengeInfo[1])
				{
					m_ChallengeCompleted = true;
					Debug.Log("ChallengeCompleted!" + m_ChallengeInfo[0]);
				}
			}
		} 
		else if (m_ChallengeType == eChallengeType.eCT_Wave) 
		{
			Debug.Log("WAVE CHALLENGE UPDATED");
			m_ChallengeInfo[2] += info[2];
			Debug.Log("Challange: " + "Wave " + m_ChallengeInfo[2] + "/" + m_ChallengeInfo[0]);
			if(m_ChallengeInfo[2] >= m_ChallengeInfo[0])
			{
				m_ChallengeCompleted = true;
				Debug.Log("ChallengeCompleted! " + "Survive" + m_ChallengeInfo[0] + " waves");
			}
		}
		else if (m_ChallengeType == eChallengeType.eCT_Kills) 
		{
			Debug.Log("killcount challenge ");
			m_ChallengeInfo[2] += info[2];
			Debug.Log(info[2] + "/" + m_ChallengeInfo[0]);
			if(m_ChallengeInfo[2] >= m_ChallengeInfo[0])
			{
				m_ChallengeCompleted = true;
				Debug.Log("ChallengeCompleted! " + "Survive" + m_ChallengeInfo[0] + " kills");
			}
		}
		else if (m_ChallengeType == eChallengeType.eCT_Goals) 
		{
			Debug.Log("goalcount challenge ");
			m_ChallengeInfo[2] += info[2];
			Debug.Log(info[2] + "/" + m_ChallengeInfo[0]);
			if(m_ChallengeInfo[2] >= m_ChallengeInfo[0])
			{
				m_ChallengeCompleted = true;
				Debug.Log("ChallengeCompleted! " + m_ChallengeInfo[0] + " goals");
			}
		}
		else if (m_ChallengeType == eChallengeType.eCT_Headshots) 
		{
			Debug.Log("headshot challenge ");
			m_ChallengeInfo[2] += info[2];
			Debug.Log(info[2] + "/" + m_ChallengeInfo[0]);
			if(m_ChallengeInfo[2] >= m_ChallengeInfo[0])
			{
				m_ChallengeCompleted = true;
				Debug.Log("ChallengeCompleted! " + m_ChallengeInfo[0] + " headshots");
			}
		}
		else if (m_ChallengeType == eChallengeType.eCT_Score) 
		{
			Debug.Log("score challenge ");
			m_ChallengeInfo[2] += info[2];
			Debug.Log(info[2] + "/" + m_ChallengeInfo[0]);
			if(m_ChallengeInfo[2] >= m_ChallengeInfo[0])
			{
				m_ChallengeCompleted = true;
				Debug.Log("ChallengeCompleted! " + m_ChallengeInfo[0] + " score");
			}
		}
	}
	
	/// <summary>
	/// Returns the stored array itself, so writes through it change this challenge.
	/// </summary>
	public int[] GetInfo()
	{
		return m_ChallengeInfo;
	}
}
