/*
 * Tracks up to four level goals switched on in the inspector: kills, survival time, waves reached
 * and a solved puzzle. Start counts the enabled goals into m_MaxWinFlags, finds the player and
 * lays out the completion screen. Each Update then counts a met goal once, reports it to the
 * challenge manager and shows a short text splash. When the count reaches the total, the next
 * level is unlocked, time is frozen, rewards are granted, and the completion screen waits for the
 * back button, or Space off mobile, to restore the saved time scale.
 */
using UnityEngine;

public class SCR_PuzzleManager : MonoBehaviour {
	/// <summary>
	/// Each goal flag enables its goal and is cleared once that goal is met, so the flags also show
	/// which goals are still open.
	/// </summary>
	public bool m_KillWin = false;
	public int m_KillsNeeded = 1;
	
	public bool m_TimeWin = false;
	public float m_TimeNeeded = 60.0f;
	
	public bool m_WaveWin = false;
	public int m_WavesNeeded = 1;
	
	public bool m_PuzzleWin = false;
	public SCR_Puzzle_Base m_PuzzleNeeded = null;
	
	public Font[] m_Fonts;
	public int m_GoldPrize;
	public int m_ScorePrize;
	public int m_AmmoPrize;
	
	SCR_PlayerStats m_Player;
	SCR_Enemy_SpawnController m_SpawnController;
	SCR_GameManager m_GameManager;
	
	/// <summary>
	/// Replaced in Awake by the next scene index.
	/// </summary>
	public int m_LevelToUnlock;
	
	public GameObject m_PuzzleCompleteSplash;
	public SCR_TapButton m_Backbutton;
	public GUIText m_GoalName;
	public GUIText m_GoalTime;
	public GUIText m_GoalReward;
	
	float m_SplashTimer;
	/// <summary>
	/// Seconds that a goal splash stays visible.
	/// </summary>
	float m_SplashMaxTime = 1.0f;
	
	/// <summary>
	/// The total of enabled goals counted in Start, and the goals met so far.
	/// </summary>
	float m_MaxWinFlags;
	float m_CurrentWinFlags;
	
	bool m_CompletedPuzzles = false;
	#region Singleton
	private static SCR_PuzzleManager s_Instance = null;
	#endregion
	
	private bool initialized;
	
	// Update is called once per frame
	void Update () 
	{
		// Time.deltaTime scales with Time.timeScale, so while the completion screen holds the
		// scale at 0 the splash timer does not run down.
		if( guiText.enabled)
		{
			m_SplashTimer -= Time.deltaTime;
			if( m_SplashTimer <= 0.0f)
			{
				// The timer resets only here, so a second splash shown within 0.4 s of the first
				// stays up for only the remaining 0.6 s.
				m_SplashTimer = m_SplashMaxTime;
				guiText.enabled = false;
			}
		}
		
		if( m_KillWin && m_Player.GetKillCount() >= m_KillsNeeded )
		{
			m_CurrentWinFlags++;
			// Every goal sends the same array to the challenge manager.
			SCR_ChallengeManager.Instance().UpdateChallenges(eChallengeType.eCT_Goals, new int[] {0, 0, 1, 0});
			m_KillWin = false;
			Debug.Log("kill win");
			ShowFlagSplash("You got the requisite number of kills!");
		}
		if( m_TimeWin && Time.timeSinceLevelLoad >= m_TimeNeeded )
		{
			m_CurrentWinFlags++;
			SCR_ChallengeManager.Instance().UpdateChallenges(eChallengeType.eCT_Goals, new int[] {0, 0, 1, 0});
			m_TimeWin = false;
			Debug.Log("time win");
			ShowFlagSplash("You survived for the requisite amount of time!");
		}
		
		// m_SpawnController is looked up in Start only when m_WaveWin is set, and the && keeps it
		// from being read otherwise.
		if( m_WaveWin && m_SpawnController.m_WaveNumber >= m_WavesNeeded )
		{
			m_CurrentWinFlags++;
			SCR_ChallengeManager.Instance().UpdateChallenges(eChallengeType.eCT_Goals, new int[] {0, 0, 1, 0});
			m_WaveWin = false;
			Debug.Log("wave win");
			ShowFlagSplash("You survived the requisite number of waves");
		}
		
		// The test on m_PuzzleNeeded is Unity's object check, so a missing or destroyed puzzle
		// never counts.
		if( m_PuzzleWin && m_PuzzleNeeded && m_PuzzleNeeded.m_PuzzleSolved )
		{
			m_CurrentWinFlags++;
			SCR_ChallengeManager.Instance().UpdateChallenges(eChallengeType.eCT_Goals, new int[] {0, 0, 1, 0});
			m_PuzzleWin = false;
			Debug.Log( "puzzle win" );
			ShowFlagSplash("Solved the puzzle!");
		}
		
		// Start disables the component when no goal is enabled, so 0 >= 0 never ends a level that
		// has no goals; m_CompletedPuzzles makes completion happen once.
		if( m_CurrentWinFlags >= m_MaxWinFlags && !m_CompletedPuzzles )
		{
			m_CompletedPuzzles = true;
			
			SCR_GameInfo.UnlockLevel(m_LevelToUnlock);
			ShowPuzzleCompleteScreen();
		}
		
		// The back button is checked first, and Space is accepted only off iPhone and Android;
		// either one restores the time scale saved in ShowPuzzleCompleteScreen.
		if( m_PuzzleCompleteSplash.active)
		{
			if( m_Backbutton.IsFingerDown() )
			{
				m_PuzzleCompleteSplash.SetActiveRecursively(false);
				Time.timeScale = m_GameManager.m_OldTimescale;
			}
			else if( Application.platform != RuntimePlatform.IPhonePlayer && Application.platform != RuntimePlatform.Android )
			{
				if( Input.GetKey( KeyCode.Space ) )
				{
					m_PuzzleCompleteSplash.SetActiveRecursively(false);
					Time.timeScale = m_GameManager.m_OldTimescale;
				}
			}
		}
	}
	
	void ShowPuzzleCompleteScreen()
	{
		// Saved on the game manager so that dismissing the screen in Update can restore it.
		m_GameManager.m_OldTimescale = Time.timeScale;
		Time.timeScale = 0.0f;
		float decimalTime = Time.timeSinceLevelLoad;
		decimalTime /= 60.0f;
		// Splits level time into minutes and seconds: 90 s gives 1.5, so 1 minute and 0.5*60 = 30
		// seconds, shown as 01:30.
		int decimalPart = (int)( (decimalTime - (int)decimalTime)*60 );
		m_GoalTime.text = ((int)decimalTime).ToString("00") + ":" + decimalPart.ToString("00");
		
		m_PuzzleCompleteSplash.SetActiveRecursively(true);
		int size = SCR_Utils.GetScreenSize();
		// m_Fonts must hold an entry for every value GetScreenSize returns.
		m_GoalTime.font = m_Fonts[size];
		m_GoalTime.material = m_Fonts[size].material;
		m_GoalName.font = m_Fonts[size];
		m_GoalName.material = m_GoalName.font.material;
		// The goal name is the puzzle's, when the level has one.
		if( m_PuzzleNeeded )
			m_GoalName.text = m_PuzzleNeeded.m_PuzzleName;
		m_GoalReward.font = m_Fonts[size];
		m_GoalReward.material = m_GoalReward.font.material;
		
		// Rewards go straight to the player's score and normal ammo, and to the saved frag and
		// flare grenade counts.
		m_Player.ModifyScore(m_ScorePrize);
		m_Player.SetAmmoAmmount(eAmmoTypes.eAT_Normal, m_Player.GetAmmoAmmount(eAmmoTypes.eAT_Normal)+m_AmmoPrize);		
		// An unset count reads as 3, so the first grant stores 15.
		PlayerPrefs.SetInt("grenadecount"+eGrenadeTypes.eGT_Frag.ToString(),PlayerPrefs.GetInt("grenadecount"+eGrenadeTypes.eGT_Frag.ToString(), 3)+12);		
		PlayerPrefs.SetInt("grenadecount"+eGrenadeTypes.eGT_Flare.ToString(),PlayerPrefs.GetInt("grenadecount"+eGrenadeTypes.eGT_Flare.ToString(), 3)+12);		
	}
	
	void ShowFlagSplash( string SplashText )
	{
		guiText.text = SplashText;
		guiText.enabled = true;
	}
	
	void Awake()
	{
		Initialize();
		
		// For example, scene index 4 unlocks 5.
		m_LevelToUnlock = Application.loadedLevel + 1;
	}
	
	// Use this for initialization
	void Start () 
	{
		// Anchors the splash text at half the screen width and a quarter of its height.
		guiText.pixelOffset = new Vector2(Screen.width*0.5f,Screen.height*0.25f);
		guiText.enabled = false;
		m_SplashTimer = m_SplashMaxTime;
		int size = SCR_Utils.GetScreenSize();
		guiText.font = m_Fonts[size];
		guiText.material = guiText.font.material;
		m_Player = GameObject.Find("Player").GetComponent<SCR_PlayerStats>();
		m_GameManager = SCR_GameManager.Instance();
		
		if( m_KillWin )
			m_MaxWinFlags++;
		if( m_TimeWin )
			m_MaxWinFlags++;
		if( m_WaveWin )
		{
			m_SpawnController = GameObject.Find("EnemySpawnController").GetComponent<SCR_Enemy_SpawnController>();
			m_MaxWinFlags++;
		}
		if( m_PuzzleWin )
			m_MaxWinFlags++;
		
		// With no goal enabled, the component is switched off and Update never runs.
		if( m_MaxWinFlags == 0.0f )
		{
			enabled = false;
		}
		
		// compute splash rect
		Rect tmpRect = new Rect();
		// Centres the splash: on a 1024x768 screen it is about 404 by 247 pixels at about (310,
		// 260).
		tmpRect.width = Screen.width*0.39453f;
		tmpRect.height = Screen.height*0.32161f;
		tmpRect.x = Screen.width*0.5f - tmpRect.width*0.5f;
		tmpRect.y = Screen.height*0.5f - tmpRect.height*0.5f;
		m_PuzzleCompleteSplash.guiTexture.pixelInset = tmpRect;
		
		// back button
		tmpRect.x = tmpRect.x + tmpRect.width*0.83787f;
		tmpRect.y = tmpRect.y + tmpRect.height*0.85829f;
		tmpRect.width = tmpRect.width*0.15226f*2;
		tmpRect.height = tmpRect.height*0.11226f*2;
		tmpRect.x -= tmpRect.width*0.5f;
		tmpRect.y -= tmpRect.height*0.2f;
		m_Backbutton.SetDefaultRect(tmpRect);
		// The drawn inset is rebuilt from the splash inset at single size, so it differs from the
		// default rect.
		tmpRect.x = m_PuzzleCompleteSplash.guiTexture.pixelInset.x + m_PuzzleCompleteSplash.guiTexture.pixelInset.width*0.83787f;
		tmpRect.y = m_PuzzleCompleteSplash.guiTexture.pixelInset.y + m_PuzzleCompleteSplash.guiTexture.pixelInset.height*0.85829f;
		tmpRect.width = m_PuzzleCompleteSplash.guiTexture.pixelInset.width*0.15226f;
		tmpRect.height = m_PuzzleCompleteSplash.guiTexture.pixelInset.height*0.11226f;
		m_Backbutton.guiTexture.pixelInset = tmpRect;
		
		// goal name
		Vector2 offset = tmpRect.center;
		offset.x = m_PuzzleCompleteSplash.guiTexture.pixelInset.x + m_PuzzleCompleteSplash.guiTexture.pixelInset.width*0.26925f;
		offset.y = m_PuzzleCompleteSplash.guiTexture.pixelInset.y + m_PuzzleCompleteSplash.guiTexture.pixelInset.height*0.57894f;
		
		m_GoalName.pixelOffset = offset;
		
		// goal time
		offset.y = m_PuzzleCompleteSplash.guiTexture.pixelInset.y + m_PuzzleCompleteSplash.guiTexture.pixelInset.height*0.43522f;
		
		m_GoalTime.pixelOffset = offset;
		
		// goal reward
		offset.x = m_PuzzleCompleteSplash.guiTexture.pixelInset.x + m_PuzzleCompleteSplash.guiTexture.pixelInset.width*0.34475f;
		offset.y = m_PuzzleCompleteSplash.guiTexture.pixelInset.y + m_PuzzleCompleteSplash.guiTexture.pixelInset.height*0.30364f;
		
		m_GoalReward.pixelOffset = offset;
		
		// Stays hidden until ShowPuzzleCompleteScreen turns it back on.
		m_PuzzleCompleteSplash.gameObject.SetActiveRecursively(false);
	}
	
	
	#region Singleton
	public void Initialize()
	{
		if ( !this.initialized )
		{
			s_Instance = this;
			initialized = true;
		}
	}
	
	public static SCR_PuzzleManager Instance()
	{
		// This lookup never creates an object, so it returns null when no SCR_PuzzleManager sits
		// on an object named MAN_PuzzleManager.
		if ( s_Instance == null )
		{
			GameObject go = GameObject.Find("MAN_PuzzleManager");
			if ( go != null )
			{
				s_Instance = go.GetComponent<SCR_PuzzleManager>();
			}
		}
		return s_Instance;
	}
		
	#endregion
}
