/*
 * Achievement page that lays out its navigation buttons and a 6x4 grid of achievement icons. Each
 * icon shows its texture if its saved status is unlocked and a locked texture otherwise. Page 2
 * reads statuses 24 to 47, and other pages read 0 to 23.
 */
using UnityEngine;

public class SCR_Menu04_Page_Achievements : SCR_Menu04_Page {
	
	public GUITexture[] m_AchievementHolders;
	
	public Texture[] m_AchievementTextures;
	public Texture m_LockedTex;
	
	bool[] m_AchievementStatuses;
	
	public int m_PageNumber;
	
	public override void Awake () 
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
		
		float aspectMod = SCR_Utils.GetAspectMod();
		
		// Reads 48 saved flags, with false as the default.
		m_AchievementStatuses = PlayerPrefsX.GetBoolArray("achievementstatuses", false, 48);
		
		Rect tempRect = new Rect(0.0f, 0.0f, 0.0f, 0.0f);
		tempRect.x = Screen.width * 0.72607f;
		tempRect.y = Screen.height * 0.89062f;
		tempRect.width = Screen.width * 0.229f;
		tempRect.height = Screen.height * 0.07161f;
		// x is scaled by aspectMod and shifted by the background's x, so buttons stay aligned with
		// the centred background. y and height use the full screen.
		tempRect.x = aspectMod * tempRect.x + guiTexture.pixelInset.x;
		tempRect.width *= aspectMod;
		
		m_Buttons[0].SetRect(tempRect);
		
		tempRect.x = Screen.width * 0.94335f;
		tempRect.y = Screen.height * 0.02343f;
		tempRect.width = Screen.width * 0.02783f;
		tempRect.height = Screen.height * 0.06315f;
		tempRect.x = aspectMod * tempRect.x + guiTexture.pixelInset.x;
		tempRect.width *= aspectMod;
		
		m_Buttons[1].SetRect(tempRect);
		
		tempRect.x = Screen.width * 0.02685f;
		tempRect.y = Screen.height * 0.02343f;
		tempRect.width = Screen.width * 0.02783f;
		tempRect.height = Screen.height * 0.06315f;
		tempRect.x = aspectMod * tempRect.x + guiTexture.pixelInset.x;
		tempRect.width *= aspectMod;
		
		m_Buttons[2].SetRect(tempRect);

		float[] testX = new float[6];
		float[] testY = new float[4];
		
		testX[0] = Screen.width * 0.07958f;
		testX[1] = Screen.width * 0.2207f;
		testX[2] = Screen.width * 0.3623f;
		testX[3] = Screen.width * 0.50341f;
		testX[4] = Screen.width * 0.64501f;
		testX[5] = Screen.width * 0.78613f;
		
		testY[0] = Screen.height * 0.64583f;
		testY[1] = Screen.height * 0.47981f;
		testY[2] = Screen.height * 0.31966f;
		testY[3] = Screen.height * 0.15690f;
		
		tempRect.width = Screen.width * 0.13281f;
		tempRect.height = Screen.height * 0.15039f;
		tempRect.width *= aspectMod;

		for (int i = 0; i < m_AchievementTextures.Length; ++i)
		{
			// Slot i sits at column i % 6 and row i / 6, with row 0 highest, so i = 7 lands at
			// column 1, row 1. With a width of 1000, aspectMod 0.75 and background x 125, its x is
			// 0.75 * 220.7 + 125 = 290.5.
			tempRect.x = testX[i % testX.Length];
			tempRect.y = testY[Mathf.FloorToInt(i / testX.Length)];
			tempRect.x = aspectMod * tempRect.x + guiTexture.pixelInset.x;
			
			m_AchievementHolders[i].pixelInset = tempRect;

			int texNum = i;
			if (m_PageNumber == 2)
			{
				texNum += 24;
			}
			// Textures are indexed by slot while statuses are offset by page, so each page's
			// texture array lists its own 24 icons.
			if (m_AchievementStatuses[texNum])
			{
				m_AchievementHolders[i].texture = m_AchievementTextures[i];
			}
			else
			{
				m_AchievementHolders[i].texture = m_LockedTex;
			}
		}
	}
}
