/*
 * Shows the end-of-level results panel. Awake lays out the background, two buttons, six stat
 * labels and an advert strip from the screen size and aspect, and picks one advert line at random.
 * Update slides the advert in from the right, highlights buttons under a touch or a held mouse
 * button, and activates the last highlighted one when the mouse button is released. SetLables
 * pauses the HUD, fills the labels from the player and enemy managers, writes per-level stats to
 * PlayerPrefs and shows the level's display name.
 */
using UnityEngine;

public class SCR_EndLevelSplash : MonoBehaviour
{
    public GUIText m_KillLable;
    private int m_KillCount;

    public GUIText m_CashLable;
    private int m_CashAmount;

    public GUIText m_ScoreLable;
    private int m_ScoreAmount;

    public GUIText m_TimeLable;
    private int m_TimeElapsed;

    public GUIText m_HSLable;
    private int m_HSCount;

    public GUIText m_LevelName;

    public GUIText m_WaveLable;
    private int m_WaveCount;

    private SCR_GameManager m_Manager;
    public bool m_EndOfGame;
    public Texture[] m_Textures;

    private bool m_Highlighted;

    public Font[] m_Fonts;

    protected SCR_Menu04_Button m_ClickedButton;   //Used for taps
    public SCR_Menu04_Button[] m_Buttons;

    public string[] m_AdList;
    public GUIText m_AdText;

    public GUITexture m_StoreAd;
    private int randomIndex;

    private float adEndX;

    public Font[] m_AdFonts;  

    public void Awake()
    {
        // Random.Range with int arguments excludes the upper bound, so the index is valid for any
        // non-empty m_AdList; an empty list makes the next line throw.
        randomIndex = Random.Range(0, m_AdList.Length);
        m_AdText.text = m_AdList[randomIndex] + "\nLet's hit the store now!";
        float aspectMod = SCR_Utils.GetAspectMod();
        Vector2 pos;

        //Background stuff
        Rect tmpInset = new Rect();
        tmpInset.x = Screen.width * 0.12329f;
        tmpInset.y = Screen.height * 0.12598f;
        tmpInset.width = Screen.width * 0.75341f;
        tmpInset.height = Screen.height * 0.74804f;
        // The background keeps its screen-fraction height, but its width is scaled by the aspect
        // modifier and then recentred horizontally.
        tmpInset.width *= aspectMod;
        tmpInset.x = 0 + (Screen.width - tmpInset.width) * 0.5f;
        guiTexture.pixelInset = tmpInset;

        pos.x = tmpInset.x;
        pos.y = tmpInset.y;

        //setting button positions and sizes
        //Retry
        tmpInset.x = Screen.width * 0.53963f;
        tmpInset.y = pos.y + Screen.height * 0.66601f;
        tmpInset.width = Screen.width * 0.16992f;
        tmpInset.height = Screen.height * 0.05403f;
        // Button x is scaled like the width and shifted by the background's left edge, so the
        // button keeps its place inside the recentred panel.
        tmpInset.x = aspectMod * tmpInset.x + this.guiTexture.pixelInset.x;
        tmpInset.width *= aspectMod;        
        m_Buttons[0].SetRect(tmpInset);

        //Main Menu
        tmpInset.x = Screen.width * 0.31756f * 0.75341f;
        tmpInset.y = pos.y + Screen.height * 0.0174f * 0.74804f;
        tmpInset.width = Screen.width * 0.19824f;
        tmpInset.height = Screen.height * 0.06315f;
        tmpInset.x = aspectMod * tmpInset.x + this.guiTexture.pixelInset.x;
        tmpInset.width *= aspectMod;
        m_Buttons[1].SetRect(tmpInset);
        

        //setting lable loactions and fonts
        int screenSize = SCR_Utils.GetScreenSize();        

        // All six labels share this x and only y changes, rising from headshots through kills,
        // score, time and waves to the level name.
        Vector2 lablePos = Vector2.zero;
        lablePos.x = Screen.width * 0.43357f * 0.75341f;
        lablePos.y = pos.y + Screen.height * 0.19843f * 0.74804f;
        lablePos.x = aspectMod * lablePos.x + this.guiTexture.pixelInset.x;
        m_HSLable.pixelOffset = lablePos;
        // The screen-size index selects both the font and its material, so m_Fonts and m_AdFonts
        // need an entry for every value GetScreenSize returns.
        m_HSLable.font = m_Fonts[screenSize];
        m_HSLable.material = m_Fonts[screenSize].material;

        lablePos.y = pos.y + Screen.height * 0.30113f * 0.74804f;
        m_KillLable.pixelOffset = lablePos;
        m_KillLable.font = m_Fonts[screenSize];
        m_KillLable.material = m_Fonts[screenSize].material;
        
        lablePos.y = pos.y + Screen.height * 0.40295f * 0.74804f;
        m_ScoreLable.pixelOffset = lablePos;
        m_ScoreLable.font = m_Fonts[screenSize];
        m_ScoreLable.material = m_Fonts[screenSize].material;

        lablePos.y = pos.y + Screen.height * 0.50565f * 0.74804f;
        m_TimeLable.pixelOffset = lablePos;
        m_TimeLable.font = m_Fonts[screenSize];
        m_TimeLable.material = m_Fonts[screenSize].material;

        lablePos.y = pos.y + Screen.height * 0.60835f * 0.74804f;
        m_WaveLable.pixelOffset = lablePos;
        m_WaveLable.font = m_Fonts[screenSize];
        m_WaveLable.material = m_Fonts[screenSize].material;

        lablePos.y = pos.y + Screen.height * 0.71105f * 0.74804f;
        m_LevelName.pixelOffset = lablePos;
        m_LevelName.font = m_Fonts[screenSize];
        m_LevelName.material = m_Fonts[screenSize].material;

        tmpInset.width = Screen.width * 0.35f;
        tmpInset.height = Screen.height * 0.1f;

        // The advert starts just off the right edge and slides left until its left edge reaches
        // adEndX, which leaves it at about the right side of the screen.
        tmpInset.x = Screen.width;
        tmpInset.y = Screen.height - tmpInset.height;

        adEndX = Screen.width - tmpInset.width;

        m_StoreAd.pixelInset = tmpInset;

        // The text sits 5% of the strip's width in from its left edge and 80% of its height up;
        // Update recomputes this with each step so the text follows the strip.
        m_AdText.pixelOffset = new Vector2(tmpInset.x + (tmpInset.width * 0.05f), tmpInset.y + (tmpInset.height*0.8f));
        m_AdText.font = m_AdFonts[screenSize];
        m_AdText.material = m_AdFonts[screenSize].material;
    }

    void Start()
    {
        m_Manager = SCR_GameManager.Instance();
    }

    void Update()
    {
        if(m_StoreAd.pixelInset.x > adEndX)
        {
            Rect tmp = m_StoreAd.pixelInset;
            // The strip moves 20 pixels per frame, not per second. On a 1000-pixel screen the
            // 350-pixel strip starts at 1000 and stops after 18 frames at 640, past adEndX of 650
            // by the rest of the last step.
            tmp.x -= 20.0f;
            m_StoreAd.pixelInset = tmp;

            m_AdText.pixelOffset = new Vector2(tmp.x + (tmp.width * 0.05f), tmp.y + (tmp.height * 0.8f));
        }

        if(Input.touchCount == 1)
        {
            m_Highlighted = true;
            Touch touch = Input.GetTouch(0);
            Vector3 pos = touch.position;
            m_Highlighted = false;
            for (int i = 0; i < m_Buttons.Length; ++i)
            {
                // Inactive buttons are ignored, and when rectangles overlap m_ClickedButton ends
                // as the last matching button in array order.
                if (m_Buttons[i].m_ButtonRect.Contains(pos) && m_Buttons[i].gameObject.active)
                {
                    m_ClickedButton = m_Buttons[i];
                    m_Buttons[i].Highlight(true);
                    m_Highlighted = true;
                }

                else
                {
                    m_Buttons[i].Highlight(false);
                }
            }
        }
        
        // While the mouse button is held, buttons only highlight; the click fires on the first
        // frame after release, in the branch below.
        if(Input.GetMouseButton(0))
        {   
            m_Highlighted = false;
            Vector2 pos = Input.mousePosition;            
            for (int i = 0; i < m_Buttons.Length; ++i)
            {
                if (m_Buttons[i].m_ButtonRect.Contains(pos) && m_Buttons[i].gameObject.active)
                {
                    m_ClickedButton = m_Buttons[i];
                    m_Buttons[i].Highlight(true);
                    m_Highlighted = true;
                }

                else
                {
                    m_Buttons[i].Highlight(false);
                }
            }            
        }
        else if(m_Highlighted)
        {
            m_Highlighted = false;
            // m_Highlighted only stays true after a matching button was stored, so m_ClickedButton
            // is set whenever this runs.
            m_ClickedButton.Activate();
        }
    }    

    public void SetLables()
    {   
        SCR_GameManager.Instance().GetPlayer().GetHud().Pause(true);
        this.guiTexture.texture = m_Textures[0];

        m_KillCount = SCR_GameManager.Instance().GetPlayer().GetKillCount();
        m_KillLable.text = m_KillCount.ToString();

        m_ScoreAmount = SCR_GameManager.Instance().GetPlayer().GetScore();
        m_ScoreLable.text = m_ScoreAmount.ToString();

        m_HSCount = SCR_GameManager.Instance().GetPlayer().m_HeadshotCount;
        m_HSLable.text = m_HSCount.ToString();

        float timeElapsed = Time.timeSinceLevelLoad;
        m_TimeElapsed = (int)timeElapsed;
        // Minutes are kept fractional so the seconds come from the remainder: 125.4 s gives mins
        // 2.09 and secs 5, shown as 02:05.
        float mins = timeElapsed / 60;
        int secs = (int)((mins - (int)mins) * 60);
        m_TimeLable.text = ((int)mins).ToString("00")+":"+secs.ToString("00");

        // Without a spawn controller the wave label is left as it is and m_WaveCount keeps its
        // last value, 0 on a first call, which is what gets saved below.
        if (SCR_EnemyManager.Instance().m_SpawnController)
        {
            m_WaveCount = SCR_EnemyManager.Instance().m_SpawnController.m_WaveNumber;
            m_WaveLable.text = SCR_EnemyManager.Instance().m_SpawnController.m_WaveCounter.text;
        }

        // Keys take the scene name from its seventh character on, so Level007 yields
        // "Level07suffWaves"; a scene name shorter than six characters makes Substring throw.
        PlayerPrefs.SetInt("Level" + Application.loadedLevelName.Substring(6) + SCR_Constants.c_StatSuffixWaves, m_WaveCount);
        PlayerPrefs.SetInt("Level" + Application.loadedLevelName.Substring(6) + SCR_Constants.c_HeadshotCount, m_HSCount);
        PlayerPrefs.SetInt("Level" + Application.loadedLevelName.Substring(6) + SCR_Constants.c_StatSuffixKills, m_KillCount);
        PlayerPrefs.SetInt("Level" + Application.loadedLevelName.Substring(6) + SCR_Constants.c_StatSuffixScore, m_ScoreAmount);
        PlayerPrefs.SetInt(SCR_Constants.c_TotalScore, SCR_GameManager.Instance().GetPlayer().GetTotalScore());

        m_Buttons[0].guiTexture.enabled = false;
        m_Buttons[1].guiTexture.enabled = false;

        // Save writes the values set above to disk now, instead of waiting for the application to
        // quit.
        PlayerPrefs.Save();

        // Scenes outside Level001 to Level012 leave the level name label unchanged.
        switch (Application.loadedLevelName)
        {
            case "Level001":
                m_LevelName.text = "Research Lab";
                break;

            case "Level002":
                m_LevelName.text = "Depot";
                break;

            case "Level003":
                m_LevelName.text = "P.O.L. Storage";
                break;

            case "Level004":
                m_LevelName.text = "Cellar";
                break;

            case "Level005":
                m_LevelName.text = "Corrections";
                break;

            case "Level006":
                m_LevelName.text = "Commissary";
                break;

            case "Level007":
                m_LevelName.text = "Testing Clinic";
                break;

            case "Level008":
                m_LevelName.text = "Repository";
                break;

            case "Level009":
                m_LevelName.text = "Hideout";
                break;

            case "Level010":
                m_LevelName.text = "Understructure";
                break;

            case "Level011":
                m_LevelName.text = "Shipping Bay";
                break;

            case "Level012":
                m_LevelName.text = "Boss fight";
                break;
        }      
    }    
}
