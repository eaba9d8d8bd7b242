/*
 * Lays out the main menu. SetupPage runs the base setup, then places buttons 0 to 9 from fractions
 * of the screen size, and the other overrides only pass through to the base page.
 */
using UnityEngine;

/* --------------------- SCRIPT'S PURPOSE --------------------- *
 * 
 * inherits from SCR_Menu04_page, manages events specifically 
 *  for main page
 * 
 * ------------------ END SCRIPT'S PURPOSE -------------------- */

public class SCR_Menu04_Page_Main : SCR_Menu04_Page
{
    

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

        // Logs the aspect factor to the console.
        Debug.Log(aspect);



        // For each button, x and width are scaled by aspect and x is shifted by the background's
        // pixelInset.x, while y and height stay raw screen fractions. Example at 1920x1080 with
        // aspect 1 and inset 0: the play button gets x 395.62, y 658.12, width 892.49 and height
        // 124.45.
        Rect r = new Rect(0,0,0,0);

        //PLAY BUTTON

        r.x = Screen.width * 0.20605f;
        r.y = Screen.height * 0.60937f;
        r.width = Screen.width * 0.46484f;
        r.height = Screen.height * 0.11523f;
        r.x = aspect * r.x + guiTexture.pixelInset.x;
        r.width *= aspect;
        m_Buttons[0].SetRect(r);

        //DOWNLOAD BUTTON

        r.x = Screen.width * 0.20458f;
        r.y = Screen.height * 0.50130f;
        r.width = Screen.width * 0.23486f;
        r.height = Screen.height * 0.11588f;
        r.x = aspect * r.x + guiTexture.pixelInset.x;
        r.width *= aspect;
        m_Buttons[1].SetRect(r);

        //DIFFICULTY BUTTON

        r.x = Screen.width * 0.22753f;
        r.y = Screen.height * 0.39388f;
        r.width = Screen.width * 0.29736f;
        r.height = Screen.height * 0.10156f;
        r.x = aspect * r.x + guiTexture.pixelInset.x;
        r.width *= aspect;
        m_Buttons[2].SetRect(r);

        //OPTIONS BUTTON

        r.x = Screen.width * 0.10791f;
        r.y = Screen.height * 0.10091f;
        r.width = Screen.width * 0.21826f;
        r.height = Screen.height * 0.09309f;
        r.x = aspect * r.x + guiTexture.pixelInset.x;
        r.width *= aspect;
        m_Buttons[3].SetRect(r);

        //CREDITS BUTTON

        r.x = Screen.width * 0.37646f;
        r.y = Screen.height * 0.10611f;
        r.width = Screen.width * 0.26562f;
        r.height = Screen.height * 0.08333f;
        r.x = aspect * r.x + guiTexture.pixelInset.x;
        r.width *= aspect;
        m_Buttons[4].SetRect(r);

        //LEVELS BUTTON
        
        r.x = Screen.width * 0.22265f;
        r.y = Screen.height * 0.28515f;
        r.width = Screen.width * 0.31250f;
        r.height = Screen.height * 0.11132f;
        r.x = aspect * r.x + guiTexture.pixelInset.x;
        r.width *= aspect;
        m_Buttons[5].SetRect(r);
        //STORE BUTTON

        r.x = Screen.width * 0.68652f;
        r.y = Screen.height * 0.10156f;
        r.width = Screen.width * 0.21289f;
        r.height = Screen.height * 0.09179f;
        r.x = aspect * r.x + guiTexture.pixelInset.x;
        r.width *= aspect;
        m_Buttons[6].SetRect(r);

        //EXIT BUTTON

        r.x = Screen.width * 0.71582f;
        r.y = Screen.height * 0.68798f;
        r.width = Screen.width * 0.14648f;
        r.height = Screen.height * 0.05110f;
        r.x = aspect * r.x + guiTexture.pixelInset.x;
        r.width *= aspect;
        m_Buttons[7].SetRect(r);

        //PLAY CUTSCENE BUTTON       

        r.x = Screen.width * 0.87597f;
        r.y = Screen.height * 0.58203f;
        r.width = Screen.width * 0.09228f;
        r.height = Screen.height * 0.05208f;
        r.x = aspect * r.x + guiTexture.pixelInset.x;
        r.width *= aspect;
        m_Buttons[8].SetRect(r);
			
        //GAME CENTER

        r.x = Screen.width * 0.89794f;
        r.y = Screen.height * 0.72200f;
        r.width = Screen.width * 0.08251f;
        r.height = Screen.height * 0.06380f;
        r.x = aspect * r.x + guiTexture.pixelInset.x;
        r.width *= aspect;
        m_Buttons[9].SetRect(r);
    }
}
