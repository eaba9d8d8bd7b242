/*
 * Sets up the social page. It initialises the Facebook wrapper and places the back, Facebook,
 * register and help buttons from aspect-scaled screen fractions. It then shows or hides the
 * GUI_Register child to match isShowingReg.
 */
using UnityEngine;

public class SCR_Menu04_Page_Social : SCR_Menu04_Page
{

	/// <summary>
	/// The registration page clears this when it closes, so the next SetupPage hides the register
	/// child.
	/// </summary>
	public bool isShowingReg = false;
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
		// The Facebook wrapper is initialised before the base setup on every SetupPage call, not
		// just the first.
		FacebookCombo.init();
		Debug.Log("FBInit");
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
		
		//facebook
		tmpR.x = Screen.width*0.1f;
		tmpR.y = Screen.height*0.565f;
		tmpR.width = Screen.width*0.61f;
		tmpR.height = Screen.height*0.08f;
		tmpR.x = tmpA*tmpR.x + guiTexture.pixelInset.x;
		tmpR.width *= tmpA;
		m_Buttons[1].SetRect(tmpR);
		
		//register/login
		tmpR.x = Screen.width*0.1f;
		tmpR.y = Screen.height*0.455f;
		tmpR.width = Screen.width*0.581f;
		tmpR.height = Screen.height*0.083f;
		tmpR.x = tmpA*tmpR.x + guiTexture.pixelInset.x;
		tmpR.width *= tmpA;
		m_Buttons[2].SetRect(tmpR);
		
		//help
		tmpR.x = Screen.width*0.1f;
		tmpR.y = Screen.height*0.35f;
		tmpR.width = Screen.width*0.585f;
		tmpR.height = Screen.height*0.083f;
		tmpR.x = tmpA*tmpR.x + guiTexture.pixelInset.x;
		tmpR.width *= tmpA;
		m_Buttons[3].SetRect(tmpR);
		
		if(!isShowingReg)
			transform.FindChild("GUI_Register").active = false;
		else
			transform.FindChild("GUI_Register").active = true;
		
	}
}
