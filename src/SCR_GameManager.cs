/*
 * Runs the level's flow: places the player at the spawn point, starts the level music, and
 * coordinates pausing, puzzles and the end of the level. Pause chooses pausing or resuming by
 * reading Time.timeScale, while PauseGame and UnPauseGame do each half without that check. Each
 * half pushes the pause flag to the input, enemy and audio managers, the player objects and the
 * pause menu, and swaps the pause and play cameras. m_OldTimescale holds the time scale to restore
 * on resume. SaveStats turns the player's leftover health and ammo into bonuses stored in the
 * inventory object and PlayerPrefs.
 */
using UnityEngine;

public class SCR_GameManager : MonoBehaviour
{
    // Our static instance
    private static SCR_GameManager s_Instance = null;
    private bool m_Initialized;

    private GUITexture m_LevelEndBackground;
    private SCR_PlayerStats m_Player;

    /// <summary>
    /// True while a puzzle is open. It blocks the Escape toggle in Update and is cleared whenever
    /// the game resumes.
    /// </summary>
    private bool puzzling;
    public SCR_PauseMenu m_PauseMenu;

    public SCR_GameCenter m_GC;
    public GameObject m_EndSplash;

    private SCR_PlayerControl m_PControl;

    public Camera m_PauseCamera;
    public Camera m_PlayCamera;

    public AudioClip m_LevelMusic;
    public float m_OldTimescale;
    private GameObject HUD;
    private SCR_Door[] m_Doors;

    // Use this for initialization
    private void Awake()
    {
        Initialize();
        HUD = GameObject.Find( "GUI_HUD" );
        puzzling = false;
        m_Player = GameObject.Find( "Player" ).GetComponent<SCR_PlayerStats>();

        m_PControl = GameObject.Find( "Player" ).GetComponent<SCR_PlayerControl>();
        Vector2 temp;
        // Shifts this object's GUIText horizontally by half the screen width.
        temp.x = Screen.width * 0.5f;
        temp.y = 0;
        guiText.pixelOffset = temp;

        // Needs an object tagged PlayerSpawn; the player takes its position and rotation.
        GameObject spawnLoc = GameObject.FindGameObjectWithTag( "PlayerSpawn" );

        m_Player.transform.position = spawnLoc.transform.position;
        m_Player.transform.rotation = spawnLoc.transform.rotation;

        m_GC = GameObject.Find( "GameCenter" ).GetComponent<SCR_GameCenter>();

        // Move the actual game center to origin
        if ( transform.parent )
        {
            transform.parent.position = Vector3.zero;
        }

        // Goes through Instance, so an audio manager is created if the scene has none.
        SCR_AudioManager.Instance().PlayBGM( m_LevelMusic );

        // Doors are collected once here, so doors created later are not in the array GetDoors
        // returns.
        m_Doors = FindObjectsOfType( typeof( SCR_Door ) ) as SCR_Door[];

        // Starts the level with the pause menu in its unpaused state.
        m_PauseMenu.Unpause(false);

    }

    private void Start()
    {
        m_EndSplash.SetActiveRecursively( false );
    }

    public void Pause()
    {
        // A running game is paused and a stopped one is resumed. Only a positive scale is stored
        // here, so this path never saves 0 as the scale to restore.
        if ( Time.timeScale > 0 )
        {
            // Flushes PlayerPrefs to disk whenever the game pauses.
            PlayerPrefs.Save();

            m_OldTimescale = Time.timeScale;
            Time.timeScale = 0;
            if ( HUD )
            {
                HUD.SetActiveRecursively( false );
            }

            SCR_InputManager.Instance().Pause( true );
            SCR_EnemyManager.Instance().Pause( true );
            SCR_AudioManager.Instance().Pause();

            m_PControl.m_Paused = true;

            // Enable the pause menu
            m_PauseMenu.Pause();
            
            m_PauseCamera.enabled = true;
            m_PlayCamera.enabled = false;

            m_Player.m_Paused = true;
        }
        else
        {
            // Unpause the game
            Time.timeScale = m_OldTimescale;
            if ( HUD )
            {
                HUD.SetActiveRecursively( true );
            }

            puzzling = false;

            SCR_InputManager.Instance().Pause( false );
            SCR_EnemyManager.Instance().Pause( false );
            SCR_AudioManager.Instance().Unpause();

            m_PControl.m_Paused = false;

            // Disable the pause menu
            m_PauseMenu.Unpause(false);

            m_PauseCamera.enabled = false;
            m_PlayCamera.enabled = true;

            m_Player.m_Paused = false;

        }
    }

    /// <summary>
    /// Always takes the pausing half, whatever the current state; ActivatePuzzle relies on this.
    /// </summary>
    public void PauseGame()
    {
            // Pause the game
            m_OldTimescale = Time.timeScale;
            Time.timeScale = 0;
            if ( HUD )
            {
                HUD.SetActiveRecursively( false );
            }

            SCR_InputManager.Instance().Pause( true );
            SCR_EnemyManager.Instance().Pause( true );
            SCR_AudioManager.Instance().Pause();

            m_PControl.m_Paused = true;

            // Enable the pause menu
            m_PauseMenu.Pause();
            m_PauseCamera.enabled = true;
            m_PlayCamera.enabled = false;

            m_Player.m_Paused = true;
    }

    public void UnPauseGame()
    {
            // Unpause the game
            Time.timeScale = m_OldTimescale;
            if ( HUD )
            {
                HUD.SetActiveRecursively( true );
            }

            // Clears the puzzle flag set by ActivatePuzzle.
            puzzling = false;
            SCR_InputManager.Instance().Pause( false );
            SCR_EnemyManager.Instance().Pause( false );
            SCR_AudioManager.Instance().Unpause();

            m_PControl.m_Paused = false;

            // Disable the pause menu
            m_PauseMenu.Unpause( false );
    
            m_PauseCamera.enabled = false;
            m_PlayCamera.enabled = true;

            m_Player.m_Paused = false;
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

    private void Update()
    {
        // Escape pauses a running game or resumes the pause menu's pause, not a puzzle or an end screen.
        if( Input.GetKeyDown( KeyCode.Escape ) && !puzzling && ( Time.timeScale > 0 || m_Player.m_Paused ) )
        {
            Pause();
        }

        // A pause request from the input manager toggles the same way, but without the puzzle and
        // end-screen checks that guard Escape.
        if ( SCR_InputManager.Instance().GetPause() )
        {
            Pause();
        }
    }

    public static SCR_GameManager Instance()
    {
        if( s_Instance == null )
        {
            bool createNew = false;

            // Look for a manager in the scene
            GameObject tempObj = GameObject.Find( "MAN_GameManager" );

            if( tempObj == null )
            {
                createNew = true;
            }
            else
            {
                // Found (ping out the results :)
                s_Instance = tempObj.GetComponent<SCR_GameManager>();

                if( s_Instance == null )
                {
                    createNew = true;
                }
            }

            if( createNew == true )
            {
                // Create a new game manager object to work with
                tempObj = new GameObject();
                tempObj.name = "MAN_GameManager";
                s_Instance = tempObj.AddComponent<SCR_GameManager>();
                s_Instance.Initialize();
            }
        }

        return s_Instance;
    }

    private void OnGUI()
    {
    }


    // Activates the puzzle object (and do various other stuff as well)
    public void ActivatePuzzle( GameObject puzzle )
    {
        // Set before pausing so that Escape cannot toggle the game while the puzzle is shown.
        puzzling = true;
        PauseGame();
        // The puzzle object is activated first and then started; it must carry an SCR_Puzzle_Base
        // component.
        puzzle.SetActiveRecursively( true );
        puzzle.GetComponent<SCR_Puzzle_Base>().StartPuzzle();
    }

    public void EndLevel( bool Win = false )
    {
        // Pause input and the game
        SCR_InputManager.Instance().Pause( true );

        // Time stops without the pause menu opening; the previous scale is kept in m_OldTimescale.
        m_OldTimescale = Time.timeScale;
        Time.timeScale = 0;

        GUI.depth = -2000;

        if ( Win )
        {
            m_EndSplash.SetActiveRecursively( true );
            // Both outcomes show the same end splash, marked as end of game, and save stats; Win
            // only changes the log line.
            m_EndSplash.GetComponent<SCR_EndLevelSplash>().m_EndOfGame = true;
            m_EndSplash.GetComponent<SCR_EndLevelSplash>().SetLables();

            SaveStats();

            Debug.Log( "WIN!" );
        }
        else
        {
            m_EndSplash.SetActiveRecursively( true );
            m_EndSplash.GetComponent<SCR_EndLevelSplash>().m_EndOfGame = true;
            m_EndSplash.GetComponent<SCR_EndLevelSplash>().SetLables();
            SaveStats();
            Debug.Log( "LOSE :<" );
        }

        
    }

    public void SaveStats()
    {
        // Needs a scene object named PlayerInventory, which holds the carried-over bonuses.
        SCR_PlayerInventory tempInventory = GameObject.Find( "PlayerInventory" ).GetComponent<SCR_PlayerInventory>();

        // Only health above the starting value counts: a start of 100 and a current value of 120
        // give 20, while a current value of 80 gives 0.
        int health = m_Player.m_CurrentHealth - m_Player.m_StartHealth;
        if ( health > 0 )
        {
            tempInventory.m_HealthBonus = health;
        }
        else
        {
            tempInventory.m_HealthBonus = 0;
        }

        PlayerPrefs.SetInt( "healthbonus", tempInventory.m_HealthBonus );

        Debug.Log(" Ammo amount END GAME " + m_Player.GetAmmoAmmount( eAmmoTypes.eAT_Normal ));

        // Rounds still loaded in weapon slots 0 and 1 count toward the ammo bonus; each weapon's
        // status is looked up by its lower-cased name.
        int extraLoadedRounds = m_Player.m_FancyInventory.GetWeaponStatus( SCR_WeaponStats.GetWeaponInfo( m_Player.m_Inventory.m_Weapons[ 0 ] ).Name.ToLower() ).LoadedAmmo;
        extraLoadedRounds += m_Player.m_FancyInventory.GetWeaponStatus( SCR_WeaponStats.GetWeaponInfo( m_Player.m_Inventory.m_Weapons[ 1 ] ).Name.ToLower() ).LoadedAmmo;

        // Normal reserve ammo beyond c_BaseAmmoBase, plus the loaded rounds, clamped at 0. For
        // example, 40 reserve rounds, a base of 30 and 6 loaded rounds give 16.
        int baseAmmo = m_Player.GetAmmoAmmount( eAmmoTypes.eAT_Normal ) - SCR_Constants.c_BaseAmmoBase + extraLoadedRounds;
        if ( baseAmmo > 0 )
        {
            tempInventory.m_BaseAmmoBonus = baseAmmo;
        }
        else
        {
            tempInventory.m_BaseAmmoBonus = 0;
        }

        // Special ammo types carry over in full, with no base subtracted.
        tempInventory.m_APAmmoBonus = m_Player.GetAmmoAmmount( eAmmoTypes.eAT_ArmorPeircing );
        
        tempInventory.m_HPAmmoBonus = m_Player.GetAmmoAmmount( eAmmoTypes.eAT_HollowPoint );

        tempInventory.m_EXPAmmoBonus = m_Player.GetAmmoAmmount( eAmmoTypes.eAT_Explosive );

        Debug.Log("BASE AMMO BONUSE END LEVEL " + tempInventory.m_BaseAmmoBonus);
        PlayerPrefs.SetInt( "baseammobonus", tempInventory.m_BaseAmmoBonus );

        tempInventory.SaveGrenadeCount();

        m_Player.SaveStats();

        // One flush after the inventory and the player stats have written their values.
        PlayerPrefs.Save();
    }

    public SCR_PlayerStats GetPlayer()
    {
        return m_Player;
    }

    public SCR_Enemy_SpawnController GetSpawner()
    {
        // Depends on the HUD object found in Awake carrying an SCR_HUD component.
        return HUD.GetComponent<SCR_HUD>().m_SpawnCtlr;
    }

    public void ChangeDifficulty( int diff )
    {
        SCR_EnemyManager.Instance().ChangeDifficulty( diff );
    }

    public SCR_Door[] GetDoors()
    {
        return m_Doors;
    }


}
