/*
 * Places the help page's only button near the top-right corner.
 */
using UnityEngine;

/// <summary>
/// The help page.
/// </summary>
public class SCR_Menu04_Page_Help : SCR_Menu04_Page
{		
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
		base.SetupPage();
		
		float aspectModifier = SCR_Utils.GetAspectMod();
		
		Rect ButtonPos = new Rect(0,0,0,0);
		
		// The button is 11.425% of the width wide before aspect stretching; as on the other pages,
		// x and width are scaled by the aspect modifier and x is shifted by the page texture's
		// pixelInset x.
		ButtonPos.x = Screen.width * 0.87353f;
		ButtonPos.y = Screen.height * 0.00651f;
		ButtonPos.width = Screen.width * 0.11425f;
		ButtonPos.height = Screen.height * 0.07161f;
		ButtonPos.x = aspectModifier * ButtonPos.x + guiTexture.pixelInset.x;
		ButtonPos.width *= aspectModifier;
		m_Buttons[0].SetRect(ButtonPos);
	}
}
