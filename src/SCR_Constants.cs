/*
 * Holds the string keys this game uses with PlayerPrefs and PlayerPrefsX, plus scene names, level
 * and weapon defaults, the explosion layer mask, base ammo values, and achievement and leaderboard
 * IDs. Every member is a compile-time const, so other scripts read them through the class name and
 * the values are copied into those scripts when they are compiled. Saved data is stored under
 * these literal strings, so changing a value leaves earlier saves under the old key, where the
 * code no longer finds them.
 */
using UnityEngine;

/// <summary>
/// Deriving from MonoBehaviour adds nothing here, since no instance is needed to read a const.
/// </summary>
public class SCR_Constants : MonoBehaviour 
{
    //Save variables, variable name used for key in PlayerPrefs
    //PlayerPrefs
    public const string c_PlayerMoney = "playermoneytotal";
	public const string c_CurrentLevel = "currentlevel";
	public const string c_WeaponSlotsAvailible = "weaponSlots";

    public const string c_LookSensitivity = "sensitivity";
    public const string c_Volume = "volume";
    public const string c_Difficulty = "difficulty";

    public const string c_HealthBonus = "healthbonus";
    public const string c_GrenadeCount = "grenadecount";
    public const string c_BaseAmmoBonus = "baseammobonus";
    public const string c_HPAmmoBonus = "HPammobonus";
    public const string c_APAmmoBonus = "APammobonus";
    public const string c_EXPAmmoBonus = "EXPammobonus";
    public const string c_ArmourAmount = "armouramount";

    public const string c_KillCount = "killcount";
    public const string c_HeadshotCount = "HScount";
    public const string c_TotalTime = "TotalGameTime";
    public const string c_TotalMoney = "AlltimeMoney";
    public const string c_TotalWaveCount = "TotalWaves";
    public const string c_TotalAccuracy = "TotalAccuracy";
    public const string c_TotalScore = "TotalScore";

    public const string c_Invert = "InverControl";
    public const string c_GrenadeSlot = "GrenadeSlot";

    public const string c_GoldAmount = "GoldAmount";
    public const string c_MaxHealth = "maxHealth";
    public const string c_DeathCount = "deathcount";
    public const string c_FirstLoad = "firstLoad";

    public const string c_ReloadMod = "reloadMod";
    public const string c_ROFmod = "rofmod";
    public const string c_AccuracyMod = "accmod";
    public const string c_DamageMod = "DAMmod";
    public const string c_SlowMoMax = "slowmo";
    public const string c_AmmoDropMod = "ammoMod";
    public const string c_DoubleScoreMod = "scoreMod";
    public const string c_ArmorMod = "ArmorMod";

    public const string c_HasRevive = "hasRevive";
    public const string c_HasRegistered = "hasRegistered";

    //suffixes for stat save
    public const string c_StatSuffixAccuracy = "suffAccuracy";
    /// <summary>
    /// These suffixes are appended to a per-level prefix: SCR_EndLevelSplash builds keys from
    /// "Level" plus the scene name from its seventh character on, so scene Level003 gives
    /// "Level03suffKills". That class also reuses c_HeadshotCount as a suffix.
    /// </summary>
    public const string c_StatSuffixScore = "suffScore";
    public const string c_StatSuffixWaves = "suffWaves";
    public const string c_StatSuffixKills = "suffKills";

    /// <summary>
    /// SCR_GameInfo stores the per-level unlock flags under this key as a PlayerPrefsX bool array.
    /// </summary>
    public const string c_LevelStatuses = "LevelStatus";
    public const string c_WeaponStatuses = "WeaponStatus";
    public const string c_WeaponCounts = "WeaponCounts";
    public const string c_WeaponLocks = "WeaponLocks";

    public const string c_Muted = "muted";
    public const string c_MusicMuted = "MusicMute";

    public const string c_EquippedList = "equiplist";
    public const string c_InvWeapons = "InventoryWeaponSlots";

    public const string c_AchievementStatuses = "achievementstatuses";

    public const string c_WeeklyChallengePrefix = "weeklychallenges";
    public const string c_DailyChallengePrefix = "dailychallenges";

    public const string c_CollectiblesUnlockArray = "collectiblesArray";
    

    //Constants for scenes
    public const string c_MainMenu = "MainMenu";
    public const string c_LoadingScreen = "LoadingScene";
    public const string c_CreditsScene = "CreditsScene";

    //initial load variables
    public const int c_DefaultLevel = 1;
    /// <summary>
    /// SCR_GameInfo treats a saved level array whose length differs from this count as invalid and
    /// rebuilds it with only the first level unlocked, so changing this value resets saved level
    /// progress.
    /// </summary>
    public const int c_NumberOfLevels = 12;
    public const int c_DefaultWeapon = 0;
    public const int c_DefaultWeapon02 = 14;

    /// <summary>
    /// Passed as the layerMask of Physics.OverlapSphere in SCR_ExplodingBarrel, so the blast
    /// ignores colliders on layers whose bits are not set here.
    /// </summary>
    public const int c_ExplosionLayerMask = 1073783040;

    //Constants for ammo bonuses
    public const int c_BaseAmmoBase = 2500;
    public const int c_APAmmoBase = 0;
    public const int c_EXPAmmoBase = 0;
    public const int c_HPAmmoBase = 0;

    //Constants for Append to achievement string
    public const string c_SocialPrefex = "com.velmetec.deadcorps.";

    //Constants for Achievements
    public const string c_TestAchievement = c_SocialPrefex + "testachievement";
    /// <summary>
    /// Const concatenation joins the prefix at compile time, so each ID is one fixed string.
    /// </summary>
    public const string c_KillOne = c_SocialPrefex + "killone";
    public const string c_Kill20 = c_SocialPrefex + "kill20";

    //Constants for Leaderboards
    public const string c_TestLeaderBoard = c_SocialPrefex + "testboard";

    //Name of stat log file
    public const string c_StatLog = "StatLog";
    public const string c_GiftCount = "GiftCount";
}
