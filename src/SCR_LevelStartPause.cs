/*
 * Holds a level frozen at its start while adverts load. Start lays out a full-height overlay, a
 * loading bar and a hidden play button, stops time, swaps to the pause camera and starts LoadAds.
 * Update fills the bar from the manager's loaded count. Once LoadAds reports completion, the first
 * press of the play button, space, or a click inside the button hides the overlay, restores the
 * play camera and time, selects the next weapon and moves the player to the PlayerSpawn object.
 */
using UnityEngine;
using System.Collections;

public class SCR_LevelStartPause : MonoBehaviour
{
    public GUITexture GUItexture;

    private bool startPause = true;

    private SCR_AdDemo adDemo;

    private bool AdsAreLoaded;
    public GUITexture m_LoadingBar;
    public GUITexture m_LoadingBar_Background;

    public SCR_TapButton m_PlayButton;

    void Start()
    {
        float aspectMod = SCR_Utils.GetAspectMod();

        Rect temp;

             
        temp = new Rect();
        temp.width = Screen.width * aspectMod;
        temp.height = Screen.height;
        temp.x = 0 + (Screen.width - temp.width) * 0.5f;
        temp.y = 0;
        GUItexture.pixelInset = temp;


        //loading bar
        temp.width = Screen.width * 0.6f * aspectMod;
        temp.height = Screen.height * 0.05f;
        temp.x = Screen.width * 0.5f - temp.width * 0.5f;
        temp.y = Screen.height * 0.0f;
        m_LoadingBar.pixelInset = temp;
        m_LoadingBar_Background.pixelInset = temp;

        //play button, approx 130x69
        temp.width = Screen.width * 0.084472f * aspectMod * 2.0f;
        temp.height = Screen.height * 0.055338f * 2.0f;
        temp.x = Screen.width * 0.5f - temp.width * 0.5f;
        temp.y = 0;

        m_PlayButton.SetDefaultRect(temp);
               
        
        
        // Kept hidden until LoadAds finishes and reactivates it.
        m_PlayButton.gameObject.SetActiveRecursively(false);

        Time.timeScale = 0.0f;
        StartCoroutine("LoadAds");
        SCR_GameManager.Instance().m_PauseCamera.enabled = true;
        SCR_GameManager.Instance().m_PlayCamera.enabled = false;
    }

    // Update is called once per frame
    void Update()
    {
        if (startPause && AdsAreLoaded)
        {
            if(m_PlayButton.IsFingerDown() || Input.GetKeyDown(KeyCode.Space) ||
                (m_PlayButton.guiTexture.pixelInset.Contains(Input.mousePosition) && Input.GetMouseButtonDown(0)))
            {
                GUItexture.enabled = false;
                m_LoadingBar.enabled = false;
                m_LoadingBar_Background.enabled = false;                

                SCR_GameManager.Instance().m_PauseCamera.enabled = false;
                SCR_GameManager.Instance().m_PlayCamera.enabled = true;

                SCR_AdManager man = SCR_AdManager.Instance();
                m_PlayButton.gameObject.active = false;
                GUItexture.enabled = false;
                Time.timeScale = 1.0f;
                // Clearing startPause makes this start sequence run only once.
                startPause = false;

                GameObject player = SCR_GameManager.Instance().GetPlayer().gameObject;
                player.GetComponent<vp_FPPlayerEventHandler>().SetNextWeapon.Try();

                Transform spawnPoint = GameObject.Find("PlayerSpawn").transform;                
                player.transform.position = spawnPoint.position;
                player.transform.rotation = spawnPoint.rotation;
            }
        }

        // Looked up every frame. A scene without an object named Ads makes this line throw, and
        // LoadAds relies on adDemo being set here before its loop runs.
        adDemo = GameObject.Find("Ads").GetComponent<SCR_AdDemo>();
        if (!AdsAreLoaded && adDemo)
        {
            // The integer counts are cast to float so the fraction is not truncated; 3 of 4 ads
            // loaded draws the bar at 75% of the background width.
            float loadedFraction = (float)SCR_AdManager.Instance().m_AdsLoaded / (float)adDemo.m_Ads.Length;

            Rect temp = m_LoadingBar.pixelInset;
            temp.width = m_LoadingBar_Background.pixelInset.width*loadedFraction;
            m_LoadingBar.pixelInset = temp;
        }
        else
        {
            // Once loading is done, the manager's counter is zeroed on every frame.
            SCR_AdManager.Instance().m_AdsLoaded = 0;
        }

    }


    public IEnumerator LoadAds()
    {
        Debug.Log("LoadAdsStart");
        
            SCR_AdManager man = SCR_AdManager.Instance();
            yield return man.StartCoroutine("GetAds");

        Debug.Log("LoadAdsEnd");
        //Assign ads to decals
        for (int i = 0; i < adDemo.m_Ads.Length; i++)
        {            
            // Ads are matched to decals by index. A missing texture leaves that decal's material
            // as it was, and man.Ads needs at least as many entries as adDemo.m_Ads.
            if (man.Ads[i])
            {
                adDemo.m_Ads[i].gameObject.renderer.material.mainTexture = man.Ads[i];
            }
        }

        m_LoadingBar.enabled = false;
        m_LoadingBar_Background.enabled = false;
        m_PlayButton.gameObject.active = true;
        AdsAreLoaded = true;
    }
    
}
