using UnityEngine;
using System.Collections;

// Our 'witch' enemy dervied class
public class SCR_Enemy_Witch : SCR_Enemy_Base
{
    // Our witch's flames
    public GameObject m_Fire;

    // Our visibliity properties:
	bool isVisible = true, isChangingVisibility, toggleVisible;

    // Time when visibility last changes
    float timeSinceLastToggle = Time.timeSinceLevelLoad;
    /// <summary>
    /// lastToggle is when the last flicker step ran and toggleIncrement is the gap before the next
    /// one. toggle is the state to settle into when the flicker ends.
    /// </summary>
    float lastToggle;
    float toggleIncrement = 0.1f;
    bool toggle = false;
    float vanishTime;

    // Use this for initialization
    public override void Awake()
    {
        base.Awake();

        // The fire stays hidden until Kill turns it on for the death effect.
        m_Fire.gameObject.SetActiveRecursively( false );
    }

    // Update is called once per frame
    public override void Update()
    {
        // Run base class update
        base.Update();

        // If we are not paused and the witch is alive..
		if(m_Paused == false && m_Alive == true)
		{
            if( isChangingVisibility == true )
            {
                ToggleVisability( toggle );
            }
            else if ( isVisible == true )
            {
                // vanishTime starts at 0, so the first flicker out begins 5 seconds after level
                // load. Later ones begin 5 seconds after the last flicker ended.
                if ( Time.timeSinceLevelLoad - vanishTime > 5.0f )
                {
                    timeSinceLastToggle = Time.timeSinceLevelLoad;

                    isChangingVisibility = true;
                    toggle = false;
                }
            }
            else
            {
                if ( Time.timeSinceLevelLoad - vanishTime > 5.0f )
                {
                    timeSinceLastToggle = Time.timeSinceLevelLoad;

                    isChangingVisibility = true;
                    toggle = true;
                }
            }
		}
	}

    public override void Kill( eWeaponSelectorTypes weaponTypes, bool HS )
    {
        // Run base class function here as we need to play the death ani etc.
        base.Kill( weaponTypes, HS );

        // Enable our fire as a part of death effect
        m_Fire.gameObject.SetActiveRecursively( true );
       
        // Start death now!
        StartCoroutine( "KillCheck" );
    }

    /// <summary>
    /// WaitForSeconds runs on scaled time, so a pause with a time scale of 0 also delays the
    /// destroy.
    /// </summary>
    IEnumerator KillCheck()
    {
        // Wait for 6 seconds
        yield return new WaitForSeconds(6);

        // Destory the witch and everything else (it is one prefab)
        DestroyObject( gameObject );
    }

    // Once our witch is destroyed
	public override void OnDestroy()
	{
        // Run base class desruction function here
        base.OnDestroy();

        // Destroy our fire as well
        Destroy( m_Fire );
    }

    /// <summary>
    /// Flickers for one second from timeSinceLastToggle, then settles on onOff. The gap between
    /// steps drops by 0.02 s each step (0.1, 0.08, 0.06 ...) and is set to 0.01 once it is no
    /// longer positive.
    /// </summary>
    private void ToggleVisability( bool onOff )
    {
        //need to make flickering faster as time goes on
        if ( Time.timeSinceLevelLoad - timeSinceLastToggle <= 1.0f )
        {
            if ( Time.timeSinceLevelLoad >= lastToggle + toggleIncrement )
            {
                if ( toggleVisible )
                {
                    // These child paths must match the witch prefab hierarchy or the lookup fails.
                    transform.FindChild( "FBX_Witch" ).FindChild( "Body" ).gameObject.SetActive( false );
                    transform.FindChild( "FBX_Witch" ).FindChild( "Head" ).gameObject.SetActive( false );
                    transform.FindChild( "ArrowPlane" ).FindChild( "Plane" ).FindChild( "pPlane1" ).gameObject.SetActive( false );
                    collider.enabled = false;
                    toggleVisible = false;
                    lastToggle = Time.timeSinceLevelLoad;
                }
                else
                {
                    transform.FindChild( "FBX_Witch" ).FindChild( "Body" ).gameObject.SetActive( true );
                    transform.FindChild( "FBX_Witch" ).FindChild( "Head" ).gameObject.SetActive( true );
                    transform.FindChild( "ArrowPlane" ).FindChild( "Plane" ).FindChild( "pPlane1" ).gameObject.SetActive( true );
                    toggleVisible = true;
                    // The collider stays off through the whole flicker, whichever way the mesh
                    // shows. Only the settle step below can turn it back on.
                    collider.enabled = false;
                    lastToggle = Time.timeSinceLevelLoad;
                }
                if ( toggleIncrement > 0.0f )
                {
                    toggleIncrement -= 0.02f;
                }
                else
                {
                    toggleIncrement = .01f;
                }
            }
        }
        else
        {
            if ( onOff )
            {
                transform.FindChild( "FBX_Witch" ).FindChild( "Body" ).gameObject.SetActive( true );
                transform.FindChild( "FBX_Witch" ).FindChild( "Head" ).gameObject.SetActive( true );
                transform.FindChild( "ArrowPlane" ).FindChild( "Plane" ).FindChild( "pPlane1" ).gameObject.SetActive( true );
                collider.enabled = true;
                isVisible = true;
            }
            else
            {
                transform.FindChild( "FBX_Witch" ).FindChild( "Body" ).gameObject.SetActive( false );
                transform.FindChild( "FBX_Witch" ).FindChild( "Head" ).gameObject.SetActive( false );
                transform.FindChild( "ArrowPlane" ).FindChild( "Plane" ).FindChild( "pPlane1" ).gameObject.SetActive( false );
                collider.enabled = false;
                isVisible = false;
            }
            // Ends the phase, so the 5-second rest restarts and the next flicker begins again at
            // 0.1 s gaps.
            vanishTime = Time.timeSinceLevelLoad;
            toggleIncrement = 0.1f;
            lastToggle = 0;
            isChangingVisibility = false;
        }
    }
}
