/*
 * Shows lifetime player statistics stored in PlayerPrefs on a menu page. SetupPage places the
 * first button and five text displays relative to the screen and picks a font by screen size, and
 * Update rewrites the displays' text from the stored values every frame.
 */
using UnityEngine;

public class SCR_Menu04_Page_Stats : SCR_Menu04_Page
{
    /// <summary>
    /// Needs at least five entries: indices 0 to 4 get the five stored values in Update and the
    /// five row positions in SetupPage.
    /// </summary>
    public GUIText[] m_StatDisplays;
    /// <summary>
    /// Indexed by SCR_Utils.GetScreenSize, so it needs an entry for every value that call can
    /// return.
    /// </summary>
    public Font[] m_Fonts;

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
        m_StatDisplays[0].text = PlayerPrefs.GetInt("HScount", 0).ToString();
        m_StatDisplays[1].text = PlayerPrefs.GetInt("killcount", 0).ToString();
        m_StatDisplays[2].text = PlayerPrefs.GetInt("TotalWaves", 0).ToString(); ;
        float acc = PlayerPrefs.GetFloat("TotalAccuracy", 0);

        // A float differs from itself only when it is NaN, so a NaN stored accuracy is shown as
        // zero.
        if (acc != acc)
        {
            Debug.Log("WTF REALLY?!?!");
            acc = 0;
        }

        // The percent format multiplies by 100, so a stored 0.8532 shows as "85.32%".
        m_StatDisplays[3].text = acc.ToString("00.00%");

        float gametimesecs = PlayerPrefs.GetFloat("TotalGameTime", 0);
        // For example, 7384 seconds gives 2 hours, 123 % 60 = 3 minutes and 4 seconds, shown
        // unpadded as "2:3:4".
        int gametimehours = (int)(gametimesecs / 3600);
        int gametimemins = (int)(gametimesecs / 60) % 60;
        int gametimesecsad = (int)gametimesecs % 60;
        m_StatDisplays[4].text = gametimehours.ToString() + ":" + gametimemins.ToString() + ":" + gametimesecsad.ToString();

        
    }

    public override void SetupPage()
    {
        base.SetupPage();

        float ar = SCR_Utils.GetAspectMod();
        int screenSize = SCR_Utils.GetScreenSize();

        Rect rect = new Rect(0, 0, 0, 0);
        rect.x = Screen.width * 0.72607f;
        rect.y = Screen.height * 0.89062f;
        rect.width = Screen.width * 0.2290f;
        rect.height = Screen.height * 0.07161f;

        rect.x = ar * rect.x + guiTexture.pixelInset.x;
        rect.width *= ar;
        m_Buttons[0].SetRect(rect);
        
        // With zero width and height, rect.center equals (x, y), so each pixel offset is exactly
        // the computed point.
        rect.width = 0.0f;
        rect.height = 0.0f;

        rect.x = Screen.width * 0.55f;

        rect.y = Screen.height * 0.67f;
        // X is scaled by the aspect modifier once and shared by all five rows; only y changes
        // between them.
        rect.x = ar * rect.x + guiTexture.pixelInset.x;
        m_StatDisplays[0].pixelOffset = rect.center;

        rect.y = Screen.height * 0.55f;
        m_StatDisplays[1].pixelOffset = rect.center;

        rect.y = Screen.height * 0.45f;
        m_StatDisplays[2].pixelOffset = rect.center;

        rect.y = Screen.height * 0.35f;
        m_StatDisplays[3].pixelOffset = rect.center;

        rect.y = Screen.height * 0.24f;
        m_StatDisplays[4].pixelOffset = rect.center;

        for (int x = 0; x < m_StatDisplays.Length; ++x)
        {
            m_StatDisplays[x].font = m_Fonts[screenSize];
            m_StatDisplays[x].material = m_Fonts[screenSize].material;
        }
    }

    

}
