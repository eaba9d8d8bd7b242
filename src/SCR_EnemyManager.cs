/*
 * Tracks the enemies currently registered in the level and applies the difficulty setting to them.
 * Enemies call Add, which also hands back the player's stats, and Remove. The same list drives
 * pausing, indicator arrows, difficulty changes and the random ambient moans that Update plays
 * through the audio manager. The difficulty is read from PlayerPrefs in Awake and used as an index
 * into the spawn controller's per-difficulty tables, so it must lie within their bounds. Instance
 * looks up the scene object named MAN_EnemyManager.
 */
using System.Collections;
using UnityEngine;

// This manager class stores a list of enemies that are currently being used
// by the game. Each enemies adds itself only when it becomes active and
// removes itself when it is destroyed
public class SCR_EnemyManager : MonoBehaviour
{
    // Private variables

    // A list of enemies currently active in the game
    private System.Collections.ArrayList m_Enemies;
    private SCR_PlayerStats m_PlayerStats;

    public int m_MaxEnemies = 0;

    private int m_Difficulty;
    public SCR_Enemy_SpawnController m_SpawnController;

    public AudioClip[] m_AmbientMoans;
    public float m_AmbientTime;
    /// <summary>
    /// Seconds until the next moan. Each time it runs out, it is reset to a random value between 0
    /// and m_AmbientTime.
    /// </summary>
    private float m_AmbientTimer;

    // Our static instance1
    private static SCR_EnemyManager s_Instance = null;
    private bool m_Initialized;

    // GetPlayer
    public SCR_PlayerStats GetPlayer()
    {
        return m_PlayerStats;
    }

    // Remove Enemy
    public void Remove( SCR_Enemy_Base item )
    {
        // The list is created by the first Add.
        m_Enemies.Remove( item );
    }

    // Add Enemy
    public SCR_PlayerStats Add( SCR_Enemy_Base item )
    {
        if( m_PlayerStats == null )
        {
            // Looks the player up again if Awake's lookup has not run yet or found nothing.
            m_PlayerStats = GameObject.FindGameObjectWithTag( "Player" ).GetComponent<SCR_PlayerStats>();
        }

        if( m_Enemies == null )
        {
            m_Enemies = new System.Collections.ArrayList();
        }

        m_Enemies.Add( item );

        // Enemies whose GetID returns 5 keep their own damage and health. Every other enemy takes
        // the values for the current difficulty.
        if( item.GetID() != 5 )
        {
            item.m_DamageAmount = m_SpawnController.Difficulty_Damage[ m_Difficulty ];
            item.m_Health = m_SpawnController.Difficulty_Health[ m_Difficulty ];
        }

        return m_PlayerStats;
    }

    public int GetDifficulty()
    {
        return m_Difficulty;
    }

    public void ShowArrows()
    {
        // GetEnemyCount returns 0 while the list does not exist yet.
        if( GetEnemyCount() > 0 )
        {
            foreach( SCR_Enemy_Base enemy in m_Enemies )
            {
                // Skips enemies that Unity has already destroyed (they test false), enemies
                // without an arrow, and arrows that are already active.
                if( enemy && enemy.m_IndicatorArrow && !enemy.m_IndicatorArrow.active )
                {
                    enemy.m_IndicatorArrow.SetActiveRecursively( true );
                }
            }
        }
    }
    public void Pause( bool shouldPause )
    {
        // Pause all enemies on screen
        if( m_Enemies != null )
        {
            foreach( SCR_Enemy_Base enemy in m_Enemies )
            {
                enemy.Pause( shouldPause );
            }
        }

        if ( m_SpawnController )
        {
            // The spawn controller gets the same flag, but only when Awake found one.
            m_SpawnController.m_Paused = shouldPause;
        }
    }

    private void Update()
    {
        m_AmbientTimer -= Time.deltaTime;

        if( m_AmbientTimer <= 0  )
        {
            m_AmbientTimer = Random.Range( 0.0f, m_AmbientTime );

            // Nothing plays until the first Add has created the list. After that, an empty list
            // plays the moan from the manager's own position.
            if( m_Enemies != null )
            {
                if( m_Enemies.Count > 0  )
                {
                    SCR_Enemy_Base enemy = (SCR_Enemy_Base)m_Enemies[ Random.Range( 0, m_Enemies.Count ) ] ;
                    
                    // Pitch follows Time.timeScale, so moans slow down with the game. Priority 255
                    // is one below PlaySound's default of 256, so when every pooled source is
                    // busy, sounds at the default priority are replaced first.
                    SCR_AudioManager.Instance().PlaySound( m_AmbientMoans[ Random.Range( 0, m_AmbientMoans.Length ) ], 
                        enemy.transform.position, 0.25f, Time.timeScale, false, 255 );
                }
                else
                {
                    SCR_AudioManager.Instance().PlaySound( m_AmbientMoans[ Random.Range( 0, m_AmbientMoans.Length ) ], 
                        transform.position, 0.25f, Time.timeScale, false, 255 );
                }
            }
        }
    }

    private void Awake()
    {
        m_AmbientTimer = Random.Range( 0.0f, m_AmbientTime );
        Initialize();
        m_PlayerStats = GameObject.FindGameObjectWithTag( "Player" ).GetComponent<SCR_PlayerStats>();

        GameObject tempSpawnCtrl = GameObject.Find( "EnemySpawnController" );

        // Get our spawner controller
        if ( tempSpawnCtrl )
        {
            m_SpawnController = tempSpawnCtrl.GetComponent<SCR_Enemy_SpawnController>();
        }

        // Get our difficulty
        if ( PlayerPrefs.HasKey( "difficulty" ) )
        {
            // Stored difficulty, defaulting to 1 when none has been saved.
            m_Difficulty = PlayerPrefs.GetInt( "difficulty" );
        }
        else
        {
            m_Difficulty = 1;
        }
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


    // Returns the number of enemies currently alive
    public int GetEnemyCount()
    {
        if( m_Enemies == null )
        {
            return 0;
        }
        else
        {
            return m_Enemies.Count;
        }
    }

    public static SCR_EnemyManager Instance()
    {
        if( s_Instance == null )
        {
            bool createNew = false;

            // Look for a manager in the scene
            GameObject tempObj = GameObject.Find( "MAN_EnemyManager" );

            if( tempObj == null )
            {
                createNew = true;
            }
            else
            {
                // Found (ping out the results :)
                s_Instance = tempObj.GetComponent<SCR_EnemyManager>();

                if( s_Instance == null )
                {
                    createNew = true;
                }
            }

            if( createNew == true )
            {
            }
        }

        return s_Instance;
    }

    #region ChangeDifficulty( int diff )

    public void ChangeDifficulty( int diff )
    {
        if( m_Enemies != null && m_Enemies.Count > 0 )
        {
            foreach( SCR_Enemy_Base enemy in m_Enemies )
            {
                // Speed changes by the difference between the new and old table entries, which is
                // why m_Difficulty is updated only after the loop. For example, speeds of 3 at the
                // old level and 4 at the new one give ModifySpeed(1).
                enemy.ModifySpeed( m_SpawnController.Difficulty_Speed[ diff ] - m_SpawnController.Difficulty_Speed[ m_Difficulty ] );
                // Only damage switches to the new level; health stays as Add set it.
                enemy.m_DamageAmount = m_SpawnController.Difficulty_Damage[ diff ];
            }
        }

        m_Difficulty = diff;
    }

    #endregion
}
