/*
 * Builds a scrolling credits text from a serialized list of title and name pairs. SetupPage picks
 * the font by screen size, starts the text at the screen centre, and writes a header followed by
 * every credit. Update then moves the text by m_CreditsSpeed pixels per second while its game
 * object is active. One button covers the whole aspect-scaled screen.
 */
using UnityEngine;
using System;

[Serializable]
public class Credit
{
    public string m_Name = "Name";
    public string m_Title = "Title";
}

/// <summary>
/// Credits Page.
/// </summary>
public class SCR_Menu04_Page_Credits_OLD : SCR_Menu04_Page
{
    public GUIText m_CreditsText;
    public float m_CreditsSpeed;
    public Font[] m_CreditsFonts;
    public Credit[] m_Credits;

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

        if (m_CreditsText.gameObject.active == true)
        {
            Vector2 pos = m_CreditsText.pixelOffset;
            // Scaling by deltaTime keeps the scroll rate independent of frame rate.
            pos.y += Time.deltaTime * m_CreditsSpeed;
            m_CreditsText.pixelOffset = pos;
        }
    }

    /// <summary>
    /// Setups the page.     
    /// </summary>
    public override void SetupPage()
    {
        int screenSize = SCR_Utils.GetScreenSize();

        base.SetupPage();

        float aspectModifier = SCR_Utils.GetAspectMod();
        Debug.Log(aspectModifier);

        Rect ButtonPos = new Rect(0, 0, 0, 0);

        ButtonPos.x = Screen.width * 0.00000f;
        ButtonPos.y = Screen.height * 0.00000f;
        ButtonPos.width = Screen.width * 1.00000f;
        ButtonPos.height = Screen.height * 1.00000f;
        ButtonPos.x = aspectModifier * ButtonPos.x + guiTexture.pixelInset.x;
        ButtonPos.width *= aspectModifier;
        m_Buttons[0].SetRect(ButtonPos);

        ButtonPos.x = Screen.width * 0.50000f;
        ButtonPos.y = Screen.height * 0.50000f;
        ButtonPos.width = 0.00000f;
        ButtonPos.height = 0.00000f;
        // The centre of a zero-size rect is its corner, so the text starts at half the width and
        // half the height, e.g. (512, 384) on 1024x768.
        m_CreditsText.pixelOffset = ButtonPos.center;

        m_CreditsText.font = m_CreditsFonts[screenSize];
        m_CreditsText.material = m_CreditsFonts[screenSize].material;

        m_CreditsText.text = "Deadcorps \n\n\n Created By \n VelmeTec Interactive";

        for (int i = 0; i < m_Credits.Length; i++)
        {
            // Extra blank lines are added only before a credit with a title; an untitled credit's
            // name follows the previous entry after a single line break.
            if (m_Credits[i].m_Title != string.Empty)
                m_CreditsText.text = m_CreditsText.text + "\n\n";

            m_CreditsText.text = m_CreditsText.text + m_Credits[i].m_Title + "\n" + m_Credits[i].m_Name;
        }
    }
}
