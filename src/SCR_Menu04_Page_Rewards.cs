/*
 * Shows coupon textures from the ad manager three at a time through a sliding window of indices,
 * with arrows to move the window. A prompt overlay turns the page's buttons off while it is open.
 * Start copies the textures from the object named MAN_AdManager. SetupPage lays out the buttons
 * and resets the window to 0, 1, 2, and Update then paints the three display buttons from the
 * window every frame. ShowPrompt and HidePrompt swap between the two button groups.
 */
using UnityEngine;

public class SCR_Menu04_Page_Rewards : SCR_Menu04_Page
{
	public Texture[] m_CouponTextures;
	public bool[] m_OwnedCoupons;
	private int m_CouponCount;
	/// <summary>
	/// A window into m_CouponTextures, where slots 0 to 2 give the textures for buttons 3 to 5.
	/// </summary>
	private int[] m_CouponIndicies;
	public GUITexture m_LeftArrow;
	public GUITexture m_RightArrow;
	public GUITexture m_Prompt;
	public string lastURL = string.Empty;
	
	private Texture2D m_TEST;
	private WWW www;
	SCR_AdManager adManager;
	
	// Use this for initialization
	public override void Awake()
	{
		base.Awake();
	}
	public override void Start()
	{
		base.Start();
		
		if(!adManager)
			adManager = GameObject.Find("MAN_AdManager").GetComponent<SCR_AdManager>();
		
		if(adManager)
		{
			m_CouponTextures = adManager.m_CouponTextures;
		}
	}
	
	// Update is called once per frame
	public override void Update () 
	{
		base.Update();
		// Each guard checks the texture count, so a list shorter than three paints only as many
		// buttons as it has textures.
		if(m_CouponTextures.Length > 0)
			m_Buttons[3].guiTexture.texture = m_CouponTextures[m_CouponIndicies[0]];
		if(m_CouponTextures.Length > 1)
			m_Buttons[4].guiTexture.texture = m_CouponTextures[m_CouponIndicies[1]];
		if(m_CouponTextures.Length > 2)
			m_Buttons[5].guiTexture.texture = m_CouponTextures[m_CouponIndicies[2]];
	}
	/// <summary>
	/// Moves the window of three by one and clamps at either end. With 5 coupons showing 2,3,4,
	/// increasing gives 3,4,5, and since 5 &gt;= 5 it returns to 2,3,4. With fewer than three
	/// textures the window stays at 0,1,2.
	/// </summary>
	public void ChangeCoupons(bool increase)
	{
		m_CouponCount = m_CouponTextures.Length;
		if(increase)
		{
			m_CouponIndicies[0]++;
			m_CouponIndicies[1]++;
			m_CouponIndicies[2]++;
			if(m_CouponIndicies[2] >= m_CouponCount)
			{
				m_CouponIndicies[0] = System.Math.Max(m_CouponCount - 3, 0);
				m_CouponIndicies[1] = m_CouponIndicies[0] + 1;
				m_CouponIndicies[2] = m_CouponIndicies[0] + 2;
			}
		}
		else
		{
			m_CouponIndicies[0]--;
			m_CouponIndicies[1]--;
			m_CouponIndicies[2]--;
			// Any decrease that reaches slot 0 or below snaps the window back to 0, 1, 2, so from
			// 1, 2, 3 one step back gives 0, 1, 2.
			if(m_CouponIndicies[0] <= 0)
			{
				m_CouponIndicies[0] = 0;
				m_CouponIndicies[1] = 1;
				m_CouponIndicies[2] = 2;
			}
		}
	}
	public void ShowPrompt()
	{
		// Buttons 0 to 8 belong to the page and 9 and 10 to the prompt; ShowPrompt and HidePrompt
		// always switch the two sets in opposite directions.
		m_Prompt.guiTexture.enabled = true;
		m_Buttons[0].active = false;
		m_Buttons[1].active = false;
		m_Buttons[2].active = false;
		m_Buttons[3].active = false;
		m_Buttons[4].active = false;
		m_Buttons[5].active = false;
		m_Buttons[6].active = false;
		m_Buttons[7].active = false;
		m_Buttons[8].active = false;
		m_Buttons[9].active = true;
		m_Buttons[10].active = true;
	}
	public void HidePrompt()
	{
		m_Prompt.guiTexture.enabled = false;
		m_Buttons[0].active = true;
		m_Buttons[1].active = true;
		m_Buttons[2].active = true;
		m_Buttons[3].active = true;
		m_Buttons[4].active = true;
		m_Buttons[5].active = true;
		m_Buttons[6].active = true;
		m_Buttons[7].active = true;
		m_Buttons[8].active = true;
		m_Buttons[9].active = false;
		m_Buttons[10].active = false;
	}
	public void OpenWebsite()
	{
		// An empty lastURL opens nothing.
		if(lastURL != string.Empty)
			Application.OpenURL(lastURL);
		
	}
	public void SendClickThrew()
	{
		Debug.Log("NAME: " + transform.FindChild("Button_CouponDisplay").guiTexture.texture.name);
		// The displayed coupon's texture name is reported only when the device is on Wi-Fi; every
		// other reachability state skips the request.
		if(iPhoneSettings.internetReachability == iPhoneNetworkReachability.ReachableViaWiFiNetwork)
		{
			SCR_HTTP_Methods.MyWebRequest tmpRequest = new SCR_HTTP_Methods.MyWebRequest("https://www.gamestudio.example/clients/DBUpdate.php", "POST", "Action="+5 + "&TextureName=" 
				+ transform.FindChild("Button_CouponDisplay").guiTexture.texture.name);
		}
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
		tmpR.x = tmpA*tmpR.x + guiTexture.pixelInset.x;
		tmpR.width *= tmpA;
		m_Buttons[0].SetRect(tmpR);
		
		//right arrow button
		tmpR.x = Screen.width*0.94335f;
		tmpR.y = Screen.height*0.02343f;
		tmpR.width = Screen.width*0.02783f;
		tmpR.height = Screen.height*0.06315f;
		tmpR.x = tmpA*tmpR.x + guiTexture.pixelInset.x;
		tmpR.width *= tmpA;
		m_Buttons[1].SetRect(tmpR);
		
		//left arrow button
		tmpR.x = Screen.width*0.02685f;
		tmpR.y = Screen.height*0.02343f;
		tmpR.width = Screen.width*0.02783f;
		tmpR.height = Screen.height*0.06315f;
		tmpR.x = tmpA*tmpR.x + guiTexture.pixelInset.x;
		tmpR.width *= tmpA;
		m_Buttons[2].SetRect(tmpR);
		
		tmpR.width = Screen.width*0.23f;
		tmpR.height = Screen.height*0.5f;
		// Three tiles, each 23% of the width, are centred as a group and then moved left by 2%. On
		// a 1000 px screen with aspect 1, x is 135, then 375 and 615 after adding each width and a
		// 10 px gap, before the inset.
		tmpR.x = (Screen.width - tmpR.width*3)*0.5f - Screen.width*0.02f;
		tmpR.y = Screen.height*0.5f - tmpR.height*0.5f;
		tmpR.x = tmpA*tmpR.x + guiTexture.pixelInset.x;
		tmpR.width *= tmpA;
		m_Buttons[3].SetRect(tmpR);
		
		tmpR.x += tmpR.width + Screen.width*0.01f;
		m_Buttons[4].SetRect(tmpR);
		
		tmpR.x += tmpR.width + Screen.width*0.01f;
		m_Buttons[5].SetRect(tmpR);
		
		tmpR.width = Screen.width*0.5f;
		tmpR.height = Screen.height*0.9f;
		tmpR.x = Screen.width*0.25f;
		tmpR.y = (Screen.height - tmpR.height)*0.5f;
		tmpR.x = tmpA*tmpR.x + guiTexture.pixelInset.x;
		tmpR.width *= tmpA;
		m_Buttons[6].SetRect(tmpR);
		m_Buttons[6].gameObject.active = false;
		
		//expand button
		tmpR.width = Screen.width*0.02783f;
		tmpR.height = Screen.height*0.06315f;
		tmpR.x = Screen.width*0.94335f;
		tmpR.y = Screen.height*0.5f - tmpR.height*0.5f;
		tmpR.x = tmpA*tmpR.x + guiTexture.pixelInset.x;
		tmpR.width *= tmpA;
		m_Buttons[7].SetRect(tmpR);
		m_RightArrow.pixelInset = tmpR;
		
		//arrow left button
		tmpR.width = Screen.width*0.02783f;
		tmpR.height = Screen.height*0.06315f;
		tmpR.x = Screen.width*0.02685f;
		tmpR.y = Screen.height*0.5f - tmpR.height*0.5f;
		tmpR.x = tmpA*tmpR.x + guiTexture.pixelInset.x;
		tmpR.width *= tmpA;
		m_Buttons[8].SetRect(tmpR);
		m_LeftArrow.pixelInset = tmpR;
		
		//coupon expanded
		tmpR.width = Screen.width*0.8f;
		tmpR.height = Screen.height*0.9f;
		tmpR.x = Screen.width*0.5f - tmpR.width*0.5f;
		tmpR.y = Screen.height*0.5f - tmpR.height*0.5f;
		// The prompt covers 80% by 90% of the screen, centred, without the aspect modifier.
		// Buttons 9 and 10 are placed as fractions of that prompt rectangle.
		m_Prompt.pixelInset = tmpR;
		
		tmpR.width = m_Prompt.pixelInset.width*0.15f;
		tmpR.height = m_Prompt.pixelInset.height*0.07f;
		tmpR.x = m_Prompt.pixelInset.x + m_Prompt.pixelInset.width*0.158f;
		tmpR.y = m_Prompt.pixelInset.y + m_Prompt.pixelInset.height*0.255f;
		m_Buttons[10].SetRect(tmpR);
		
		m_Buttons[10].guiTexture.pixelInset = tmpR;
		
		
		tmpR.width = m_Prompt.pixelInset.width*0.135f;
		tmpR.height = m_Prompt.pixelInset.height*0.07f;
		tmpR.x = m_Prompt.pixelInset.x + m_Prompt.pixelInset.width*0.7175f;
		tmpR.y = m_Prompt.pixelInset.y + m_Prompt.pixelInset.height*0.2555f;
		m_Buttons[9].SetRect(tmpR);
		
		m_Buttons[9].guiTexture.pixelInset = tmpR;
		
		
		//get all coupons
		m_CouponCount = m_CouponTextures.Length;
		// Resetting the window here makes each setup start at the first three coupons. Update
		// reads this array, so it needs SetupPage to have run first.
		m_CouponIndicies = new int[4];
		m_CouponIndicies[0] = 0;
		m_CouponIndicies[1] = 1;
		m_CouponIndicies[2] = 2;
		m_CouponIndicies[3] = 3;
	}
}
