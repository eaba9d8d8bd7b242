/*
 * Plays all game audio from one persistent object. Background music runs on the AudioSource
 * attached to the manager itself. One-shot and looping effects go through a pool of child
 * AudioSources that PlaySound reuses, grows up to a cap, or takes over. Instance finds or builds
 * the single manager, and Awake registers it through Initialize, so both paths share s_Instance.
 * The mute choice is kept in PlayerPrefs and applied through AudioListener.volume, and Pause and
 * Unpause walk the same pool so effects stop and resume together with the music.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Audio manager. Responsible for all audio that occurs within the game
/// </summary>
public class SCR_AudioManager : MonoBehaviour
{

    // Private variables

    // Our static instance
    private static SCR_AudioManager s_Instance = null;
    private bool m_Initialized;
    
    /// <summary>
    /// Multiplies every volume passed to PlaySound; nothing shown changes it from 1.
    /// </summary>
    private float m_GlobalVolume = 1.0f;
    private bool m_Muted;

    private AudioSource m_BGM;
    private List<AudioSource> m_Sources;

    /// <summary>
    /// Growth cap checked in PlaySound. Because the test is Count &lt;= 15, the pool can grow from
    /// its 10 starting sources to 16 before it starts taking over busy ones.
    /// </summary>
    private int m_MaxAudioSources = 15;

    #region Function Definitions
    private void Awake()
    {
        // Keeps the manager, its music source and its pooled children alive across scene loads.
        DontDestroyOnLoad( this );
        Initialize();
        // Music plays on the AudioSource on this same object. Instance adds that source before
        // adding the manager because AddComponent runs Awake immediately, and this line needs the
        // source to exist.
        m_BGM = audio;
        m_BGM.volume = 1;

        m_Sources = new List<AudioSource>( 10 );
        for(int x = 0; x < 10; x++ )
        {
            // Each pooled source sits on its own child object so PlaySound can move it to where
            // the sound happens.
            GameObject child = Instantiate
                (new GameObject("Source", new System.Type[]
                     {typeof( AudioSource )} ), Vector3.zero, Quaternion.identity) as GameObject;
            child.transform.parent = transform;
            m_Sources.Add( child.GetComponent<AudioSource>() );
        }

    }

    void Start()
    {
        // Restores the mute choice saved by MuteSound, defaulting to unmuted.
        m_Muted = PlayerPrefsX.GetBool("muted", false);
        MuteSound(m_Muted);
    }

    void Update()
    {
    }

    public void Pause()
    {
        // Pause our background music
        m_BGM.Pause();

        // Pause our other sounds too
        if (m_Sources != null)
        {
            foreach (AudioSource source in m_Sources)
            {
                // Idle sources lose their clip so that Unpause, which calls Play on every pooled
                // source, has nothing to start on them and does not replay sounds that had already
                // finished.
                if(!source.isPlaying)
                    source.clip = null;
                source.Pause();
            }
        }
    }

    // Unpause the game
    public void Unpause()
    {
        // Unpause our background music
        m_BGM.Play();

        // Unpause our other sounds too
        if (m_Sources != null)
        {
            foreach (AudioSource source in m_Sources)
            {
                source.Play();
            }
        }
    }

    /// <summary>
    /// Initializes this instance.
    /// </summary>
    public void Initialize()
    {
        // Make sure everything is valid
        if( !m_Initialized )
        {
            s_Instance = this;
            m_Initialized = true;
        }
    }

    // The static version of Instance, allows the singleton manager to access this
    public static SCR_AudioManager Instance()
    {
        if( s_Instance == null )
        {
            bool createNew = false;

            // Look for a manager in the scene
            GameObject tempObj = GameObject.Find( "MAN_AudioManager" );

            if( tempObj == null )
            {
                createNew = true;
            }
            else
            {
                // Found (ping out the results :)
                s_Instance = tempObj.GetComponent<SCR_AudioManager>();

                if( s_Instance == null )
                {
                    createNew = true;
                }
            }

            if( createNew == true )
            {
                // Create a new audio manager object to work with
                tempObj = new GameObject();
                tempObj.name = "MAN_AudioManager";
                tempObj.AddComponent<AudioSource>();
                s_Instance = tempObj.AddComponent<SCR_AudioManager>();
                s_Instance.Initialize();
            }
        }

        return s_Instance;
    }

    #endregion

    /// <summary>
    /// Mutes or unmutes the music.
    /// </summary>
    /// <param name="toMute">To mute.</param>
    public void MuteMusic( bool toMute )
    {
    }// end MuteMusic()

    /// <summary>
    /// Mutes or unmutes the sfx.
    /// </summary>
    /// <param name="toMute">To mute.</param>
    public void MuteSFX( bool toMute )
    {
    }// end MuteSFX()

    /// <summary>
    /// Mutes or unmutes the sound.
    /// </summary>
    /// <param name="mute">If set to <c>true</c> mute.</param>
    public void MuteSound( bool mute )
    {
        // The choice is written and flushed to PlayerPrefs at once, so it survives a restart.
        m_Muted = mute;
        PlayerPrefsX.SetBool("muted", mute);
        PlayerPrefs.Save();
        if( m_Muted == true )
        {
            m_BGM.volume = 0;
            // AudioListener.volume scales everything heard, so pooled effects are silenced along
            // with the music.
            AudioListener.volume = 0;
        }
        else
        {
            m_BGM.volume = 1;
            AudioListener.volume = 1;
        }
    }

    public AudioSource PlaySound( AudioClip clip, Vector3 pos, float volume, float pitch = 1, bool loop = false, int priority = 256 )
    {
        // Tracks the busy source with the largest priority value. In Unity a larger value means
        // less important, so that source is the one taken over when the pool is full.
        int highestPrior = 0;
        int highestIndex = 0;

        foreach (AudioSource source in m_Sources)
        {
            // The first idle source is reused and returned at once, so the priority scan only
            // finishes when every pooled source is playing.
            if(!source.isPlaying)
            {
                source.clip = clip;
                source.transform.position = pos;
                source.volume = volume * m_GlobalVolume;
                source.pitch = pitch;
                source.loop = loop;
                source.priority = priority;
                source.Play();
                return source;
            }

            // The strictly greater test keeps the earliest source on ties. If every busy source
            // has priority 0, the first one is chosen because highestIndex starts at 0.
            if(source.priority > highestPrior)
            {
                highestPrior = source.priority;
               highestIndex = m_Sources.IndexOf(source);
            }
        }

        if(m_Sources.Count <= m_MaxAudioSources)
        {
            GameObject child = Instantiate(new GameObject("Source", new System.Type[] { typeof(AudioSource) }),Vector3.zero, Quaternion.identity) as GameObject;
            child.transform.parent = transform;

            AudioSource source = child.GetComponent<AudioSource>();
            m_Sources.Add( source );
            source.clip = clip;
            source.transform.position = pos;
            source.volume = volume * m_GlobalVolume;
            source.pitch = pitch;
            source.loop = loop;
            source.priority = priority;
            source.Play();
            return source;
        }
        else
        {
            // The least important busy sound is cut off and replaced, and the caller gets that
            // source back.
            m_Sources[highestIndex].Stop();
            m_Sources[highestIndex].clip = clip;
            m_Sources[highestIndex].transform.position = pos;
            m_Sources[highestIndex].volume = volume * m_GlobalVolume;
            m_Sources[highestIndex].pitch = pitch;
            m_Sources[highestIndex].loop = loop;
            m_Sources[highestIndex].priority = priority;
            m_Sources[highestIndex].Play();
            return m_Sources[highestIndex];
        }
    }

    public void PlayBGM( AudioClip toPlay )
    {
        if( m_BGM == null )
        {
            m_BGM = audio;
        }

        m_BGM.Stop();
        m_BGM.clip = toPlay;
        m_BGM.Play();
        // Volume is reset to 1 even while muted; the music stays silent because MuteSound set
        // AudioListener.volume to 0.
        m_BGM.volume = 1;
    }

    public void StopBGM()
    {
        m_BGM.Stop();
    }

    private static bool IsPlaying(AudioSource source)
    {
        return source.isPlaying ? true : false;
    }

}
