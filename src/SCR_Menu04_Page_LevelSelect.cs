/*
 * Drives the level select page. SetupPage places every button and overlay as fractions of the
 * screen, hides the preview popup, shows the current zone and copies saved unlock flags onto the
 * level buttons. The arrow keys, through ChangeZone, step through zones with wrap-around, and
 * SwitchZone shows one zone object and its background. SelectLevel fades the page, opens the
 * preview with the chosen level's picture and wrapped description, and sets isAdActive. Update
 * then slides the store ad in from the right edge each frame, and clearing isAdActive snaps it
 * back off screen.
 */
using UnityEngine;

/* --------------------- SCRIPT'S PURPOSE --------------------- *
 * 
 * inherits from SCR_Menu04_page, manages events specifically 
 *  for level select page
 * 
 * ------------------ END SCRIPT'S PURPOSE -------------------- */

public class SCR_Menu04_Page_LevelSelect : SCR_Menu04_Page
{
    //Menu stuff
    public Texture[] m_Backgrounds;
    /// <summary>
    /// One object per zone. It is indexed with the same zone number as m_Backgrounds, so it needs
    /// at least as many entries.
    /// </summary>
    public GameObject[] m_Zones;
    /// <summary>
    /// Separate image for level 12. SetupPage sets its rect and places button 14 over part of it.
    /// </summary>
    public GUITexture m_Level12;
    public GUITexture m_LevelPreview;
    /// <summary>
    /// Index into m_Backgrounds and m_Zones. ChangeZone keeps it in 0..m_Backgrounds.Length - 1.
    /// </summary>
    public int m_CurrentZone;
    /// <summary>
    /// Level number last chosen in SelectLevel, counted from 1.
    /// </summary>
    public int m_Level;
    /// <summary>
    /// Preview pictures, where level n uses entry n - 1.
    /// </summary>
    public Texture[] m_LPTextures;

    public GUIText m_PreviewText;



    /// <summary>
    /// Indexed by SCR_Utils.GetScreenSize() to pick the preview text font.
    /// </summary>
    public Font[] m_Fonts;
    /// <summary>
    /// True while the ad is parked off screen. Update clears it when the ad starts sliding in and
    /// sets it again when the ad is put back, so the park-back runs once rather than every frame.
    /// </summary>
    private bool isReset = true;

    public SCR_LevelDescriptions m_Descriptions;

    /// <summary>
    /// SelectLevel uses the faded colour for the page and the hidden buttons, and the normal colour
    /// for popup buttons 15 to 18.
    /// </summary>
    public Color m_FadedColour;
    public Color m_NormalColour;

    public GUITexture m_TopSecret;

    //store ad
    public GUITexture m_StoreAd;    
    public GUIText m_StoreAdText;
    /// <summary>
    /// The x at which the ad's right edge meets the screen's right edge. SetupPage sets it to
    /// Screen.width minus the ad width.
    /// </summary>
    private float storeAdOnX;
    public string[] m_adList;
    private int randomIndex;
    /// <summary>
    /// Set by SelectLevel. While it is true, Update slides the ad in; once it is false, Update
    /// moves the ad back off screen.
    /// </summary>
    public bool isAdActive = false;
    /// <summary>
    /// Ad text fonts, indexed by screen size the same way as m_Fonts.
    /// </summary>
    public Font[] m_AdFonts;


    public override void Awake()
    {
        base.Awake();
        
        
    }

    public override void Start()
    {
        base.Start();
    }

	public override void Update ()
    {
        // Rect is a struct, so changes to this copy only take effect when written back to
        // pixelInset.
        Rect r = m_StoreAd.pixelInset;
        if(isAdActive)
        {
            // The ad moves 20 pixels per frame until its x is no longer greater than storeAdOnX.
            // Example: Screen.width 1920 and an ad width of 400 give storeAdOnX 1520, which is
            // reached after 20 frames.
            if(m_StoreAd.pixelInset.x > storeAdOnX)
            {
                isReset = false;
                r.x -= 20;
                m_StoreAd.pixelInset = r;
                // The text sits 5% in from the ad's left and 80% up its height, so it follows the
                // ad each step.
                m_StoreAdText.pixelOffset = new Vector2(r.x + r.width * 0.05f, r.y + r.height * 0.8f);
                // r is reused for button 19, placed from the inset just written: 79% across and
                // 23% up the ad, 16.8% of its width and 56% of its height.
                r.x = (m_StoreAd.pixelInset.x + (m_StoreAd.pixelInset.width * 0.79f));
                r.y = (m_StoreAd.pixelInset.y + (m_StoreAd.pixelInset.height * 0.23f));
                r.width = (m_StoreAd.pixelInset.width * 0.168f);
                r.height = (m_StoreAd.pixelInset.height * 0.56f);
                m_Buttons[19].SetRect(r);
            }
            
            
        }
        else
        {

            // Runs only on the first frame after the ad is switched off.
            if (isReset == false)
            {
                isReset = true;
                // Parks the ad just past the right edge, where SetupPage first put it.
                r.x = Screen.width;
                m_StoreAd.pixelInset = r;
                // Its text and button 19 go with it.
                m_StoreAdText.pixelOffset = new Vector2(r.x + r.width * 0.05f, r.y + r.height * 0.8f);
                r.x = (m_StoreAd.pixelInset.x + (m_StoreAd.pixelInset.width * 0.79f));
                r.y = (m_StoreAd.pixelInset.y + (m_StoreAd.pixelInset.height * 0.23f));
                r.width = (m_StoreAd.pixelInset.width * 0.168f);
                r.height = (m_StoreAd.pixelInset.height * 0.56f);
                m_Buttons[19].SetRect(r);
            }
        }
        
       
       
        
        base.Update();
        // The left and right arrows step the zone down or up, wrapping at either end.
        if (Input.GetKeyDown(KeyCode.LeftArrow))
        {
            ChangeZone(false);
        }
        if (Input.GetKeyDown(KeyCode.RightArrow))
        {
            ChangeZone(true);
        }
     
    }

    public void ChangeZone(bool increase)
    {
        // With three backgrounds, zone 2 steps up to 3 and wraps to 0, and zone 0 steps down to -1
        // and wraps to 2.
        if(increase)
        {
            m_CurrentZone++;
            if(m_CurrentZone == m_Backgrounds.Length)
            {
                m_CurrentZone = 0;
            }
        }
        else
        {
            m_CurrentZone--;
            if  (m_CurrentZone == -1)
            {
                m_CurrentZone = m_Backgrounds.Length - 1;
            }
        }
        SwitchZone(m_CurrentZone);
    }

    /// <summary>
    /// Opens the preview popup for a 1-based level number. The level must be between 1 and
    /// m_LPTextures.Length for the texture lookup to succeed.
    /// </summary>
    public void SelectLevel(int level)
    {
        //deactivate all child buttons except the last button
        for (int i = 0; i < m_Buttons.Length - 1; i++)
        {
            // The loop stops before the last entry of m_Buttons, which stays active. Every other
            // button is hidden and faded.
            m_Buttons[i].gameObject.SetActiveRecursively(false);
            m_Buttons[i].guiTexture.color = m_FadedColour;
        }

        //set fade
        guiTexture.color = m_FadedColour;
        
        //set preview
        m_LevelPreview.texture = m_LPTextures[level - 1];
        m_LevelPreview.gameObject.SetActiveRecursively(true);
        m_Level = level;
        //set level descriptions
        m_PreviewText.text = SCR_Utils.lineWrap(m_Descriptions.GetDescription(level), 59, true);
        
        // Buttons 15 to 18 are the popup's start, back and two share buttons placed in SetupPage.
        // They go back to the normal colour after the loop faded them.
        m_Buttons[15].guiTexture.color = m_NormalColour;
        m_Buttons[16].guiTexture.color = m_NormalColour;
        m_Buttons[17].guiTexture.color = m_NormalColour;
        m_Buttons[18].guiTexture.color = m_NormalColour;
        // SetupPage hides the preview text, and only SelectLevel shows it.
        m_PreviewText.gameObject.active = true;

        //enable store ad
        isAdActive = true;

    }

    public override void SetupPage()
    {
        // base.SetupPage is called both at the start and at the end of this method.
        base.SetupPage();
        //all buttons in this entire supposed to have origin at 0,0, 
        // resolution's 1920,1080, transformed at front of screen
        // button size in percentages here.

        float aspect = SCR_Utils.GetAspectMod();


        // Each rect starts as fractions of the screen. Then x is scaled by aspect and shifted by
        // the background's pixelInset.x, and width is scaled by aspect; y and height stay as they
        // are. Example at 1920x1080 with aspect 1 and inset 0: button 0 gets x 1394.05, y 961.87,
        // width 439.68 and height 77.34.
        Rect r = new Rect(0, 0, 0, 0);

        //BUTTON DEFS

        r.x = Screen.width * 0.72607f;
        r.y = Screen.height * 0.89062f;
        r.width = Screen.width * 0.229f;
        r.height = Screen.height * 0.07161f;
        r.x = aspect * r.x + guiTexture.pixelInset.x;
        r.width *= aspect;
        m_Buttons[0].SetRect(r);

        r.x = Screen.width * 0.027f;
        r.y = Screen.height * 0.024088f;
        r.width = Screen.width * 0.0278f;
        r.height = Screen.height * 0.06315f;
        r.x = aspect * r.x + guiTexture.pixelInset.x;
        r.width *= aspect;
        m_Buttons[2].SetRect(r);

        // Button 1 keeps button 2's y, width and height and only changes x, so the two have the
        // same size on opposite sides.
        r.x = Screen.width * 0.9438f;
        r.x = aspect * r.x + guiTexture.pixelInset.x;
        m_Buttons[1].SetRect(r);

        //LEVEL SELECT BUTTONS
        
        //Level 1
        r.x = Screen.width * 0.0205f;
        r.y = Screen.height * 0.16276f;
        r.width = Screen.width * 0.31201f;
        r.height = Screen.height * 0.43619f;
        r.x = aspect * r.x + guiTexture.pixelInset.x;
        r.width *= aspect;
        m_Buttons[3].SetRect(r);

        //Level 2
        r.x = Screen.width * 0.27685f;
        r.y = Screen.height * 0.4069f;
        r.width = Screen.width * 0.28466f;
        r.height = Screen.height * 0.29752f;
        r.x = aspect * r.x + guiTexture.pixelInset.x;
        r.width *= aspect;
        m_Buttons[4].SetRect(r);

        //Level 3
        r.x = Screen.width * 0.53076f;
        r.y = Screen.height * 0.1276f;
        r.width = Screen.width * 0.26025f;
        r.height = Screen.height * 0.47656f;
        r.x = aspect * r.x + guiTexture.pixelInset.x;
        r.width *= aspect;
        m_Buttons[5].SetRect(r);

        //Level 4
        r.x = Screen.width * 0.72558f;
        r.y = Screen.height * 0.41341f;
        r.width = Screen.width * 0.27441f;
        r.height = Screen.height * 0.44335f;
        r.x = aspect * r.x + guiTexture.pixelInset.x;
        r.width *= aspect;
        m_Buttons[6].SetRect(r);

        //Level 5
        r.x = Screen.width * 0.00683f;
        r.y = Screen.height * 0.5651f;
        r.width = Screen.width * 0.28759f;
        r.height = Screen.height * 0.27408f;
        r.x = aspect * r.x + guiTexture.pixelInset.x;
        r.width *= aspect;
        m_Buttons[7].SetRect(r);

        //Level 6
        r.x = Screen.width * 0.07177f;
        r.y = Screen.height * 0.12239f;
        r.width = Screen.width * 0.24707f;
        r.height = Screen.height * 0.51106f;
        r.x = aspect * r.x + guiTexture.pixelInset.x;
        r.width *= aspect;
        m_Buttons[8].SetRect(r);
        
        //Level 7
        r.x = Screen.width * 0.31298f;
        r.y = Screen.height * 0.25585f;
        r.width = Screen.width * 0.41894f;
        r.height = Screen.height * 0.38151f;
        r.x = aspect * r.x + guiTexture.pixelInset.x;
        r.width *= aspect;
        m_Buttons[9].SetRect(r);

        //Level 8
        r.x = Screen.width * 0.6831f;
        r.y = Screen.height * 0.30273f;
        r.width = Screen.width * 0.31738f;
        r.height = Screen.height * 0.46614f;
        r.x = aspect * r.x + guiTexture.pixelInset.x;
        r.width *= aspect;
        m_Buttons[10].SetRect(r);

        //Level 9
        r.x = Screen.width * 0.01025f;
        r.y = Screen.height * 0.17528f;
        r.width = Screen.width * 0.26123f;
        r.height = Screen.height * 0.50065f;
        r.x = aspect * r.x + guiTexture.pixelInset.x;
        r.width *= aspect;
        m_Buttons[11].SetRect(r);

        //Level 10
        r.x = Screen.width * 0.25537f;
        r.y = Screen.height * 0.33398f;
        r.width = Screen.width * 0.24316f;
        r.height = Screen.height * 0.39648f;
        r.x = aspect * r.x + guiTexture.pixelInset.x;
        r.width *= aspect;
        m_Buttons[12].SetRect(r);

        //Level 11
        r.x = Screen.width * 0.50878f;
        r.y = Screen.height * 0.40234f;
        r.width = Screen.width * 0.30517f;
        r.height = Screen.height * 0.39388f;
        r.x = aspect * r.x + guiTexture.pixelInset.x;
        r.width *= aspect;
        m_Buttons[13].SetRect(r);

        //Level 12
        r.x = Screen.width * 0.48511f;
        r.y = Screen.height * 0.13932f;
        r.width = Screen.width * 0.52685f;
        r.height = Screen.height * 0.35286f;
        r.x = aspect * r.x + guiTexture.pixelInset.x;
        r.width *= aspect;
        m_Level12.pixelInset = r;

        // Button 14 reuses level 12's x and y with a smaller width and height, so only part of
        // that image is clickable.
        r.width = Screen.width * 0.52441f;
        r.height = Screen.height * 0.27799f;
        r.width *= aspect;
        m_Buttons[14].SetRect(r);

        // m_TopSecret keeps level 12's y and gets its own x, width and height.
        r.x = Screen.width * 0.6f;

        r.width = Screen.width * 0.25f;
        r.height = Screen.height * 0.23f;
        r.x = aspect * r.x + guiTexture.pixelInset.x;
        r.width *= aspect;
        m_TopSecret.pixelInset = r;

        // Enlarges the popup and its buttons by 10%.
        float levelPreviewScale = 1.1f;

        //PREVIEW POPUP
        r.width = Screen.width * 0.75341f * levelPreviewScale;
        r.height = Screen.height * 0.74804f * levelPreviewScale;
        // Centres the popup using the width before the aspect factor, then x gets the usual aspect
        // and inset change. At 1920 wide with aspect 1 and inset 0, width is 1591.2 and x is
        // 164.4.
        r.x = (Screen.width - r.width) * 0.5f;
        r.y = (Screen.height - r.height) * 0.5f;
        r.x = aspect * r.x + guiTexture.pixelInset.x;
        r.width *= aspect;
        m_LevelPreview.pixelInset = r;


        int screenSize = SCR_Utils.GetScreenSize();
        // The font and its material are chosen by screen size class, so m_Fonts needs an entry for
        // each value GetScreenSize returns.
        this.m_PreviewText.font = this.m_Fonts[screenSize];
        this.m_PreviewText.material = this.m_Fonts[screenSize].material;

        Vector2 textPos = Vector2.zero;
        textPos.x = r.x + (Screen.width * 0.02f);
        textPos.y = r.y + (Screen.height * 0.27010f);
        m_PreviewText.pixelOffset = textPos;

        Vector3 tempVec = m_PreviewText.transform.position;
        // The transform position is in screen fractions, so x is the text's pixel x divided by
        // Screen.width; y and z are fixed values.
        tempVec.x = textPos.x / Screen.width;
        tempVec.y = 0.39108f;
        tempVec.z = 12;
        m_PreviewText.transform.localPosition = tempVec;

        tempVec = Vector3.one;
        // Scales the text object to 1/4.5 across, times aspect, and 1/3.6 up.
        tempVec.y /= 3.6f;
        tempVec.x /= 4.5f;
        tempVec.x *= aspect;
        m_PreviewText.transform.localScale = tempVec;


        //Level Start button

        r.x = m_LevelPreview.pixelInset.x + (m_LevelPreview.pixelInset.width * 0.8302f);
        r.y = m_LevelPreview.pixelInset.y + (m_LevelPreview.pixelInset.height * 0.89033f);
        r.width = Screen.width * 0.08593f * levelPreviewScale;
        r.height = Screen.height * 0.054030f * levelPreviewScale;
        r.width *= aspect;
        m_Buttons[15].SetRect(r);

        //Back button

        r.x = m_LevelPreview.pixelInset.x + (m_LevelPreview.pixelInset.width * 0.41607f);
        r.y = m_LevelPreview.pixelInset.y + (m_LevelPreview.pixelInset.height * 0.02001f);
        r.width = Screen.width * 0.111816f * levelPreviewScale;
        r.height = Screen.height * 0.067708f * levelPreviewScale;
        r.width *= aspect;
        m_Buttons[16].SetRect(r);

        //FB button
        r.x = m_LevelPreview.pixelInset.x + (m_LevelPreview.pixelInset.width * 0.905f);
        r.y = m_LevelPreview.pixelInset.y + (m_LevelPreview.pixelInset.height * 0f);
        r.width = Screen.width * 0.05800f * levelPreviewScale;
        r.height = Screen.height * 0.08900f * levelPreviewScale;
        r.width *= aspect;
        m_Buttons[17].SetRect(r);

        //Twitter button
        r.x = m_LevelPreview.pixelInset.x + (m_LevelPreview.pixelInset.width * 0.0275f);
        r.y = m_LevelPreview.pixelInset.y + (m_LevelPreview.pixelInset.height * 0f);
        r.width = Screen.width * 0.079f * levelPreviewScale;
        r.height = Screen.height * 0.099f * levelPreviewScale;
        r.width *= aspect;
        m_Buttons[18].SetRect(r);


        // The ad's size comes from the page background's inset: 45% of its width and 15% of its
        // height, placed 65% up.
        r.width = this.guiTexture.pixelInset.width * 0.45f;
        r.height = this.guiTexture.pixelInset.height * 0.15f ;

        // The ad starts just past the right edge, and storeAdOnX is where Update stops sliding it.
        r.x = Screen.width;
        r.y = this.guiTexture.pixelInset.height * 0.65f;
        this.storeAdOnX = Screen.width - r.width;
        m_StoreAd.pixelInset = r;
        m_StoreAdText.pixelOffset = new Vector2(r.x + r.width * 0.05f, r.y + r.height * 0.8f);
        // The integer Random.Range excludes its upper bound, so any entry can be picked; m_adList
        // needs at least one entry.
        randomIndex = Random.Range(0, m_adList.Length);
        this.m_StoreAdText.text = m_adList[randomIndex] + "\nLet's hit the store now!";



        this.m_StoreAdText.font = this.m_AdFonts[screenSize];
        this.m_StoreAdText.material = this.m_AdFonts[screenSize].material;

        // Button 19's first rect comes from the background's inset. Update moves it onto the ad
        // once the ad starts sliding.
        r.x = this.guiTexture.pixelInset.width * 0.886f;
        r.y = this.guiTexture.pixelInset.height * 0.687f;
        r.width = this.guiTexture.pixelInset.width * 0.075f;
        r.height = this.guiTexture.pixelInset.height * 0.08f;
        m_Buttons[19].SetRect(r);
        




        //Level preview does not start active
        m_LevelPreview.gameObject.SetActiveRecursively(false);

        //Setup
        SwitchZone(m_CurrentZone);
        
	    // Status i goes to button i + 3, so m_Buttons needs at least three more entries than there
	    // are statuses.
	    bool[] levelStatus = SCR_GameInfo.LoadLevelStatuses();
        for (int i = 0; i < levelStatus.Length; i++)
        {
            m_Buttons[i + 3].GetComponent<SCR_Menu04_Button_LevelSelect>().m_Unlocked = levelStatus[i];
        }

        m_PreviewText.gameObject.active = false;



        base.SetupPage();
    }

    /// <summary>
    /// Hides every zone, shows only the given one and sets the page background to its texture. zone
    /// must be a valid index into both arrays.
    /// </summary>
    public void SwitchZone(int zone)
    {
        for (int i = 0; i < m_Zones.Length; i++)
        {
            m_Zones[i].SetActiveRecursively(false);
        }
        m_Zones[zone].SetActiveRecursively(true);
        this.guiTexture.texture = m_Backgrounds[zone];

    }

    /// <summary>
    /// Repeats the copy at the end of SetupPage, so locks can be refreshed without laying out the
    /// page again.
    /// </summary>
    public void UpdateLocks()
    {
        bool[] unlocks = SCR_GameInfo.LoadLevelStatuses();
        for (int i = 0; i < unlocks.Length; i++)
        {
            m_Buttons[i + 3].GetComponent<SCR_Menu04_Button_LevelSelect>().m_Unlocked = unlocks[i];
        }
    }

    
}
