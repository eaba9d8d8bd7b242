/*
 * Shared data types: a WeaponInfo struct of per-weapon stats, and enums that name achievements,
 * ammo, enemies, grenades, indicators, items, loading screens, menu pages, shells, weapon selector
 * tabs and weapons. Most enums reserve -1 for a None entry, so the first real entry is 0. Most
 * also end with a Max entry whose value equals the count of real entries. WeaponInfo refers back
 * to eWeapons through its WeaponEnum field. eSoundPriority is the one enum with neither a None nor
 * a Max entry.
 */
using UnityEngine;

/// <summary>
/// A value type, so assigning a WeaponInfo copies every field; the two string fields still refer to
/// the same string objects.
/// </summary>
public struct WeaponInfo
{
    public string 	Name ;
    public string 	WpnInfo;
    public float 	Damage;
	public float 	Accuracy;
	public float 	HeadshotDamage;
	public float 	BulletCap;
    public float 	RateOfFire;
    public float 	Range;
    public float 	Value;
    public int 		AmountToSell;
    public int 		Cost;
    public float 	ReloadTime;
    /// <summary>
    /// Ties this stats record to one eWeapons entry; Cost and AmountToSell are whole numbers while
    /// the other stats are floats.
    /// </summary>
    public eWeapons WeaponEnum;
    public bool   MultiPurchase;
}

public enum eAchievementNames
{
	/// <summary>
	/// With None at -1, eAN_Kill_1 is 0 and each later entry counts up by one, so eAN_UnlockLevel12
	/// is 47 and eAN_Max is 48, the number of achievements.
	/// </summary>
	eAN_None		= -1,

	eAN_Kill_1,
	eAN_Kill_50,
	eAN_Kill_250,
	eAN_Kill_500,
	eAN_Kill_1000,
	eAN_Kill_5000,
	eAN_Kill_10000,
	eAN_Kill_100000,
	eAN_Score_100,
	eAN_Score_1000,
	eAN_Score_10000,
	eAN_Score_100000,
	eAN_Death_5,
	eAN_Death_50,
	eAN_Death_250,
	eAN_Death_500,
	eAN_Gift_1,
	eAN_Gift_10,
	eAN_Gift_30,
	eAN_Door_10,
	eAN_Door_20,
	eAN_EXBarrel_50,
	eAN_EXBarrel_100,
	eAN_Kill_Handgun,
	eAN_Kill_SMG,
	eAN_Kill_Assault,
	eAN_Kill_Shotgun,
	eAN_Boss,
	eAN_Bullets_10000,
	eAN_Bullets_50000,
	eAN_Bullets_100000,
	eAN_Flares_100,
	eAN_Flares_200,
	eAN_Grenades,
	eAN_Headshots_100,
	eAN_Headshots_1000,
	eAN_VendingMachine_500,
	eAN_VendingMachine_1000,
	eAN_Unlock_Handgun,
	eAN_Unlock_SMG,
	eAN_Unlock_Assault,
	eAN_Unlock_Shotgun,
	eAN_Waves_10,
	eAN_Waves_20,
	eAN_Waves_30,
	eAN_Waves_50,
	eAN_Waves_20_Nohealth,
	eAN_UnlockLevel12,
	eAN_Max
};

/// <summary>
/// The four ammo kinds, 0 to 3; per-kind arrays hold four entries and switching wraps at eAT_Max.
/// </summary>
public enum eAmmoTypes
{
	eAT_Normal,
	eAT_ArmorPeircing,
	eAT_HollowPoint,
	eAT_Explosive,
	eAT_Max
};

public enum eChallengeType
{
	eCT_None	= -1,

	eCT_Kill_Type,
	eCT_Wave,
	eCT_Goals,
	eCT_Score,
	eCT_Kills,
	eCT_Headshots,
	eCT_Max
}

public enum eDownloadType
{
	eDT_None		= -1,
	
	eDT_Percentage,
	eDT_Time,
	eDT_Max
}

public enum eEnemyType
{
	eET_None    = -1,

	eET_Base,
	eET_Hector,
	eET_Jill,
	eET_Mortimer,
	eET_Police,
	eET_Witch,
	eET_Boss,
	eET_Max
};

public enum eGrenadeTypes
{
	eGT_None   = -1,

	eGT_Frag,
	eGT_Potato,
	eGT_Flare,
	eGT_Food,
	eGT_Max
};

public enum eIndicatorTypes
{
	eIT_None   = -1,

	eIT_Ammo,
	eIT_Health,
	eIT_VendingMachine,
	eIT_Coupon,
	eIT_Gold,
	eIT_Grenade,
	eIT_Flare,
	eIT_Max
};

public enum eItemTypes
{
	eIT_None		= -1,

	eIT_Ammo,
	eIT_Armour,
	eIT_Health,
	eIT_Grenade,
	eIT_Level,
	eIT_Max
};

public enum eLoadingScreenType
{
	eLST_None 	= -1,
	
	/// <summary>
	/// FirstLoad is 0 and TitleScreen is 1, so level screen n has value n + 1: eLST_Level001 is 2,
	/// eLST_Level012 is 13 and eLST_Max is 14.
	/// </summary>
	eLST_FirstLoad,
	eLST_TitleScreen,
	eLST_Level001,
	eLST_Level002,
	eLST_Level003,
	eLST_Level004,
	eLST_Level005,
	eLST_Level006,
	eLST_Level007,
	eLST_Level008,
	eLST_Level009,
	eLST_Level010,
	eLST_Level011,
	eLST_Level012,
	eLST_Max
};

public enum eMenuPages
{
	eMP_None		= -1,

	/// <summary>
	/// Main is pinned to 0 explicitly, though it would already be 0 after None at -1.
	/// </summary>
	eMP_Main		= 0,
	eMP_LevelSelect,
	eMP_Store,
	eMP_Inventory,
	eMP_Rewards,
	eMP_Social,
	eMP_Stats,
	eMP_Options,
	eMP_Challanges,
	eMP_Achievements,
	eMP_Achievements02,
	eMP_Help,
	eMP_Credits,
	eMP_Collectibles,
	eMP_Extras,
	eMP_GiftIt,
	eMP_Max
};

public enum eShellTypes
{
	eST_None	= -1,

	eST_Pistol,
	eST_MachineGun,
	eST_Shotgun,
	eST_Max
};

/// <summary>
/// AudioSource priorities (0 is the most important).
/// </summary>
public enum eSoundPriority
{
	eSP_Player = 0
};

public enum eWeaponSelectorTypes
{
	eWST_None               = -1,

    /// <summary>
    /// Pistols is 0 and each tab follows in order, so eWST_Gold is 6 and eWST_Max is 7.
    /// </summary>
    eWST_Pistols = 0,
    eWST_SMGs,
    eWST_AssaultRifles,
    eWST_Shotguns,
    eWST_Special,
	eWST_Items,
	eWST_Gold,
	eWST_Max
}

public enum eWeapons
{
	eW_None			= -1,

	// Pistols
	eW_Beretta		= 0,
	/// <summary>
	/// Beretta is 0, so the groups fill consecutive ranges: pistols 0 to 5, SMGs 6 to 12, assault
	/// rifles 13 to 17 and shotguns 18 to 22.
	/// </summary>
	eW_Browning,
	eW_Colt45,
	eW_ColtPython,
	eW_G18,
	eW_Socom,
	
	// SMGs
	eW_Ingram,
	eW_Mac10,
	eW_MicroUsi,
	eW_P90,
	eW_Tac9,
	eW_Thompson,
	eW_Kedr,
	
	// Assault Rifles
	eW_AK47,
	eW_FAMAS,
	eW_M16,
	eW_MK14,
	eW_SCAR,
	
	// Shotgun
	eW_Spas15,
	eW_AA12,
	eW_BenelliM4,
	eW_FNTactical,
	eW_Remington,

	// Specials
	eWS_Frag,
	eWS_Potato,
	eWS_Flare,
	eWS_Meat,
	
	// Items
	eWI_BulletRegular_250,
	eWI_BulletRegular_625,
	eWI_BulletRegular_1800,
	eWI_BulletHP_150,
	eWI_BulletHP_325,
	eWI_BulletHP_750,
	eWI_BulletAP_75,
	eWI_BulletAP_175,
	eWI_BulletAP_625,
	eWI_BulletEXP_50,
	eWI_BulletEXP_150,
	eWI_BulletEXP_450,
	eWI_AmmoQuick,
	eWI_AmmoAvenger,
	eWI_AmmoMaster,
	eWI_HandgunPack_3,
	eWI_HandgunPack_6,
	eWI_SMGPack_3,
	eWI_SMGPack_7,
	eWI_AssaultPack_3,
	eWI_AssaultPack_6,
	eWI_ShotgunPack_2,
	eWI_ShotgunPack_5,
	eWI_HealthIncrease_10,
	eWI_HealthIncrease_25,
	eWI_DamageIncrease_10,
	eWI_DamageIncrease_25,
	eWI_ROFIncrease_10,
	eWI_ROFIncrease_35,
	eWI_BulletTime,
	eWI_SmartBullet,
	eWI_AmmoDropIncrease,
	eWI_DoubleScore,
	eWI_BodyArmor,
	eWI_BonusLife,
	eWI_Gold01,
	eWI_Gold02,
	eWI_Gold03,
	eWI_Gold04,
	eWI_Gold05,
	eW_Max
}
