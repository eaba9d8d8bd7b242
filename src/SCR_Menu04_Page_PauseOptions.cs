/*
 * Lays out the pause-menu options page in screen pixels and shows two stored settings, the
 * difficulty overlay and the invincibility flag. SetupPage builds each hit rectangle from screen
 * fractions, scales x and width by the aspect modifier, and shifts it by the page's own inset x.
 * It then reads the stored difficulty and invincibility values. SwitchDifficultyOverlay picks the
 * overlay texture by difficulty index. SwitchInvincibility flips the flag, saves it to PlayerPrefs
 * and copies it onto the player that the game manager returns.
 */
using UnityEngine;

public class SCR_Menu04_Page_PauseOptions : SCR_Menu04_Page
{
	public GUITexture m_DiffOverlay;
	public Texture[] m_DiffOverlayTexs;
	public SCR_AdDemo m_AdDemo;
	
	bool m_Invuln = false;
	string m_InvulName = "invincible";
	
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
		Rect tmpR = new Rect(0,0,0,0);
		tmpR.x = Screen.width*0.72607f;
		tmpR.y = Screen.height*0.89062f;
		tmpR.width = Screen.width*0.229f;
		tmpR.height = Screen.height*0.07161f;
		// Only x and width take the aspect modifier, while y and height stay plain screen
		// fractions; adding the page's inset x moves the rectangle onto the page.
		tmpR.x = tmpA*tmpR.x + guiTexture.pixelInset.x;
		tmpR.width *= tmpA;
		m_Buttons[0].SetRect(tmpR);
		
		//music
		tmpR.x = Screen.width*0.67529f;
		tmpR.y = Screen.height*0.63151f;
		tmpR.width = Screen.width*0.15625f;
		tmpR.height = Screen.height*0.08984f;
		tmpR.x = tmpA*tmpR.x + guiTexture.pixelInset.x;
		tmpR.width *= tmpA;
		m_Buttons[1].SetRect(tmpR);
		
		//sfx
		tmpR.x = Screen.width*0.67529f;
		tmpR.y = Screen.height*0.53385f;
		tmpR.width = Screen.width*0.15625f;
		tmpR.height = Screen.height*0.08984f;
		tmpR.x = tmpA*tmpR.x + guiTexture.pixelInset.x;
		tmpR.width *= tmpA;
		m_Buttons[2].SetRect(tmpR);
		
		//difficulty
		tmpR.x = Screen.width*0.42f;
		tmpR.y = Screen.height*0.335f;
		tmpR.width = Screen.width*0.45f;
		tmpR.height = Screen.height*0.09f;
		tmpR.x = tmpA*tmpR.x + guiTexture.pixelInset.x;
		tmpR.width *= tmpA;
		m_DiffOverlay.pixelInset = tmpR;
		// The difficulty strip splits into three equal buttons placed left to right. With a 450 px
		// overlay, buttons 3, 4 and 5 are each 150 px wide, at x, x+150 and x+300.
		tmpR.width /= 3;
		m_Buttons[3].SetRect(tmpR);
		tmpR.x += tmpR.width;
		m_Buttons[4].SetRect(tmpR);
		tmpR.x += tmpR.width;
		m_Buttons[5].SetRect(tmpR);
		// Difficulty defaults to 1 when nothing is stored, and the stored value indexes
		// m_DiffOverlayTexs directly.
		SwitchDifficultyOverlay(PlayerPrefs.GetInt("difficulty",1 ));
		//invuln
	

		tmpR.x = Screen.width*0.4218f;
		tmpR.y = Screen.height*0.449f;
		tmpR.width = Screen.width*0.44335f; 
		tmpR.height = Screen.height*0.05859f;
		tmpR.x = tmpA*tmpR.x + guiTexture.pixelInset.x;
		tmpR.width *= tmpA;
		m_Buttons[6].SetRect(tmpR);
		
		tmpR.x = Screen.width*0.423f;
		tmpR.y = Screen.height*0.454f;
		tmpR.width = Screen.width*0.048f; 
		tmpR.height = Screen.height*0.048f;
		tmpR.x = tmpA*tmpR.x + guiTexture.pixelInset.x;
		tmpR.width *= tmpA;
		// The toggle's first child gets its own smaller square inset inside the invincibility row.
		m_Buttons[6].transform.GetChild(0).guiTexture.pixelInset = tmpR;
		
		//exit
		tmpR.x = Screen.width*0.42529f;
		tmpR.y = Screen.height*0.01757f;
		tmpR.width = Screen.width*0.13378f;
		tmpR.height = Screen.height*0.09049f;
		tmpR.x = tmpA*tmpR.x + guiTexture.pixelInset.x;
		tmpR.width *= tmpA;
		m_Buttons[7].SetRect(tmpR);
		
		GameObject tmpG = GameObject.Find("Ads");
		if(tmpG)
		{
			m_AdDemo = tmpG.GetComponent<SCR_AdDemo>();
		}
		
		// Reads back the flag that SwitchInvincibility saves, so the page matches the stored state
		// each time it is set up.
		m_Invuln = PlayerPrefsX.GetBool("Invuln");
		base.SetupPage();
	}
	public void SwitchDifficultyOverlay(int diff)
	{
		// diff must be a valid index into m_DiffOverlayTexs, so it has to fall within the texture
		// array.
		m_DiffOverlay.texture = m_DiffOverlayTexs[diff];
		Debug.Log("switchDiff");
	}
	public void SwitchInvincibility()
	{
		m_Invuln = !m_Invuln;
		if(m_Invuln)
			m_InvulName = "invincible";
		else
			m_InvulName = "not invincible";
		
		// Saving at once keeps the choice for later sessions; the player object also gets it now,
		// so the change takes effect without a reload.
		PlayerPrefsX.SetBool("Invuln", m_Invuln);
		PlayerPrefs.Save ();
		SCR_GameManager.Instance().GetPlayer().m_Invulnerable = m_Invuln;
	}
}
