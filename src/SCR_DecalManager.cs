/*
 * Keeps marks placed at raycast hits, and other spawned objects, within a fixed count. PlaceDecal
 * cycles through a pool of m_MaxDecals prebuilt SCR_HitObject instances, moving the oldest one to
 * each new hit. Separately, Enqueue and Update cap a queue of objects by destroying the oldest.
 * Instance finds or creates the single manager, and Awake sets s_Instance through Initialize.
 */
using UnityEngine;
using System.Collections;

public class SCR_DecalManager : MonoBehaviour
{
    public int m_MaxDecals;
    private bool m_Initialized;
    /// <summary>
    /// Next pool slot to reuse; it wraps to 0 so slots are taken round-robin.
    /// </summary>
    private int m_CurrentDecal = 0;
    private Queue decalQueue;
    private SCR_HitObject[] m_Decals;
    public GameObject m_DecalObj;
    private SCR_PlayerControl m_Player;

    // Our static instance1
    private static SCR_DecalManager s_Instance = null;
    #region Function Definitions
    private void Awake()
    {
        Initialize();
        decalQueue = new Queue( m_MaxDecals );
        m_CurrentDecal = 0;
        // Needs an object tagged Player with SCR_PlayerControl, whose weapon GetWeaponPos reads.
        m_Player = GameObject.FindGameObjectWithTag( "Player" ).GetComponent<SCR_PlayerControl>();
        // m_MaxDecals comes from the inspector. A manager created by Instance has it at 0 (and no
        // decal object), so PlaceDecal places nothing there.
        m_Decals = new SCR_HitObject[ m_MaxDecals ];

        for( int i = 0; i < m_MaxDecals; i++ )
        {
            GameObject tempObject = (GameObject)Instantiate(m_DecalObj);
            m_Decals[ i ] = tempObject.GetComponent<SCR_HitObject>();
        }
    }

    void Update()
    {
        // Trims the queue back to m_MaxDecals each frame. With a cap of 5 and 7 enqueued objects,
        // the two oldest are destroyed on the next frame.
        while( decalQueue.Count > m_MaxDecals )
        {
            GameObject objToDestroy = (GameObject)decalQueue.Dequeue();
            Destroy( objToDestroy );

        }
    }
    public void Enqueue( GameObject obj )
    {
        decalQueue.Enqueue( obj );
    }
    public void PlaceDecal( Transform prnt, RaycastHit hit )
    {
        // With an empty pool, indexing by m_CurrentDecal would go out of range, so nothing is
        // placed.
        if( m_Decals.Length == 0 )
        {
            return;
        }
        // A pooled decal reads as null once Unity has destroyed it, for example along with an
        // object it was parented to, so a fresh one is built in its slot.
        if( m_Decals[ m_CurrentDecal ] == null )
        {
            GameObject tempObject = (GameObject)Instantiate(m_DecalObj);
            m_Decals[ m_CurrentDecal ] = tempObject.GetComponent<SCR_HitObject>();
        }
        // Parenting the mark to the hit object makes it move with that object.
        m_Decals[ m_CurrentDecal ].transform.parent = prnt;
        m_Decals[ m_CurrentDecal ].transform.position = hit.point;
        // Points the decal's forward axis along the surface normal so it faces out of the hit
        // surface.
        m_Decals[ m_CurrentDecal ].transform.forward = hit.normal;
        m_Decals[ m_CurrentDecal ].SetTexture();
        m_CurrentDecal++;

        // With m_MaxDecals of 3, hits use slots 0, 1 and 2, then 0 again, so the fourth hit moves
        // the first mark.
        if( m_CurrentDecal >= m_MaxDecals )
        {
            m_CurrentDecal = 0;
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

    public Vector3 GetWeaponPos()
    {
        // Reads the second child of the player's current weapon, so the weapon must have at least
        // two children.
        return m_Player.m_CurrentWeapon.transform.GetChild( 1 ).transform.position;
    }
    public static SCR_DecalManager Instance()
    {
        if( s_Instance == null )
        {
            bool createNew = false;

            // Look for a manager in the scene
            GameObject tempObj = GameObject.Find( "MAN_DecalManager" );

            if( tempObj == null )
            {
                createNew = true;
            }
            else
            {
                // Found (ping out the results :)
                s_Instance = tempObj.GetComponent<SCR_DecalManager>();

                if( s_Instance == null )
                {
                    createNew = true;
                }
            }

            if( createNew == true )
            {
                // Create a new Decal manager object to work with
                tempObj = new GameObject();
                tempObj.name = "MAN_DecalManager";
                s_Instance = tempObj.AddComponent<SCR_DecalManager>();
                s_Instance.Initialize();
            }
        }

        return s_Instance;
    }
    #endregion
}
