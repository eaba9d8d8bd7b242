/*
 * Runs a registration form drawn with immediate-mode GUI over a full-screen fade and a centred
 * menu texture. Start finds the child textures by name and sizes the menu and its confirm and
 * cancel highlights. OnGUI draws the name, email and age fields, then either a gender pair or a
 * permission toggle, depending on age. Update re-checks the fields every frame into isCorrect.
 * ConfirmRegistration posts the fields, switches menuIndex to a result screen, and on the
 * following call closes the page and returns control to the social page.
 */
using System;
using UnityEngine;

public class SCR_Menu04_Page_Reg : SCR_Menu04_Page
{
	// Use this for initialization
	public string name = string.Empty;
	public string email = string.Empty;
	public int age;
	public bool gender;
	public bool hasPermission;
	public Texture tPermission;
	public Texture tGender;
	public GUIStyle tToggle;
	public GUIContent tToggleContent;
	public Texture[] mMenuTextures;
	public int menuIndex;
	private string ageText;
	private bool isCorrect;
	public GUIStyle textboxStyle;
	public bool confirm;
	GUITexture mFade;
	GUITexture mMenu;
	GUITexture mHLCancel;
	GUITexture mHLConfirm;
	SCR_Menu04_Page_Store mStorePage;
	public Font[] m_Fonts;
	
	
	public override void Awake()
	{
		base.Awake();
	}
	public override void Start()
	{
		base.Start();
		
		if (!mFade)
			mFade = transform.FindChild("Fade").GetComponent<GUITexture>();
		if (!mMenu)
			mMenu = transform.FindChild("RegMenu").GetComponent<GUITexture>();
		if (!mHLCancel)
			mHLCancel = transform.FindChild("HL_Cancel").GetComponent<GUITexture>();
		if (!mHLConfirm)
			mHLConfirm = transform.FindChild("HL_Confirm").GetComponent<GUITexture>();
			
		Rect tmpR = new Rect(0,0,0,0);
		float aspectMod = SCR_Utils.GetAspectMod();
		
		tmpR.width = Screen.width;
		tmpR.height = Screen.height;
		mFade.pixelInset = tmpR;
		
		// The menu spans 90% of the aspect-scaled width and 60% of the height; subtracting half
		// its size from the screen centre centres it.
		tmpR.width = Screen.width*aspectMod*0.9f;
		tmpR.height = Screen.height*0.6f;
		tmpR.x = Screen.width*0.5f - tmpR.width*0.5f;
		tmpR.y = Screen.height *0.5f - tmpR.height*0.5f;
		mMenu.pixelInset = tmpR;
		
		// Highlight rectangles are fractions of the menu's own inset, so they follow the menu
		// wherever it is placed.
		tmpR.width = mMenu.pixelInset.width*0.183f;
		tmpR.height = mMenu.pixelInset.height*0.105f;
		tmpR.x = mMenu.pixelInset.x + mMenu.pixelInset.width*0.14f;
		tmpR.y = mMenu.pixelInset.y + mMenu.pixelInset.height*0.03f;
		mHLConfirm.pixelInset = tmpR;
		mHLConfirm.GetComponent<SCR_Menu04_Button>().SetRect(tmpR);
		
		tmpR.width = mMenu.pixelInset.width*0.163f;
		tmpR.height = mMenu.pixelInset.height*0.105f;
		tmpR.x = mMenu.pixelInset.x + mMenu.pixelInset.width*0.684f;
		tmpR.y = mMenu.pixelInset.y + mMenu.pixelInset.height*0.03f;
		mHLCancel.pixelInset = tmpR;
		mHLCancel.GetComponent<SCR_Menu04_Button>().SetRect(tmpR);
		
		int tmpSize = SCR_Utils.GetScreenSize();
		textboxStyle.font = m_Fonts[tmpSize];
	}
	
	// Update is called once per frame
	public override void Update () 
	{
		base.Update();
		if(confirm)
		{
			// confirm is a one-shot request to show the texture for the current menuIndex, which
			// ConfirmRegistration sets to 0, 1 or 2.
			mMenu.texture = mMenuTextures[menuIndex];
			confirm = false;
		}
		// The form passes with a non-empty name, an email containing both '.' and '@', a non-zero
		// age, and either an age over 13 or the permission toggle set. For example, age 12 without
		// permission fails.
		if(name != string.Empty && email.Contains("." ) && email.Contains("@") && age != 0)
		{
			if(age > 13 || hasPermission)
			{
				isCorrect = true;
			}
			else
			{
				isCorrect = false;
			}
		}
		else
		{
			isCorrect = false;
		}
		
	}
	
	void OnGUI()
	{
		if(menuIndex == 0)
		{
			// The first field has a fixed 700 by 60 pixel size, and each later field steps by
			// 11.5% of the menu height.
			Rect tmpR = new Rect(mMenu.pixelInset.x + mMenu.pixelInset.width*0.183f, mMenu.pixelInset.y + mMenu.pixelInset.height*0.25f, 700, 60);
		
			name = GUI.TextField (tmpR, name, 24, textboxStyle);
			tmpR.y += mMenu.pixelInset.height*0.115f;
			email = GUI.TextField (tmpR, email, 24, textboxStyle);
			tmpR.y += mMenu.pixelInset.height*0.115f;
			tmpR.x += mMenu.pixelInset.width*0.035f;
			tmpR.width = mMenu.pixelInset.width*0.2f;
			// Age shows empty while it is zero. Text that does not parse resets it to 0, and
			// parsed values are clamped to 0 to 100, so "150" becomes 100.
			ageText = GUI.TextField (tmpR , age != 0 ? age.ToString (): string.Empty  , 3 , textboxStyle);
			if(int.TryParse (ageText, out age))
			{
				age  = Mathf.Clamp(age, 0 , 100);
			}
			else
			{
				age = 0;
			}
			
			tmpR.y += mMenu.pixelInset.height*0.2f;
			tmpR.x = mMenu.pixelInset.x + mMenu.pixelInset.width*0.1f;
			tmpR.height = mMenu.pixelInset.height*0.06f;
			tmpR.width = mMenu.pixelInset.width*0.5f;
			
			// Ages over 13 get the gender row and ages 1 to 13 get the permission row; age 0 draws
			// neither.
			if(age != 0 && age > 13)
			{
				GUI.DrawTexture(tmpR, tGender);
				//gender
				
				tmpR.y = mMenu.pixelInset.y + mMenu.pixelInset.height*0.68f;
				tmpR.x = mMenu.pixelInset.x + mMenu.pixelInset.width*0.565f;
				tmpR.height = mMenu.pixelInset.height*0.065f;
				tmpR.width = mMenu.pixelInset.width*0.0355f;
				
				gender = GUI.Toggle(tmpR, gender , string.Empty, tToggle);
			
				tmpR.x = mMenu.pixelInset.x + mMenu.pixelInset.width*0.367f;
				// The second toggle shows the inverse of gender, so the two toggles act as a pair
				// of radio buttons for one bool.
				gender = !GUI.Toggle(tmpR, !gender, string.Empty, tToggle);
			}
			else if(age != 0 && age <= 13)
			{
				tmpR.width = mMenu.pixelInset.width*0.8f;
				GUI.DrawTexture(tmpR, tPermission);
				
				tmpR.y = mMenu.pixelInset.y + mMenu.pixelInset.height*0.68f;
				tmpR.x = mMenu.pixelInset.x + mMenu.pixelInset.width*0.865f;
				tmpR.height = mMenu.pixelInset.height*0.065f;
				tmpR.width = mMenu.pixelInset.width*0.035f;
				
				hasPermission= GUI.Toggle(tmpR, hasPermission, string.Empty, tToggle);
			}
		}
	}
	
	public void ConfirmRegistration()
	{
		if(menuIndex != 1)
		{
			confirm = true;
			if(isCorrect)
			{
				
				// Name and email are percent-escaped, and the sex field is appended only for ages
				// over 13.
				string tmpPost = "Action=" + 19 + "&Name=" + Uri.EscapeDataString(name) + "&EMail=" + Uri.EscapeDataString(email) + "&Age=" + age;
				if(age > 13)
				{
					if(gender)
					{
						tmpPost += "&Sex=M";
					}
					else
					{
						tmpPost += "&Sex=F";
					}
				}
				
				//post the final message
				SCR_HTTP_Methods.MyWebRequest tmpRequest = new SCR_HTTP_Methods.MyWebRequest("https://www.gamestudio.example/clients/DBUpdate.php", "POST", tmpPost);
				// The reply is read right here, and its text decides the reward below.
				string tmpReply = tmpRequest.GetResponse();
				
				Debug.Log(tmpReply);
				
				menuIndex = 1;
				// Hiding cancel leaves only confirm on the result screen, and pressing it reaches
				// the close branch.
				mHLCancel.gameObject.active = false;
				
				// A registration the server answers with Success sets the flag and adds 50 to the
				// stored gold total.
				if(tmpReply == "Success")
				{
					PlayerPrefsX.SetBool("hasRegistered", true);
					PlayerPrefs.SetInt("GoldAmount",PlayerPrefs.GetInt("GoldAmount",0) + 50);
				}
				
				
			}
			else
			{
				//incomplete fields
				menuIndex = 2;
			}
		}
		
		
		else
		{
			//close menu and reset
			gameObject.SetActive(false);
			// Resetting menuIndex to 0 and setting confirm brings back the form texture when the
			// page next updates.
			menuIndex = 0;
			confirm = true;
			
			GameObject socialMenu = GameObject.Find("MenuPage_Social");
			// Needs a scene object named MenuPage_Social; the code clears its isShowingReg flag
			// and turns its buttons back on.
			socialMenu.GetComponent<SCR_Menu04_Page_Social>().isShowingReg = false;
			socialMenu.GetComponent<SCR_Menu04_Page_Social>().ToggleButtons(true);
		}
	}
}
