/*
 * Fills the pause-menu stats page. It places the back button and six text labels and picks their
 * font by screen size class. It reads the current values from the enemy manager, the player and
 * the level timer. All labels share one x position and a zero-size rectangle, so only y changes
 * from label to label. The level name comes from the loaded scene index.
 */
using UnityEngine;

public class SCR_Menu04_Page_PauseStats : SCR_Menu04_Page
{
	public GUIText m_LevelName;
	public GUIText m_WaveNumber;
	public GUIText m_TimePlayed;
	public GUIText m_Score;
	public GUIText m_Kills;
	public GUIText m_Headshots;
	public Font[] m_Fonts;

	// Use this for initialization
	public override void Awake()
	{
		base.Awake();
	}
	public override void Start()
	{
		base.Start();
	}
	
	// Update is called once per frame
	public override void Update () 
	{
		base.Update();
	}
	public override void SetupPage()
	{
		base.SetupPage();
		
		float tmpA = SCR_Utils.GetAspectMod();
		// tmpSize indexes m_Fonts, so m_Fonts needs an entry for every size class that
		// GetScreenSize can return.
		int tmpSize = SCR_Utils.GetScreenSize();
		
		Rect tmpR = new Rect(0,0,0,0);
		tmpR.x = Screen.width*0.72607f;
		tmpR.y = Screen.height*0.89062f;
		tmpR.width = Screen.width*0.229f;
		tmpR.height = Screen.height*0.07161f;
		tmpR.x = tmpA*tmpR.x + guiTexture.pixelInset.x;
		tmpR.width *= tmpA;
		m_Buttons[0].SetRect(tmpR);
		
		// With width and height at zero, Rect.center equals (x, y), so each label's pixel offset
		// is exactly the computed point.
		tmpR.width = 0;
		tmpR.height = 0;
		
		tmpR.x = Screen.width*0.4f;
		tmpR.y = Screen.height*0.67968f;
		tmpR.x = tmpA*tmpR.x + guiTexture.pixelInset.x;
		tmpR.width *= tmpA;
		m_LevelName.pixelOffset = tmpR.center;
		m_LevelName.font = m_Fonts[tmpSize];
		m_LevelName.material = m_Fonts[tmpSize].material;
		
		// Without a spawn controller the wave label shows 0 instead of reading a wave number.
		if(SCR_EnemyManager.Instance().m_SpawnController != null)
			m_WaveNumber.text = SCR_EnemyManager.Instance().m_SpawnController.m_WaveNumber.ToString();
		else
			m_WaveNumber.text = "0";
			
		tmpR.y = Screen.height*0.58789f;
		m_WaveNumber.pixelOffset = tmpR.center;
		m_WaveNumber.font = m_Fonts[tmpSize];
		m_WaveNumber.material = m_Fonts[tmpSize].material;
		
		
		tmpR.y = Screen.height*0.49739f;
		m_TimePlayed.pixelOffset = tmpR.center;
		m_TimePlayed.font = m_Fonts[tmpSize];
		m_TimePlayed.material = m_Fonts[tmpSize].material;
		
		float tmpTime = Time.timeSinceLevelLoad;
		float tmpMinutes = tmpTime/60;
		// Seconds are the fractional part of the minutes times 60, truncated. For example, 135.7 s
		// gives 2.2617 minutes, so the label reads 02:15.
		int tmpSeconds = (int)((tmpMinutes - (int)tmpMinutes) * 60);
		
		m_TimePlayed.text = ((int)tmpMinutes).ToString("00") + ":" + tmpSeconds.ToString("00");
		
		tmpR.y = Screen.height*0.40625f;
		m_Score.pixelOffset = tmpR.center;
		m_Score.text = SCR_GameManager.Instance().GetPlayer().GetScore().ToString();
		m_Score.font = m_Fonts[tmpSize];
		m_Score.material = m_Fonts[tmpSize].material;
		
		tmpR.y = Screen.height*0.3157f;
		m_Kills.pixelOffset = tmpR.center;
		m_Kills.text = SCR_GameManager.Instance().GetPlayer().GetKillCount().ToString();
		m_Kills.font = m_Fonts[tmpSize];
		m_Kills.material = m_Fonts[tmpSize].material;
		
		tmpR.y = Screen.height*0.2246f;
		m_Headshots.pixelOffset = tmpR.center;
		m_Headshots.text = SCR_GameManager.Instance().GetPlayer().m_HeadshotCount.ToString();
		m_Headshots.font = m_Fonts[tmpSize];
		m_Headshots.material = m_Fonts[tmpSize].material;
		
		// Scene indices 2 to 13 map to display names; any other index leaves the label's text as
		// it was.
		switch(Application.loadedLevel)
		{
		case 2:
			m_LevelName.text = "Research Lab";
			break;
		case 3:
			m_LevelName.text = "Depot";
			break;
		case 4:
			m_LevelName.text = "P.O.L. Storage";
			break;
		case 5:
			m_LevelName.text = "Cellar";
			break;
		case 6:
			m_LevelName.text = "Corrections";
			break;
		case 7:
			m_LevelName.text = "Commissary";
			break;
		case 8:
			m_LevelName.text = "Testing Clinic";
			break;
		case 9:
			m_LevelName.text = "Repository";
			break;
		case 10:
			m_LevelName.text = "Hideout";
			break;
		case 11:
			m_LevelName.text = "Understructure";
			break;
		case 12:
			m_LevelName.text = "Shipping Bay";
			break;
		case 13:
			m_LevelName.text = "Boss fight";
			break;
		}
	}
}
