using UnityEngine;

/// <summary>
/// This class handles statuses, weapon/character unlocking etc
/// </summary>
public static class SCR_GameInfo
{
    /// <summary>
    /// function to load level statuses
    /// </summary>
    public static bool[] LoadLevelStatuses()
    {
        bool[] statuses = PlayerPrefsX.GetBoolArray(SCR_Constants.c_LevelStatuses);
        // A saved array of the wrong length is replaced by defaults with only the first level
        // unlocked. Nothing is saved here.
        if(statuses.Length != SCR_Constants.c_NumberOfLevels)
        {
            statuses = new bool[SCR_Constants.c_NumberOfLevels];
            for(int i = 0; i < SCR_Constants.c_NumberOfLevels; ++i)
            {                
                statuses[i] = false;
            }
            statuses[0] = true;
        }
        
        return statuses;
    }

    /// <summary>
    /// function to save level statuses
    /// </summary>
    /// <param name="statuses">status array, true is unlocked, false is locked</param>
    public static void SaveLevelStatuses(bool[] statuses)
    {
        PlayerPrefsX.SetBoolArray(SCR_Constants.c_LevelStatuses, statuses);
    }

    /// <summary>
    /// Manager function to reset levels
    /// </summary>
    public static void ResetLevelStatuses()
    {
        bool[] tempStatuses = LoadLevelStatuses();
        for(int i = 0; i < SCR_Constants.c_NumberOfLevels; ++i)
        {
            tempStatuses[i] = false;
        }
        // A reset leaves the first three levels unlocked, while the default from LoadLevelStatuses
        // unlocks only the first.
        tempStatuses[0] = true;
        tempStatuses[1] = true;
        tempStatuses[2] = true;

        PlayerPrefsX.SetBoolArray(SCR_Constants.c_LevelStatuses, tempStatuses);
    }

    /// <summary>
    /// Function that unlocks all the levels
    /// </summary>
    public static void UnlockAllLevels()
    {
        bool[] tempStatuses = LoadLevelStatuses();
        for (int i = 0; i < SCR_Constants.c_NumberOfLevels; ++i)
        {
            tempStatuses[i] = true;
        }
        PlayerPrefsX.SetBoolArray(SCR_Constants.c_LevelStatuses, tempStatuses);
    }

    public static void UnlockLevel(int levelNumber)
    {
        bool[] temp = LoadLevelStatuses();
        // levelNumber maps to index levelNumber - 2; 12 maps to index 10. Values below 2 or above
        // 13 throw.
        temp[levelNumber - 2] = true;
        SaveLevelStatuses(temp);
        //Award achievement for unlocking level 12 (last level)
        if (levelNumber == SCR_Constants.c_NumberOfLevels)
        {
            SCR_AchievementManager.Instance().SetAchievement(eAchievementNames.eAN_UnlockLevel12);
        }
    }
}
