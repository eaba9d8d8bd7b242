/*
 * Lays out the challenges page and fills it from the challenge manager singleton. SetupPage is the
 * only method that does its own work. It places buttons, arrow textures, labels and progress bars
 * at fractions of the screen size, stretching x and width by the aspect modifier and shifting x by
 * the page texture's pixelInset x. Then it calls CheckDate on the manager and writes one sentence
 * and one bar width for each daily and weekly challenge. Bar rects must be set before the
 * challenge loops, because the loops scale the width they read back from each bar, and fonts are
 * picked last by screen size index.
 */
using UnityEngine;

/// <summary>
///  Challenges Page.
/// </summary>
public class SCR_Menu04_Page_Challenges : SCR_Menu04_Page
{
	/// <summary>
	/// Label rows in the right-hand column, filled in step with the manager's daily list; the loop
	/// indexes this array by that list's count, so the list must not hold more entries than this
	/// array.
	/// </summary>
	public GUIText[] m_Daily;
	public GUIText[] m_Weekly;
	public GUITexture[] m_DailyProgressBar;
	public GUITexture[] m_WeeklyProgressBar;
	/// <summary>
	/// Foreground bars that get the same rect as m_DailyProgressBar; only these are then narrowed
	/// to show how far each challenge has got.
	/// </summary>
	public GUITexture[] m_DailyProgressBar_Bar;
	public GUITexture[] m_WeeklyProgressBar_Bar;
	/// <summary>
	/// Indexed by SCR_Utils.GetScreenSize(), so it needs an entry for every value that method can
	/// return.
	/// </summary>
	public Font[] m_Fonts;
	public GUITexture m_Right;
    public GUITexture m_Left;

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

    /// <summary>
    /// Setups the page.
    /// </summary>
    public override void SetupPage()
	{
		// Used only to pick the label font at the end of the method.
		int screenSize = SCR_Utils.GetScreenSize();
		float aspectModifier = SCR_Utils.GetAspectMod();

        Debug.Log("CHALLENGE PAGE");

		base.SetupPage();
		
		// One Rect is reused for every element, and each block overwrites only the fields it sets,
		// so any field a block leaves alone carries over from the block before.
		Rect ButtonPos = new Rect(0,0,0,0);
		
		ButtonPos.x = Screen.width * 0.72607f;
		ButtonPos.y = Screen.height * 0.89062f; 
		ButtonPos.width = Screen.width * 0.229f;
		ButtonPos.height = Screen.height * 0.07161f;
		// Horizontal values are stretched by the aspect modifier and shifted by the page's own
		// pixelInset x so they follow the page texture, while y and height stay plain screen
		// fractions. On a 1024x768 screen with modifier 1 and inset 0, this button lands at x
		// 743.5 and y 684, and is 234.5 wide and 55 high.
		ButtonPos.x = aspectModifier * ButtonPos.x + guiTexture.pixelInset.x;
		ButtonPos.width *= aspectModifier;
		m_Buttons[0].SetRect(ButtonPos);

        // The arrow textures are optional; when one is not assigned, its button (index 1 or 2)
        // gets no rect here.
        if (m_Right)
        {
            ButtonPos.x = Screen.width * 0.94335f;
            ButtonPos.y = Screen.height * 0.02343f;
            ButtonPos.width = Screen.width * 0.02783f;
            ButtonPos.height = Screen.height * 0.06315f;
            ButtonPos.x = aspectModifier * ButtonPos.x + guiTexture.pixelInset.x;
            ButtonPos.width *= aspectModifier;
            m_Right.pixelInset = ButtonPos;
            m_Buttons[1].SetRect(ButtonPos);
        }

        if (m_Left)
        {
            ButtonPos.x = Screen.width * 0.02685f;
            ButtonPos.y = Screen.height * 0.02343f;
            ButtonPos.width = Screen.width * 0.02783f;
            ButtonPos.height = Screen.height * 0.06315f;
            ButtonPos.x = aspectModifier * ButtonPos.x + guiTexture.pixelInset.x;
            ButtonPos.width *= aspectModifier;
            m_Left.pixelInset = ButtonPos;
            m_Buttons[2].SetRect(ButtonPos);
        }

        // POSITIONS OF TEXT
        // A Second Note: These are the pixelOffset as I don't know how
        // To set pixelInset for text in unity... so they are being anchored from the guitexture pos....
        Vector2 pos = Vector2.zero;
        // Daily labels share one x at 96.386% of the width, and the four rows differ only in y,
        // from 64.062% down to 26.367% of the height.
        pos.x = Screen.width*0.96386f;
        pos.x = aspectModifier * pos.x + guiTexture.pixelInset.x;
        pos.y = Screen.height*0.64062f;
        m_Daily[0].pixelOffset = pos;
        pos.y = Screen.height * 0.52148f;
        m_Daily[1].pixelOffset = pos;
        pos.y = Screen.height * 0.39127f;
        m_Daily[2].pixelOffset = pos;
        pos.y= Screen.height * 0.26367f;
        m_Daily[3].pixelOffset = pos;

        // POSITIONS OF WEEKLY PROGRESS BAR
        ButtonPos.x = Screen.width * 0.03271f;
        // Weekly bars sit in the left column and are 42.675% of the width wide; each bar's y is a
        // little below its label row's y (59.179% against 64.062%), and the back and foreground
        // bars share each rect.
        ButtonPos.y=  Screen.height * 0.59179f;
        ButtonPos.width = Screen.width * 0.42675f;
        ButtonPos.height = Screen.height * 0.02604f;
        ButtonPos.x = aspectModifier * ButtonPos.x + guiTexture.pixelInset.x;
        ButtonPos.width *= aspectModifier;
        m_WeeklyProgressBar[0].pixelInset          = ButtonPos;
        m_WeeklyProgressBar_Bar[0].pixelInset = ButtonPos;
        ButtonPos.y = Screen.height * 0.47265f;
        m_WeeklyProgressBar[1].pixelInset = ButtonPos;
        m_WeeklyProgressBar_Bar[1].pixelInset = ButtonPos;
        ButtonPos.y = Screen.height * 0.34244f;
        m_WeeklyProgressBar[2].pixelInset = ButtonPos;
        m_WeeklyProgressBar_Bar[2].pixelInset = ButtonPos;
        ButtonPos.y = Screen.height * 0.21484f;
        m_WeeklyProgressBar[3].pixelInset = ButtonPos;
        m_WeeklyProgressBar_Bar[3].pixelInset = ButtonPos;

        // POSITIONS OF DAILY PROGRESS BAR
        ButtonPos.x = Screen.width * 0.97167f;
        ButtonPos.y = Screen.height * 0.59179f;
        // Only x and y are reset here, so daily bars keep the weekly bar's width and height,
        // aspect scaling included. Subtracting the width right-aligns each bar at 97.167% of the
        // screen width: on a 1024-wide screen with modifier 1 and inset 0, 995.0 - 437.0 puts the
        // left edge at 558.
        ButtonPos.x = aspectModifier * ButtonPos.x + guiTexture.pixelInset.x - ButtonPos.width;
        m_DailyProgressBar[0].pixelInset = ButtonPos;
        m_DailyProgressBar_Bar[0].pixelInset = ButtonPos;
        ButtonPos.y = Screen.height * 0.47265f;
        m_DailyProgressBar[1].pixelInset = ButtonPos;
        m_DailyProgressBar_Bar[1].pixelInset = ButtonPos;
        ButtonPos.y = Screen.height * 0.34244f;
        m_DailyProgressBar[2].pixelInset = ButtonPos;
        m_DailyProgressBar_Bar[2].pixelInset = ButtonPos;
        ButtonPos.y = Screen.height * 0.21484f;
        m_DailyProgressBar[3].pixelInset = ButtonPos;
        m_DailyProgressBar_Bar[3].pixelInset = ButtonPos;
        // DAILY CHALLENGES ON SCREEN
        SCR_ChallengeManager _manager = SCR_ChallengeManager.Instance();
        // CheckDate is called before either list is read, so the lists used below are in whatever
        // state it leaves them.
        _manager.CheckDate();

        // With an empty list the labels keep their previous text and the bars keep the full width
        // set above.
        if (_manager.m_DailyChallenges.Count > 0)
        {
            // show and print out the number it is
            for (int i = 0; i < _manager.m_DailyChallenges.Count; i++)
            {
                // The enum name is only a fallback; it stays only when none of the branches below
                // matches the challenge type.
                m_Daily[i].text = _manager.m_DailyChallenges[i].m_ChallengeType.ToString();
                int[] challengeInfo = new int[4];
                // The meaning of each slot depends on the type. For kill-type challenges, index 0
                // is cast to the enemy type, index 1 is the target count and index 2 is measured
                // against it. For the other types, index 0 is the target and index 2 is measured
                // against it.
                challengeInfo = _manager.m_DailyChallenges[i].GetInfo();
                if (_manager.m_DailyChallenges[i].m_ChallengeType == eChallengeType.eCT_Kill_Type)
                {
                    m_Daily[i].text = "Kill " + challengeInfo[1];
                    // An enemy type with no case leaves the text as the bare count, e.g. "Kill
                    // 20".
                    switch ((eEnemyType)challengeInfo[0])
                    {
                        case eEnemyType.eET_Base:
                            m_Daily[i].text = m_Daily[i].text + " Base Zombies";
                            break;
                        case eEnemyType.eET_Hector:
                            m_Daily[i].text = m_Daily[i].text + " Hector Zombies";
                            break;
                        case eEnemyType.eET_Jill:
                            m_Daily[i].text = m_Daily[i].text + " Jill Zombies";
                            break;
                        case eEnemyType.eET_Mortimer:
                            m_Daily[i].text = m_Daily[i].text + " Mortimer Zombies";
                            break;
                        case eEnemyType.eET_Police:
                            m_Daily[i].text = m_Daily[i].text + " Police Zombies";
                            break;
                        case eEnemyType.eET_Witch:
                            m_Daily[i].text = m_Daily[i].text + " Witch Zombies";
                            break;
                        case eEnemyType.eET_Boss:
                            m_Daily[i].text = m_Daily[i].text + " Boss Zombies";
                            break;
                    }

                    Rect bar = m_DailyProgressBar_Bar[i].pixelInset;
                    // The width read back is the full width set earlier in this call, so it is
                    // scaled once per SetupPage: a 437-wide bar at 5 of 20 becomes 109.25 wide.
                    bar.width = bar.width * ((float)challengeInfo[2] / (float)challengeInfo[1]);
                    m_DailyProgressBar_Bar[i].pixelInset = bar;
                }
                else
                {
                    // These are separate ifs; a type matches at most one, and a type not listed
                    // keeps its enum-name text.
                    if (_manager.m_DailyChallenges[i].m_ChallengeType == eChallengeType.eCT_Wave)
                        m_Daily[i].text = "Survive " + challengeInfo[0] + " waves";
                    if (_manager.m_DailyChallenges[i].m_ChallengeType == eChallengeType.eCT_Kills)
                        m_Daily[i].text = "Kill " + challengeInfo[0] + " Zombies";
                    if (_manager.m_DailyChallenges[i].m_ChallengeType == eChallengeType.eCT_Goals)
                        m_Daily[i].text = "Accomplish " + challengeInfo[0] + " goals";
                    if (_manager.m_DailyChallenges[i].m_ChallengeType == eChallengeType.eCT_Headshots)
                        m_Daily[i].text = "Kill with " + challengeInfo[0] + " Headshots";
                    if (_manager.m_DailyChallenges[i].m_ChallengeType == eChallengeType.eCT_Score)
                        m_Daily[i].text = "Collect " + challengeInfo[0] + " points";

                    Rect bar = m_DailyProgressBar_Bar[i].pixelInset;
                    // Same scaling, but the target comes from index 0: 3 of 10 on a 437-wide bar
                    // gives 131.1.
                    bar.width = bar.width * ((float)challengeInfo[2] / (float)challengeInfo[0]);
                    m_DailyProgressBar_Bar[i].pixelInset = bar;
                }

                // check if complete
                Debug.Log(_manager.m_DailyChallenges[i].m_ChallengeCompleted);
                // Completion is only logged; nothing on the page changes for a completed
                // challenge.
                if (_manager.m_DailyChallenges[i].m_ChallengeCompleted == true)
                    Debug.Log("COMPLETE!");
                else
                    Debug.Log("Daily NOT COMPLETE " + m_Daily[i].text);
            }
        }

        // Weekly labels mirror the daily ones in a left column at 3.613% of the width, on the same
        // four y values.
        Vector2 p = Vector2.zero;
        p.x = Screen.width*0.03613f;
        p.x = aspectModifier * p.x + guiTexture.pixelInset.x;
        p.y = Screen.height*0.64062f;
        m_Weekly[0].pixelOffset = p;
        p.y = Screen.height * 0.52148f;
        m_Weekly[1].pixelOffset = p;
        p.y = Screen.height * 0.39127f;
        m_Weekly[2].pixelOffset = p;
        p.y =  Screen.height * 0.26367f;
        m_Weekly[3].pixelOffset = p;

        // WEEKLY CHALLENGES ON SCREEN
        if (_manager.m_WeeklyChallenges.Count > 0)
        {
            // show and print out the number it is
            for (int i = 0; i < _manager.m_WeeklyChallenges.Count; i++)
            {
                // Same text and bar logic as the daily loop, applied to the weekly list, the
                // weekly labels and the left-column bars.
                m_Weekly[i].text = _manager.m_WeeklyChallenges[i].m_ChallengeType.ToString();
                int[] challengeInfo = new int[4];
                challengeInfo = _manager.m_WeeklyChallenges[i].GetInfo();
                if (_manager.m_WeeklyChallenges[i].m_ChallengeType == eChallengeType.eCT_Kill_Type)
                {
                    m_Weekly[i].text = "Kill " + challengeInfo[1];
                    switch ((eEnemyType)challengeInfo[0])
                    {
                        case eEnemyType.eET_Base:
                            m_Weekly[i].text = m_Weekly[i].text + " Base Zombies";
                            break;
                        case eEnemyType.eET_Hector:
                            m_Weekly[i].text = m_Weekly[i].text + " Hector Zombies";
                            break;
                        case eEnemyType.eET_Jill:
                            m_Weekly[i].text = m_Weekly[i].text + " Jill Zombies";
                            break;
                        case eEnemyType.eET_Mortimer:
                            m_Weekly[i].text = m_Weekly[i].text + " Mortimer Zombies";
                            break;
                        case eEnemyType.eET_Police:
                            m_Weekly[i].text = m_Weekly[i].text + " Police Zombies";
                            break;
                        case eEnemyType.eET_Witch:
                            m_Weekly[i].text = m_Weekly[i].text + " Witch Zombies";
                            break;
                        case eEnemyType.eET_Boss:
                            m_Weekly[i].text = m_Weekly[i].text + " Boss Zombies";
                            break;
                    }

                    Rect bar = m_WeeklyProgressBar_Bar[i].pixelInset;
                    bar.width = bar.width * ((float)challengeInfo[2] / (float)challengeInfo[1]);
                    m_WeeklyProgressBar_Bar[i].pixelInset = bar;
                }
                else
                {
                    if (_manager.m_WeeklyChallenges[i].m_ChallengeType == eChallengeType.eCT_Wave)
                        m_Weekly[i].text = "Survive " + challengeInfo[0] + " waves";
                    if (_manager.m_WeeklyChallenges[i].m_ChallengeType == eChallengeType.eCT_Kills)
                        m_Weekly[i].text = "Kill " + challengeInfo[0] + " Zombies";
                    if (_manager.m_WeeklyChallenges[i].m_ChallengeType == eChallengeType.eCT_Goals)
                        m_Weekly[i].text = "Accomplish " + challengeInfo[0] + " goals";
                    if (_manager.m_WeeklyChallenges[i].m_ChallengeType == eChallengeType.eCT_Headshots)
                        m_Weekly[i].text = "Kill with " + challengeInfo[0] + " Headshots";
                    if (_manager.m_WeeklyChallenges[i].m_ChallengeType == eChallengeType.eCT_Score)
                        m_Weekly[i].text = "Collect " + challengeInfo[0] + " points";

                    Rect bar = m_WeeklyProgressBar_Bar[i].pixelInset;
                    bar.width = bar.width * ((float)challengeInfo[2] / (float)challengeInfo[0]);
                    m_WeeklyProgressBar_Bar[i].pixelInset = bar;
                }
                // check if complete
                Debug.Log(_manager.m_WeeklyChallenges[i].m_ChallengeCompleted);
                if (_manager.m_WeeklyChallenges[i].m_ChallengeCompleted == true)
                    Debug.Log("COMPLETE!");
                else
                    Debug.Log("Weekly NOT COMPLETE " + m_Weekly[i].text);
            }
        }
		Debug.Log ("SettingFonts");
        // The loop is bounded by m_Weekly.Length but also indexes m_Daily, so m_Daily needs at
        // least as many entries. The material is taken from the same font so the label renders
        // with that font's texture.
        for (int i = 0; i < m_Weekly.Length; i++)
		{
			m_Daily[i].font = m_Fonts[screenSize];
			m_Daily[i].material = m_Fonts[screenSize].material;
			
			m_Weekly[i].font = m_Fonts[screenSize];
			m_Weekly[i].material = m_Fonts[screenSize].material;
		}
    }
}
