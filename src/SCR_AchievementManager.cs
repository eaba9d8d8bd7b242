using UnityEngine;

/// <summary>
/// Responsible for Tracking Achievements
/// </summary>
public class SCR_AchievementManager : MonoBehaviour
{
    // Private variables

    // Our static instance1
    private static SCR_AchievementManager s_Instance = null;
    private bool m_Initialized;
    private bool[] m_Achievements;

    #region Function Definitions
    private void Awake()
    {
        Initialize();
        // Flags are read as eAN_Max (48) values defaulting to false, so every eAchievementNames
        // value cast to int must be below 48.
        m_Achievements = PlayerPrefsX.GetBoolArray("achievementstatuses", false, (int)eAchievementNames.eAN_Max);
    }

    /// <summary>
    /// Changes Achievements Status
    /// </summary>
    /// <param name="achievement">enum, turn on an Achievement</param>
    public void SetAchievement( eAchievementNames achievement )
    {
        if(m_Achievements[(int)achievement] == false)
        {
            m_Achievements[(int)achievement] = true;
        }

        // Saves even when the flag was already set, so each call writes and flushes PlayerPrefs.
        SaveAchievements();
    }

    public void ResetAchievements()
    {
        for (int loop = 0; loop < m_Achievements.Length; loop++)
        {
            m_Achievements[loop] = false;
        }

        SaveAchievements();
    }

    public void SaveAchievements()
    {
        PlayerPrefsX.SetBoolArray("achievementstatuses", m_Achievements);
        PlayerPrefs.Save();
    }
    public void Initialize()
    {
        // Make sure everything is valid
        if( !m_Initialized )
        {
            s_Instance = this;
            m_Initialized = true;
        }
    }

    /// <summary>
    /// Uses the cached instance, then an object named MAN_AchievementManager, then creates one.
    /// AddComponent runs Awake at once, so a created manager has its flags loaded before it is
    /// returned.
    /// </summary>
    public static SCR_AchievementManager Instance()
    {
        if( s_Instance == null )
        {
            bool createNew = false;

            // Look for a manager in the scene
            GameObject tempObj = GameObject.Find( "MAN_AchievementManager" );

            if( tempObj == null )
            {
                createNew = true;
            }
            else
            {
                // Found (ping out the results :)
                s_Instance = tempObj.GetComponent<SCR_AchievementManager>();

                if( s_Instance == null )
                {
                    createNew = true;
                }
            }

            if( createNew == true )
            {
                // Create a new achievement manager object to work with
                tempObj = new GameObject();
                tempObj.name = "MAN_AchievementManager";
                s_Instance = tempObj.AddComponent<SCR_AchievementManager>();
                s_Instance.Initialize();
            }
        }

        return s_Instance;
    }

    #endregion
}
