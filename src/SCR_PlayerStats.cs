/*
 * Holds the player's health, per-type ammo, score and kill multiplier, money, kill and headshot
 * counts and slow-motion charges for one level. Start must run before the other methods: it fills
 * the ammo array, finds the HUD, inventory and Game Center objects, uses up one-time inventory
 * bonuses and loads saved settings from PlayerPrefs. Update runs the camera-shake timer and the
 * slow-motion countdown and button blink. Damage, kills and score changes go through ModifyHealth,
 * KilledEnemy and ModifyScore, which update the HUD and report progress to the challenge and
 * achievement managers. Lethal damage starts the KillPlayer coroutine, which ends in either a
 * revive screen or EndLevel.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class SCR_PlayerStats : MonoBehaviour
{
	public int m_CurrentHealth = 0;
	public int m_StartHealth = 0;
	/// <summary>
	/// Loaded in Start from PlayerPrefs with a default of 300; only ModifyHealth clamps
	/// m_CurrentHealth to it.
	/// </summary>
	private int m_MaxHealth = 0;
	public int m_StartAmmo = 0;
	public float m_ShakeTime = 0.5f;

	public AudioClip m_PainClip;
	public SCR_Weapon_Base[] m_Weapons;

    private SCR_HUD m_HUD;
	private int m_Score = 0;
	private int m_TotalScore = 0;
	private int m_Money = 0;
    /// <summary>
    /// Starts at 1 and rises by one on every second kill in a row; any damage resets it and
    /// m_MultiKillCounter.
    /// </summary>
    private int m_Multiplier = 0;
    private int m_MultiKillCounter = 0;
    private float m_ArmourAmount = 0;
	private SCR_GameCenter m_GC;
	public bool m_Invulnerable = false;
	private bool m_InfiniteAmmo = false;
	public bool m_Paused = false;
	private GameObject m_WeaponHolder;
	public SCR_PlayerControl controls;
    private int[] m_AmmoAmounts;
	public SCR_PlayerInventory m_Inventory;
	private int m_KillCount = 0;
	private int m_LevelKillCount = 0;
	public int m_ShotsFired = 0;
	public int m_ShotsHit = 0;
	public int m_HeadshotComboCount = 0;
	public int m_HeadshotCount = 0;
	public SCR_CameraEffects m_CamEffects;
	public vp_FPCamera m_CameraScript = null;
	public vp_SimpleInventory m_FancyInventory = null;
	public bool m_UsedVendingMachine = false;
	private float m_ShakeTimer = 0;
	private bool m_Shake = false;
	/// <summary>
	/// Cap on stored slow-motion charges, loaded from the saved "slowmo" value; IncreaseSlowmoCount
	/// never goes above it.
	/// </summary>
	private int m_MaxSlomoCount = 1;
	public float m_SlowmoTime = 0;
	private float m_SlowmoTimer = 0;
	private bool m_SlowmoActive = false;
	/// <summary>
	/// Blink interval of the slow-motion button while slow motion runs; Update halves it each
	/// second and resets it to 1 when slow motion is off.
	/// </summary>
	float m_SlowmoSwitchTime = 1.0f;
	public float m_DamageMod = 0;
	int m_SlowmoCount = 0;
	float m_SlowmoSwitchCount = 0;
	float m_SlowmoFlashCount = 0;
	/// <summary>
	/// Revives used this level; KillPlayer offers the revive screen while this is 3 or less, so up
	/// to four revives per level.
	/// </summary>
	int reviveCount = 0;
	/// <summary>
	/// Set while a death sequence is running so that further lethal hits during the fade do not
	/// start a second one; RevivePlayer clears it.
	/// </summary>
	bool isKilling = false;
	#region Start
	
	void Start()
	{
		m_Score = 0;
		
		m_Invulnerable = PlayerPrefsX.GetBool("Invuln",false);
		
		m_Inventory = GameObject.Find("PlayerInventory").GetComponent<SCR_PlayerInventory>();
		
		m_HUD = GameObject.Find("GUI_HUD").GetComponent<SCR_HUD>();
		
		controls = gameObject.GetComponent<SCR_PlayerControl>();

        // The inventory health bonus is added once and then zeroed, so it is not applied again.
        m_CurrentHealth = m_StartHealth + m_Inventory.m_HealthBonus;
        m_Inventory.m_HealthBonus = 0;
        // One slot for each ammo type, indexed by the enum value, each starting at its base amount
        // plus the inventory bonus.
        m_AmmoAmounts = new int[(int)eAmmoTypes.eAT_Max];
        m_AmmoAmounts[(int)eAmmoTypes.eAT_Normal] = SCR_Constants.c_BaseAmmoBase + m_Inventory.m_BaseAmmoBonus;
        m_AmmoAmounts[(int)eAmmoTypes.eAT_ArmorPeircing] = SCR_Constants.c_APAmmoBase + m_Inventory.m_APAmmoBonus;
        m_AmmoAmounts[(int)eAmmoTypes.eAT_Explosive] = SCR_Constants.c_EXPAmmoBase + m_Inventory.m_EXPAmmoBonus;
        m_AmmoAmounts[(int)eAmmoTypes.eAT_HollowPoint] = SCR_Constants.c_HPAmmoBase + m_Inventory.m_HPAmmoBonus;

        m_Multiplier = 1;
        m_MultiKillCounter = 0;
        m_ArmourAmount = m_Inventory.m_ArmourAmount;
        m_Inventory.m_ArmourAmount = 0;

        // Turns a percentage into a fraction, e.g. 25 becomes 0.25.
        if (m_ArmourAmount >= 0)
        {
            m_ArmourAmount = m_ArmourAmount * 0.01f;
        }

		m_GC = GameObject.Find("GameCenter").GetComponent<SCR_GameCenter>();

		m_KillCount = PlayerPrefs.GetInt("killcount", 0);

		m_CamEffects = GetComponentInChildren<SCR_CameraEffects>();

		//sets hud score
		m_HUD.m_ScoreAmount.text = m_TotalScore.ToString();
		
		m_MaxHealth = PlayerPrefs.GetInt("maxHealth",300);

		eWeapons[] weaponsInventory = m_Inventory.GetWeapons();
		// Marks the first two weapons of the inventory as owned in m_FancyInventory and sets their
		// ammo cap; m_FancyInventory must be assigned beforehand.
		for(int i = 0; i < 2; i++) {

			WeaponInfo info = SCR_WeaponStats.GetWeaponInfo(weaponsInventory[i]);
			m_FancyInventory.GetWeaponStatus(info.Name.ToLower()).Have = 1;
			m_FancyInventory.GetWeaponStatus(info.Name.ToLower()).MaxAmmo = (int)info.BulletCap;
        }	
		m_DamageMod = PlayerPrefs.GetFloat("DAMmod",0);
		m_MaxSlomoCount = PlayerPrefs.GetInt("slowmo",1);
	}

	#endregion

	#region Update
	
	void Update()
	{
		// Shake runs for m_ShakeTime seconds after a hit, then stops and clears its timer for the
		// next hit.
		if(m_Shake == true) {
			//shake the camera
			m_CameraScript.ShakeSpeed = 3f;
			
			//cout down the shake timer
			m_ShakeTimer += Time.deltaTime;
			if(m_ShakeTimer >= m_ShakeTime) {
				m_ShakeTimer = 0;
				m_Shake = false;
				m_CameraScript.ShakeSpeed = 0;
			}
		}

		// Time.deltaTime is scaled, so at the slow-motion time scale of 0.5 the timers run at half
		// speed and m_SlowmoTime counts slowed game time.
		if(m_SlowmoActive == true)
		{
			m_SlowmoTimer+=Time.deltaTime;
			m_SlowmoSwitchCount += Time.deltaTime;
			m_SlowmoFlashCount += Time.deltaTime;

			// Every second of slowed time halves the blink interval: 1, 0.5, 0.25, 0.125, so the
			// button flashes faster as the effect runs out.
			if(m_SlowmoSwitchCount >= 1.0f) {
				m_SlowmoSwitchCount = 0;
				m_SlowmoSwitchTime *= .5f;
			}

			if(m_SlowmoFlashCount >= m_SlowmoSwitchTime) {
				ToggleSlowMoHUD();
				m_SlowmoFlashCount = 0;
			}

			// Ends slow motion by restoring normal time scale both here and in the game manager's
			// saved scale.
			if(m_SlowmoTimer>=m_SlowmoTime)
			{
				m_SlowmoTimer = 0;
				Time.timeScale = 1;
				SCR_GameManager.Instance ().m_OldTimescale = 1;
				m_SlowmoActive=false;
				m_HUD.m_SlowmoButton.guiTexture.color = m_HUD.m_NormalColor;
			}
		}
		else {
			m_SlowmoSwitchTime = 1.0f;
			m_HUD.m_SlowmoButton.guiTexture.color = m_HUD.m_NormalColor;
			if(m_SlowmoCount <= 0) {
				if(m_HUD.m_SlowmoButton.gameObject.active == true) {
					m_HUD.m_SlowmoButton.gameObject.active = false;
					m_HUD.m_SlowmoCountDisplay.gameObject.active = false;
				}
			}
			else {
				if(m_HUD.m_SlowmoButton.gameObject.active == false) {
					m_HUD.m_SlowmoButton.gameObject.active = true;
					m_HUD.m_SlowmoCountDisplay.gameObject.active = true;
				}
			}
		}
	}
	
	#endregion
	
	#region SwitchAmmo
	public void SwitchAmmo(eAmmoTypes ammoType)
	{
		controls.m_CurrentWeapon.SwitchAmmo(ammoType);
	}
	#endregion
	
	#region GetAmmoAmmount
	public int GetAmmoAmmount(eAmmoTypes ammoType)
	{
		return m_AmmoAmounts[(int)ammoType];
	}
	#endregion

	#region SetAmmoAmmount
	public void SetAmmoAmmount(eAmmoTypes ammoType, int amount)
	{
		m_AmmoAmounts[(int)ammoType] = amount;
	}
	#endregion
	
	#region SwitchWeapon
	public void SwitchWeapon(int weaponSlot)
	{

	}
	#endregion
	
	#region GetWeapons
	public SCR_Weapon_Base[] GetWeapons()
	{
		return m_Weapons;
	}
	#endregion
	
	#region GetCurrentWeapon
	public SCR_Weapon_Base GetCurrentWeapon()
	{
		return controls.m_CurrentWeapon;
	}
	#endregion

	#region GetMaxHealth
	public int GetMaxHealth()
	{
		return m_MaxHealth;
	}
	#endregion
	
	#region ModifyHealth
	/// <summary>
	/// Negative amounts are damage and positive ones healing; nothing changes while m_Invulnerable
	/// is set. A result of zero or less starts the death coroutine and a result above m_MaxHealth
	/// is capped.
	/// </summary>
	public void ModifyHealth(int amount)
	{
		Debug.Log("OUCH I HAVE BEEN HIT AT \n"+Time.timeSinceLevelLoad+"\nARRRRRRRRRGH");

		if (!m_Invulnerable)
		{
			// Zero counts as a hit too: it shakes the camera, shows blood, plays the pain sound
			// and resets the kill multiplier.
			if(amount <= 0) {

                m_Shake = true;
                m_HUD.ShowBlood();
				SCR_AudioManager.Instance().PlaySound(m_PainClip, Vector3.zero, 0.5f, 1, false, (int)eSoundPriority.eSP_Player);

                m_MultiKillCounter = 0;
                m_Multiplier = 1;

                // Each hit uses one armour charge; the cast truncates toward zero, e.g. -25
                // becomes -22.
                if (PlayerPrefs.GetInt("ArmorMod") > 0)
                {
                    //loss damage reduced by 10%
                    amount = (int)(amount * 0.9f);

                    //use up an armour mod charge
                    PlayerPrefs.SetInt("ArmorMod", PlayerPrefs.GetInt("ArmorMod") - 1);
                }
			}

			m_CurrentHealth += amount;
            
			if (m_CurrentHealth <= 0)
			{
				m_CurrentHealth = 0;
				Debug.Log ("DEAD");
				// KillPlayer's isKilling flag keeps repeated calls from starting a second death
				// sequence.
				StartCoroutine("KillPlayer");
			}
			if (m_CurrentHealth > m_MaxHealth)
			{
				m_CurrentHealth = m_MaxHealth;
			}
		}
	}
	#endregion
	
	#region GetScore
    public int GetScore()
	{
		return m_Score;
	}
	#endregion

	#region GetTotalScore
	public int GetTotalScore()
	{
		return m_TotalScore;
	}
	#endregion
	
	#region GetMoney
	public int GetMoney()
	{
		return m_Money;
	}
	#endregion
	
	#region GetMultiplier
	public int GetMultiplier()
	{
		return m_Multiplier;
	}
	#endregion

	#region ModifyScore
	/// <summary>
	/// Positive scores are doubled while the saved "scoreMod" value is non-zero.
	/// </summary>
	public void ModifyScore(int score)
    {
        //unique powers double score.
        if (PlayerPrefs.GetInt("scoreMod") != 0 && score > 0) score *= 2;

		m_Score += score;
		// Only the level score is floored at zero; the total score and the HUD figure can drop
		// below it.
		if (m_Score < 0)
		{
			m_Score = 0;
		}

		m_TotalScore += score;
		if (score > 0) SCR_ChallengeManager.Instance().UpdateChallenges(eChallengeType.eCT_Score, new int[] {0, 0, score, 0});

        m_HUD.ShowScoreIndicator(score);

		m_HUD.m_ScoreAmount.text = m_TotalScore.ToString();

		// Achievement checks use the running total and are repeated on every call once a threshold
		// is passed.
		if (m_TotalScore>= 100)
		{
			SCR_AchievementManager.Instance().SetAchievement(eAchievementNames.eAN_Score_100);
		}
		if (m_TotalScore >= 1000)
		{
			SCR_AchievementManager.Instance().SetAchievement(eAchievementNames.eAN_Score_1000);
		}
		if (m_TotalScore >= 10000)
		{
			SCR_AchievementManager.Instance().SetAchievement(eAchievementNames.eAN_Score_10000);
		}
		if (m_TotalScore >= 100000)
		{
			SCR_AchievementManager.Instance().SetAchievement(eAchievementNames.eAN_Score_100000);
		}
	}
	#endregion

	#region ModifyGold
	public void ModifyGold(int gold)
	{
		m_Inventory.SetGoldAmount(gold);
	}
	#endregion
	
	#region ModifyMoney
	/// <summary>
	/// The running total is saved each call, and only gains are added to the all-time amount.
	/// </summary>
	public void ModifyMoney(int money)
	{
		m_Money += money;
		
		PlayerPrefs.SetInt("playermoneytotal",m_Money);
		if(money > 0) {
			PlayerPrefs.SetInt("AlltimeMoney", PlayerPrefs.GetInt("AlltimeMoney", 0) + money);
		}
	}
	#endregion
	
	#region KilledEnemy
	/// <summary>
	/// Reports the kill by enemy type and as a generic kill to the challenge manager, and headshots
	/// separately.
	/// </summary>
	public void KilledEnemy(eEnemyType enemyType, bool HSKILL = false)
	{
		int[] fillArray = {(int)enemyType,0,1};		
		SCR_ChallengeManager.Instance().UpdateChallenges(eChallengeType.eCT_Kill_Type, fillArray );
		SCR_ChallengeManager.Instance().UpdateChallenges(eChallengeType.eCT_Kills, new int[] {0, 0, 1, 0});

		//tracking headshot kills
		if(HSKILL)
		{
			m_HeadshotCount++;
			SCR_ChallengeManager.Instance().UpdateChallenges(eChallengeType.eCT_Headshots, new int[] {0, 0, 1, 0});

			//total headshot count for achievements
			int tempHSCount = m_HeadshotCount + PlayerPrefs.GetInt("HScount", 0);
			// Adds the saved total from earlier levels to this level's headshots so achievements
			// count across levels.
			if (tempHSCount >= 100)
			{
				SCR_AchievementManager.Instance().SetAchievement(eAchievementNames.eAN_Headshots_100);
			}
			if(tempHSCount >= 1000)
			{
				SCR_AchievementManager.Instance().SetAchievement(eAchievementNames.eAN_Headshots_1000);
			}

		}

		//** count the kills - for multiplier.
		m_MultiKillCounter++;
		
		// Counting from 1 after a hit, kills 2, 4, 6 raise the multiplier to 2, 3, 4.
		if(m_MultiKillCounter%2 == 0) {
			m_Multiplier++;
		}
		
		m_KillCount++;
		
		// The kill total is saved on every kill and reloaded in Start, so it persists across
		// levels.
		PlayerPrefs.SetInt("killcount",m_KillCount);

		m_LevelKillCount++;

		if (m_GC)
		{
			if (m_KillCount == 1)
			{
				m_GC.CreateAchievement("com.velmetec.deadcorps.killone", 100f);
			}
		
			// Progress is reported in percent, 5 per kill, reaching 100 at 20 kills.
			if (m_KillCount <= 20)
			{
				//updates the Game Center kill count progress
				m_GC.CreateAchievement("com.velmetec.deadcorps.kill20", m_KillCount * 5);
			}
		}

		//killcount achievements
		SCR_AchievementManager achrMan = SCR_AchievementManager.Instance();
		if (m_KillCount >= 1)
		{
			achrMan.SetAchievement(eAchievementNames.eAN_Kill_1);
		}
		if (m_KillCount >= 50)
		{
			achrMan.SetAchievement(eAchievementNames.eAN_Kill_50);
		}
		if (m_KillCount >= 250)
		{
			achrMan.SetAchievement(eAchievementNames.eAN_Kill_250);
		}
		if (m_KillCount >= 500)
		{
			achrMan.SetAchievement(eAchievementNames.eAN_Kill_500);
		}
		if (m_KillCount >= 1000)
		{
			achrMan.SetAchievement(eAchievementNames.eAN_Kill_1000);
		}
		if (m_KillCount >= 5000)
		{
			achrMan.SetAchievement(eAchievementNames.eAN_Kill_5000);
		}
		if (m_KillCount >= 10000)
		{
			achrMan.SetAchievement(eAchievementNames.eAN_Kill_10000);
		}
		if (m_KillCount >= 100000)
		{
			achrMan.SetAchievement(eAchievementNames.eAN_Kill_100000);
		}

	}
	#endregion
	
	#region KillPlayer
	/// <summary>
	/// Fades out, waits 1.2 seconds, then shows the revive screen if a saved revive is left and the
	/// per-level limit allows, otherwise ends the level.
	/// </summary>
	public IEnumerator KillPlayer()
	{
		if(!isKilling) {
			isKilling = true;
			m_HUD.ActivateFadeOut();
			yield return new WaitForSeconds(1.2f);
			if(PlayerPrefs.GetInt("hasRevive", 0) > 0 && reviveCount <= 3) 
			{
				//bring up a screen to revive
				SCR_GameManager.Instance().transform.FindChild("ReviveSplash").active = true;
			}
			else {
				EndLevel();
			}
		}
		
	}
	#endregion

	#region EndLevel
	/// <summary>
	/// Increments and saves the persistent death count, awards death achievements, then ends the
	/// level as a loss.
	/// </summary>
	public void EndLevel() {
		Debug.Log("PLAYER KILLED");
		int tempDeathCount = PlayerPrefs.GetInt("deathcount", 0);
		tempDeathCount++;
		//achievements
		if (tempDeathCount >= 5)
		{
			SCR_AchievementManager.Instance().SetAchievement(eAchievementNames.eAN_Death_5);				
		}
		if (tempDeathCount >= 50)
		{
			SCR_AchievementManager.Instance().SetAchievement(eAchievementNames.eAN_Death_50);				
		}
		if (tempDeathCount >= 250)
		{
			SCR_AchievementManager.Instance().SetAchievement(eAchievementNames.eAN_Death_250);				
		}
		if (tempDeathCount >= 500)
		{
			SCR_AchievementManager.Instance().SetAchievement(eAchievementNames.eAN_Death_500);				
		}
		
		//save the death count
		PlayerPrefs.SetInt("deathcount", tempDeathCount);

		//end level
		SCR_GameManager.Instance().EndLevel(false);
	}
	#endregion
	
	#region RevivePlayer
	/// <summary>
	/// Called from the revive screen: resets the death guard, restores 100 health, uses one saved
	/// revive and fades the view back in.
	/// </summary>
	public void RevivePlayer() {
		isKilling = false;
		m_CurrentHealth = 100;
		PlayerPrefs.SetInt("hasRevive", PlayerPrefs.GetInt("hasRevive", 0) - 1);
		m_HUD.ActivateFadeIn();
		reviveCount++;
	}
	#endregion

	#region GetInventory
	public SCR_PlayerInventory GetInventory()
	{
		return m_Inventory;
	}
	#endregion
	
	#region GetKillCount
	public int GetKillCount()
	{
		return m_LevelKillCount;
	}
	#endregion

	#region SaveStats
	/// <summary>
	/// Each call adds this level's headshots, play time and waves to the saved totals again.
	/// </summary>
	public void SaveStats()
	{
		PlayerPrefs.SetInt("killcount", m_KillCount);

		// save and continually add the headshot count
		PlayerPrefs.SetInt("HScount", PlayerPrefs.GetInt("HScount", 0) + m_HeadshotCount);

		PlayerPrefs.SetFloat("TotalGameTime", PlayerPrefs.GetFloat("TotalGameTime", 0) + Time.timeSinceLevelLoad);

		// A level without shots takes the stored value, which the blend below keeps.
		float accuracy = m_ShotsFired > 0 ? (float)m_ShotsHit / (float)m_ShotsFired : PlayerPrefs.GetFloat("TotalAccuracy", 0);
		// Blends this level with the stored average, e.g. stored 0.6 and 8 hits from 10 shots
		// gives 0.7; a stored value of 0 is replaced outright.
		float storedAccuracy = PlayerPrefs.GetFloat("TotalAccuracy", 0);
		if(storedAccuracy > 0) {
			accuracy = (accuracy + storedAccuracy) / 2;
		}
		PlayerPrefs.SetFloat("TotalAccuracy", accuracy);

		if(SCR_GameManager.Instance().GetSpawner()) {
			PlayerPrefs.SetInt("TotalWaves", PlayerPrefs.GetInt("TotalWaves",0) + SCR_GameManager.Instance().GetSpawner().m_WaveNumber);
		}

	}
	#endregion
	
	#region GetHud
	public SCR_HUD GetHud()
	{
		return m_HUD;
	}
	#endregion

	#region StartSlowmo
	/// <summary>
	/// Does nothing while slow motion runs or with no charges; otherwise halves time scale, records
	/// it in the game manager and uses one charge.
	/// </summary>
	public void StartSlowmo() {

		if(m_SlowmoCount > 0 && m_SlowmoActive == false) {
			m_HUD.m_SlowmoButton.guiTexture.color = m_HUD.m_Transparent;
			m_SlowmoTimer = 0;
			m_SlowmoActive = true;
			Time.timeScale = 0.5f;
			SCR_GameManager.Instance().m_OldTimescale = Time.timeScale;
			m_SlowmoCount--;
			if(m_SlowmoCount < 0) {
				m_SlowmoCount = 0;
			}
			m_HUD.m_SlowmoCountDisplay.text = m_SlowmoCount.ToString();
		}
	}
	#endregion

	#region IncreaseSlowmoCount
	/// <summary>
	/// Adds one charge, capped at m_MaxSlomoCount, and updates the HUD count.
	/// </summary>
	public void IncreaseSlowmoCount() {
		m_SlowmoCount++;
		if(m_SlowmoCount > m_MaxSlomoCount) {
			m_SlowmoCount = m_MaxSlomoCount;
		}
		m_HUD.m_SlowmoCountDisplay.text = m_SlowmoCount.ToString();
	}
	#endregion


	#region ToggleSlowMoHUD
	/// <summary>
	/// Flips the slow-motion button between transparent and normal colour; Update calls it at the
	/// shrinking blink interval.
	/// </summary>
	public void ToggleSlowMoHUD() {
		if(m_HUD.m_SlowmoButton.guiTexture.color == m_HUD.m_Transparent) {
			m_HUD.m_SlowmoButton.guiTexture.color = m_HUD.m_NormalColor;
		}
		else {
			m_HUD.m_SlowmoButton.guiTexture.color = m_HUD.m_Transparent;
		}
	}

	#endregion

	#region CollectSecret
	/// <summary>
	/// Maps the loaded level name to a 1-based level number and marks that level's secret as
	/// collected in the saved array.
	/// </summary>
	public void CollectSecret() {
		string clvl = Application.loadedLevelName;
		int index = 0;
		switch(clvl) {
			case "Level001": {
				index = 1;
				break;
			}
			case "Level002": {
				index = 2;
				break;
			}
			case "Level003": {
				index = 3;
				break;
			}
			case "Level004": {
				index = 4;
				break;
			}
			case "Level005": {
				index = 5;
				break;
			}
			case "Level006": {
				index = 6;
				break;
			}
			case "Level007": {
				index = 7;
				break;
			}
			case "Level008": {
				index = 8;
				break;
			}
			case "Level009": {
				index = 9;
				break;
			}
			case "Level010": {
				index = 10;
				break;
			}
			case "Level011": {
				index = 11;
				break;
			}
			case "Level012": {
				index = 12;
				break;
			}
		}
		// The array is loaded with c_NumberOfLevels entries, all false by default, then saved back
		// and flushed at once.
		bool[] collectiblesArray = PlayerPrefsX.GetBoolArray("collectiblesArray", false, SCR_Constants.c_NumberOfLevels);
		collectiblesArray[index - 1] = true;
		PlayerPrefsX.SetBoolArray("collectiblesArray", collectiblesArray);
		PlayerPrefs.Save();
	}
	#endregion
}
