/*
 * Holds the player's loadout and upgrade data and saves it with PlayerPrefs and PlayerPrefsX. This
 * covers two equipped weapons, three grenade slots with counts per grenade type, ammo and health
 * bonuses, weapon unlock, count and lock arrays, coupons and gold. Start fills the loadout from
 * saved data and keeps the object across scene loads. The unlock, count and lock arrays load in
 * their getters, fall back to defaults when nothing is saved, and are written back only by the
 * matching Save or Reset calls.
 */
using UnityEngine;

public class SCR_PlayerInventory : MonoBehaviour {
	
	public eWeapons[] m_Weapons;
	public SCR_Coupon[] m_Coupons;
	private int numOfSlots;
	
	//upgrade stuff!
	private bool[] m_WeaponStatuses;
	private int[] m_WeaponCounts;
	private bool[] m_WeaponLockArray;
	
	//health bonus
	public int m_HealthBonus = 0;
	
	//armour bonus - amount
	public int m_ArmourAmount = 0;
	
	
	//ammo bonus
	public int m_BaseAmmoBonus = 0;
	public int m_EXPAmmoBonus = 0;
	public int m_APAmmoBonus = 0;
	public int m_HPAmmoBonus = 0;
		
		
	public SCR_Grenade m_Grenade01;
	public SCR_Grenade m_Grenade02;
	public SCR_Grenade m_Grenade03;
	public SCR_Grenade[] m_GrenadesHolder;
	public int m_Grenade01_Count;
	public int m_Grenade02_Count;
	public int m_Grenade03_Count;
	public eGrenadeTypes m_GrenadeSlot02 = eGrenadeTypes.eGT_Potato;
	public eGrenadeTypes m_GrenadeSlot03 = eGrenadeTypes.eGT_Flare;
	public eGrenadeTypes m_GrenadeSlot01;
	private int m_GoldAmount;
	// Use this for initialization
	void Start () {
		
		// This runs only when no weapons were assigned in the Inspector. It reads the two saved
		// equip slots, falls back to the Beretta and FAMAS if the first is eW_None, and saves the
		// result through SetWeapons.
		if( m_Weapons.Length == 0 ) {
			
			eWeapons[] wep = new eWeapons[2];
			
			int[] eq = PlayerPrefsX.GetIntArray( "equiplist", -1, 2);
			
			wep[0] = (eWeapons)eq[0];
			wep[1] = (eWeapons)eq[1];
			
			if( wep[0] == eWeapons.eW_None ) {
				wep[0] = eWeapons.eW_Beretta;
				wep[1] = eWeapons.eW_FAMAS;
			}
			
			SetWeapons( wep );			
		}
		
		// Keeps this inventory alive when a new scene loads.
		DontDestroyOnLoad( this.gameObject );
		
		//store these when the game is started
		m_GrenadeSlot01 = (eGrenadeTypes)PlayerPrefs.GetInt( "GrenadeSlot01", 0);
		m_GrenadeSlot02 = (eGrenadeTypes)PlayerPrefs.GetInt( "GrenadeSlot02", 1);
		m_GrenadeSlot03 = (eGrenadeTypes)PlayerPrefs.GetInt( "GrenadeSlot03", 2);
		
		// The slot types must be read before these calls, because each SetGrenade call picks its
		// prefab and saved count from the type.
		SetGrenade( 1, m_GrenadeSlot01 );
		SetGrenade( 2, m_GrenadeSlot02 );
		SetGrenade( 3, m_GrenadeSlot03 );
		
		//upgrade stuff!
		//health bonus
		m_HealthBonus = PlayerPrefs.GetInt( "healthbonus" );
		
		//armour bonus - amount
		m_ArmourAmount = PlayerPrefs.GetInt( "armouramount" );
		
		
			//ammo bonus
		m_BaseAmmoBonus = PlayerPrefs.GetInt( "baseammobonus" );
		m_APAmmoBonus = PlayerPrefs.GetInt( "APammobonus" );
		m_EXPAmmoBonus = PlayerPrefs.GetInt( "EXPammobonus" );
		m_HPAmmoBonus = PlayerPrefs.GetInt( "HPammobonus" );
		
		Debug.Log( "START" );
		
	}
	
	/// <summary>
	/// Assigns a grenade type to slot 1, 2 or 3; any other slot number changes nothing but still
	/// saves PlayerPrefs. A type below eGT_Max also selects the prefab at that index in
	/// m_GrenadesHolder and persists the slot, so m_GrenadesHolder must follow the order of
	/// eGrenadeTypes.
	/// </summary>
	public void SetGrenade( int slot, eGrenadeTypes grenadeType ) {
		switch( slot ) {
		case 1:
			m_GrenadeSlot01 = grenadeType;
			if( (int)grenadeType < (int)eGrenadeTypes.eGT_Max ) {
				m_Grenade01 = m_GrenadesHolder[(int)grenadeType];
				PlayerPrefs.SetInt( "GrenadeSlot01", (int)m_GrenadeSlot01 );
			}
			// Counts are keyed by grenade type, not slot, so moving a type to another slot keeps
			// its count, and a type with nothing saved starts with 3.
			m_Grenade01_Count = PlayerPrefs.GetInt( "grenadecount" + m_GrenadeSlot01.ToString(), 3 );
			break;
			
		case 2:
			m_GrenadeSlot02 = grenadeType;
			if( (int)grenadeType < (int)eGrenadeTypes.eGT_Max ) {
				m_Grenade02 = m_GrenadesHolder[(int)grenadeType];
				PlayerPrefs.SetInt( "GrenadeSlot02", (int)m_GrenadeSlot02 );
			}
			m_Grenade02_Count = PlayerPrefs.GetInt( "grenadecount" + m_GrenadeSlot02.ToString(), 3 );
			break;
			
		case 3:
			m_GrenadeSlot03 = grenadeType;
			if( (int)grenadeType < (int)eGrenadeTypes.eGT_Max ) {
				m_Grenade03 = m_GrenadesHolder[(int)grenadeType];
				PlayerPrefs.SetInt( "GrenadeSlot03", (int)m_GrenadeSlot03 );
			}
			m_Grenade03_Count = PlayerPrefs.GetInt( "grenadecount" + m_GrenadeSlot03.ToString(), 3 );
			break;
		}
		
		PlayerPrefs.Save();
		
	}
	
	public void SetWeapons( eWeapons[] newWeapons ) {
	
		// The array built on the next line is replaced at once, so m_Weapons ends up as the
		// caller's own array, which SaveWeaponSlots then writes.
		m_Weapons = null;
		m_Weapons = new eWeapons[newWeapons.Length];

		m_Weapons = newWeapons;

		int[] iWEPZ = new int[newWeapons.Length];
		for( int i = 0; i < m_Weapons.Length; ++i ) {
			iWEPZ[i] = (int)m_Weapons[i];
		}
		SaveWeaponSlots();

	}
	
	public eWeapons[] GetWeapons() {
		
		return m_Weapons;
	
	}
	
	public void SaveGrenadeCount() {
		
		PlayerPrefs.SetInt( "grenadecount" + m_GrenadeSlot01.ToString(), m_Grenade01_Count );
		PlayerPrefs.SetInt( "grenadecount" + m_GrenadeSlot02.ToString(), m_Grenade02_Count  );
		PlayerPrefs.SetInt( "grenadecount" + m_GrenadeSlot03.ToString(), m_Grenade03_Count  );
		
		//upgrade stuff!
		PlayerPrefs.SetInt( "baseammobonus", m_BaseAmmoBonus );
		PlayerPrefs.SetInt( "APammobonus", m_APAmmoBonus );
		PlayerPrefs.SetInt( "EXPammobonus", m_EXPAmmoBonus );
		PlayerPrefs.SetInt( "HPammobonus", m_HPAmmoBonus  );
		
		PlayerPrefs.SetInt( "healthbonus", m_HealthBonus );

		PlayerPrefs.Save();
	}
	
	/// <summary>
	/// Reloads the unlock flags on each call. An empty saved array triggers ResetUnlockedWeapons,
	/// which also resets the first two equip slots.
	/// </summary>
	public bool[] GetUnlockedWeapons() {
	
		m_WeaponStatuses = PlayerPrefsX.GetBoolArray( "WeaponStatus" );
		if( m_WeaponStatuses.Length == 0 ) {
			ResetUnlockedWeapons();
		}

		return m_WeaponStatuses;
	}
	
	public int[] GetWeaponCounts() {
		
		m_WeaponCounts = PlayerPrefsX.GetIntArray( "WeaponCounts" );
		if( m_WeaponCounts.Length == 0 )
			ResetWeaponCounts();
		
		return m_WeaponCounts;
	}
	
	public bool[] GetWeaponLockArray() {
		
		m_WeaponLockArray = PlayerPrefsX.GetBoolArray( "WeaponLocks" );
		if( m_WeaponLockArray.Length == 0 )
			ResetWeaponLockArray();
		
		return m_WeaponLockArray;
	}
	
	/// <summary>
	/// These setters only replace the in-memory array; the matching Save method persists it.
	/// </summary>
	public void SetUnlockedWeapons( bool[] weapons ) {
		m_WeaponStatuses = weapons;
	}
	
	public void SetWeaponCounts( int[] weapons ) {
		m_WeaponCounts = weapons;
	}
	
	public void SetWeaponLockArray( bool[] weapons ) {
		m_WeaponLockArray = weapons;
	}
	
	public void ResetWeaponCounts() {
	
		// Holds one entry per eWeapons value below eW_Max, all zero except the two default
		// weapons, which start at 1.
		m_WeaponCounts = new int[(int)eWeapons.eW_Max];
		for( int i = 0; i < m_WeaponCounts.Length; ++i ) {
			m_WeaponCounts[i] = 0;
		}
		
		m_WeaponCounts[SCR_Constants.c_DefaultWeapon] = 1;
		m_WeaponCounts[SCR_Constants.c_DefaultWeapon02] = 1;
		
		PlayerPrefsX.SetIntArray( "WeaponCounts", m_WeaponCounts );
		
	}

	public void SaveWeaponCounts() {
		PlayerPrefsX.SetIntArray( "WeaponCounts", m_WeaponCounts );
	}
	
	public void SaveWeaponLockArray() {
		
		PlayerPrefsX.SetBoolArray( "WeaponLocks", m_WeaponLockArray );
		
	}
	
	public void SaveUnlockedWeapons() {

		PlayerPrefsX.SetBoolArray( "WeaponStatus", m_WeaponStatuses );
		
	}
	
	public void ResetUnlockedWeapons() {
		
		m_WeaponStatuses = new bool[(int)eWeapons.eW_Max];
		for( int i = 0; i < m_WeaponStatuses.Length; ++i ) {
			m_WeaponStatuses[i] = false;
		}
		
		m_WeaponStatuses[SCR_Constants.c_DefaultWeapon] = true;
		m_WeaponStatuses[SCR_Constants.c_DefaultWeapon02] = true;
		
		// m_Weapons must hold at least two entries here.
		m_Weapons[0] = eWeapons.eW_Beretta;
		m_Weapons[1] = eWeapons.eW_FAMAS;
		
		PlayerPrefsX.SetBoolArray( "WeaponStatus", m_WeaponStatuses );
		
	}
	
	public void ResetWeaponSlots() {
		
		// Nothing is saved here; SaveWeaponSlots writes the equip list.
		numOfSlots = 2;
		m_Weapons = new eWeapons[numOfSlots];
		m_Weapons[0] = eWeapons.eW_Beretta;
		m_Weapons[1] = eWeapons.eW_FAMAS;
		
	}
	
	public void ResetWeaponLockArray() {
	
		m_WeaponLockArray = new bool[(int)eWeapons.eW_Max];
		
		for( int i = 0; i < m_WeaponLockArray.Length; ++i ) {
			m_WeaponLockArray[i] = false;
		}
		// Only these three upgrade entries start as true.
		m_WeaponLockArray[(int)eWeapons.eWI_HealthIncrease_25] = true;
		m_WeaponLockArray[(int)eWeapons.eWI_DamageIncrease_25] = true;
		m_WeaponLockArray[(int)eWeapons.eWI_ROFIncrease_35] = true;
		
		PlayerPrefsX.SetBoolArray( "WeaponLocks", m_WeaponLockArray );
		
	}
	
	public void SaveWeaponSlots() {
		
		int[] iWeps = new int[ m_Weapons.Length ];
		
		for( int i = 0; i < m_Weapons.Length; ++i ) {
			iWeps[i] = (int)m_Weapons[i];
		}
		
		PlayerPrefsX.SetIntArray( "equiplist", iWeps );
		
		PlayerPrefs.Save();
		
	}
	
	public void LoadWeaponSlots() {
		
		// The loadout takes the length of the saved list.
		int[] eq = PlayerPrefsX.GetIntArray( "equiplist");
		
		m_Weapons = new eWeapons[eq.Length];
		
		for( int i = 0; i < m_Weapons.Length; ++i ) {
			
			m_Weapons[i] = (eWeapons)eq[i];
			
		}
		
	}
	
	public void AddCoupon( SCR_Coupon coupon ) {
		
		// Grows the array by one, copying the existing coupons and adding the new one last; a null
		// array starts with a single entry.
		if( m_Coupons != null ) {
			
			SCR_Coupon[] newCoupons = new SCR_Coupon[m_Coupons.Length + 1];
			
			for( int i = 0; i < m_Coupons.Length; ++i ) {
		
				newCoupons[i] = m_Coupons[i];
		
			}
		
			newCoupons[m_Coupons.Length] = coupon;
		
			m_Coupons = newCoupons;
		
		}
		else {
		
			m_Coupons = new SCR_Coupon[1];
			m_Coupons[0] = coupon;
		
		}
		
	}
	
	public void SetGoldAmount( int toAdd ) {
		
		// Adds to the saved amount, which the menus change too.
		m_GoldAmount = GetGoldAmount() + toAdd;
		PlayerPrefs.SetInt( "GoldAmount", m_GoldAmount );
		PlayerPrefs.Save();
		
	}
	
	public int GetGoldAmount() {
		
		// Re-reads PlayerPrefs on each call so that changes made elsewhere are seen, and a missing
		// key reads as 0.
		m_GoldAmount = PlayerPrefs.GetInt( "GoldAmount" );
		return m_GoldAmount;
		
	}
}
