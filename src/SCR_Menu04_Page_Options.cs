/*
 * Sets up the options page. SetupPage places the exit, two side buttons, a three-way difficulty
 * strip, the music and sound row with its toggle picture, and a back button. It also shows the
 * saved difficulty on the overlay and reads the saved invincibility flag. SwitchDifficultyOverlay
 * and SwitchInvincibility change that state later, and the second writes it straight back to
 * PlayerPrefs.
 */
using UnityEngine;

/* --------------------- SCRIPT'S PURPOSE --------------------- *
 * 
 * inherits from SCR_Menu04_page, manages events specifically 
 *  for options page
 * 
 * ------------------ END SCRIPT'S PURPOSE -------------------- */

public class SCR_Menu04_Page_Options : SCR_Menu04_Page
{

    public GUITexture m_DiffOverlay;
    public Texture[] m_DiffOverlayTexs;

    private string m_InvulName = "invincible";
    private string m_StoreName = "DEF";
    /// <summary>
    /// Holds the saved Invuln preference. SetupPage loads it and SwitchInvincibility flips it.
    /// </summary>
    private bool m_Invuln = false;
    private bool m_PlayStore = false;

    public SCR_Menu04_Page_LevelSelect levelsPage;


    public override void Awake()
    {
        base.Awake();
    }

    public override void Start()
    {
        base.Start();
    }

    public override void Update()
    {
        base.Update();

        
    }

    public override void SetupPage()
    {
        base.SetupPage();
        //all buttons in this entire supposed to have origin at 0,0, 
        // resolution's 1920,1080, transformed at front of screen
        // button size in percentages here.

        float aspect = SCR_Utils.GetAspectMod();



        // Same layout rule as the other pages: x and width are scaled by aspect, x is shifted by
        // the background's pixelInset.x, and y and height are raw screen fractions.
        Rect r = new Rect(0, 0, 0, 0);

        //BUTTON DEFS

        r.x = Screen.width * 0.72607f;
        r.y = Screen.height * 0.89062f;
        r.width = Screen.width * 0.229f;
        r.height = Screen.height * 0.07161f;
        r.x = aspect * r.x + guiTexture.pixelInset.x;
        r.width *= aspect;
        m_Buttons[0].SetRect(r);

        //INFINITE PUSH BUTTON

        r.x = Screen.width * 0.67529f;
        r.y = Screen.height * 0.63151f;
        r.width = Screen.width * 0.15625f;
        r.height = Screen.height * 0.08984f;

        r.x = aspect * r.x + guiTexture.pixelInset.x;
        r.width *= aspect;
        m_Buttons[1].SetRect(r);

        //STORE AD BUTTON

        r.x = Screen.width * 0.67529f;
        r.y = Screen.height * 0.53385f;
        r.width = Screen.width * 0.15625f;
        r.height = Screen.height * 0.08984f;

        r.x = aspect * r.x + guiTexture.pixelInset.x;
        r.width *= aspect;
        m_Buttons[2].SetRect(r);

        // DIFFICULTY SWITCHER & BUTTONS
        
        r.x = Screen.width * 0.42f;
        r.y = Screen.height * 0.335f;
        r.width = Screen.width * 0.45f; 
        r.height = Screen.height * 0.09f;
        r.x = aspect * r.x + guiTexture.pixelInset.x;
        r.width *= aspect;
        m_DiffOverlay.pixelInset = r;

        // The overlay strip is split into three equal buttons side by side. At 1920 wide with
        // aspect 1 and inset 0, the strip is 864 wide, so casual, easy and normal get x 806.4,
        // 1094.4 and 1382.4, each 288 wide.
        r.width /= 3f;

        //CASUAL
        m_Buttons[3].SetRect(r);

        //EASY
        r.x += r.width;
        m_Buttons[4].SetRect(r);

        //NORMAL
        r.x+= r.width;
        m_Buttons[5].SetRect(r);

        // The saved difficulty, 0 when unset, picks the overlay texture. It must be a valid index
        // into m_DiffOverlayTexs.
        SwitchDifficultyOverlay(PlayerPrefs.GetInt("difficulty", 0));

        // PLAY MUSIC & SFX TOGGLER ---------------------------
        
        // -button
        r.x = Screen.width * 0.4218f; //smaller, upper box
        r.y = Screen.height * 0.449f;
        r.width = Screen.width * 0.44335f;
        r.height = Screen.height * 0.05859f;

        r.x = aspect * r.x + guiTexture.pixelInset.x;
        r.width *= aspect;
        m_Buttons[6].SetRect(r);

        // -toggler
        r.x = Screen.width * 0.423f;
        r.y = Screen.height * 0.454f;
        r.width = Screen.width * 0.048f;
        r.height = Screen.height * 0.048f;

        r.x = aspect * r.x + guiTexture.pixelInset.x;
        r.width *= aspect;
        // The toggle picture is child 0 of button 6. It gets its own small square inside the row,
        // set directly on its pixelInset.
        m_Buttons[6].transform.GetChild(0).guiTexture.pixelInset = r;


        //---------------------- BACK BTN

        r.x = Screen.width * 0.42529f;
        r.y = Screen.height * 0.01757f;
        r.width = Screen.width * 0.13378f;
        r.height = Screen.height * 0.09049f;

        r.x = aspect * r.x + guiTexture.pixelInset.x;
        r.width *= aspect;
        m_Buttons[7].SetRect(r);

        // Reads false when no value is saved.
        m_Invuln = PlayerPrefsX.GetBool("Invuln", false);


        base.SetupPage();
    }

    /// <summary>
    /// Shows the texture for difficulty index diff on the overlay and logs the switch.
    /// </summary>
    public void SwitchDifficultyOverlay(int diff)
    {
        m_DiffOverlay.texture = m_DiffOverlayTexs[diff];
           
        Debug.Log("switchDiff");
    }


    public void SwitchInvincibility()
    {
        m_Invuln = !m_Invuln;
        if (m_Invuln)
        {
            m_InvulName = "invincible";
        }
        else
        {
            m_InvulName = "not invincible";
        }
        
        // Saves the flipped flag and writes PlayerPrefs to disk at once.
        PlayerPrefsX.SetBool("Invuln", m_Invuln);
        PlayerPrefs.Save();
    }
}
