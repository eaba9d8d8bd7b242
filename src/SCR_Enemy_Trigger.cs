using UnityEngine;

/// <summary>
/// Enemies listed here stay disabled until the player enters this trigger, and are disabled again
/// when the player leaves. Objects without the Player tag are ignored.
/// </summary>
public class SCR_Enemy_Trigger : MonoBehaviour
{
    public SCR_Enemy_Base[] m_Enemies;

    // Use this for initialization
	void Start ()
    {
        for( int x = 0; x < m_Enemies.Length; x++ )
        {
            m_Enemies[ x ].enabled = false;
        }
	}

    // OnTrigger occurs whenever an object comes too close
    void OnTriggerEnter( Collider col )
    {
        // If the object that has entered is the player..
        if( col.gameObject.tag == "Player" )
        {
            for( int x = 0; x < m_Enemies.Length; x++ )
            {
                m_Enemies[ x ].enabled = true;
            }
        }
    }

    // OnTrigger occurs whenever an object leaves the zone
    void OnTriggerExit( Collider col )
    {
        // If the object that has left is the player..
        if( col.gameObject.tag == "Player" )
        {
            for( int x = 0; x < m_Enemies.Length; x++ )
            {
                m_Enemies[ x ].enabled = false;
            }
        }
    }
}
