/*
 * Lays out the extras page with the same five button rects as the collectibles page: a wide one
 * near the bottom right, small ones near the top corners, and left and right arrows centred
 * vertically at the screen edges. The arrow textures get the same rects as buttons 3 and 4. Each x
 * and width is stretched by the aspect modifier and shifted by the page texture's pixelInset x.
 */
using UnityEngine;

/// <summary>
/// The extra page.
/// </summary>
public class SCR_Menu04_Page_Extras : SCR_Menu04_Page
{
    public GUITexture m_LeftArrow;
    public GUITexture m_RightArrow;
 
	private Texture2D m_TEST;
	private WWW www;
	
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
		
		ButtonPos.x = Screen.width * 0.72607f;
		ButtonPos.y = Screen.height * 0.89062f; 
		ButtonPos.width = Screen.width * 0.229f;
		ButtonPos.height = Screen.height * 0.07161f;
		// On a 1024x768 screen with modifier 1 and inset 0, this rect is at x 743.5 and y 684, and
		// is 234.5 wide and 55 high.
		ButtonPos.x = aspectModifier * ButtonPos.x + guiTexture.pixelInset.x;
		ButtonPos.width *= aspectModifier;
		m_Buttons[0].SetRect(ButtonPos);
		
		ButtonPos.x = Screen.width * 0.94335f;
		ButtonPos.y = Screen.height * 0.02343f;
		ButtonPos.width = Screen.width * 0.02783f;
		ButtonPos.height = Screen.height * 0.06315f;
		ButtonPos.x = aspectModifier * ButtonPos.x + guiTexture.pixelInset.x;
		ButtonPos.width *= aspectModifier;
		m_Buttons[1].SetRect(ButtonPos);
		
		ButtonPos.x = Screen.width * 0.02685f;
		ButtonPos.y = Screen.height * 0.02343f;
		ButtonPos.width = Screen.width * 0.02783f;
		ButtonPos.height = Screen.height * 0.06315f;
		ButtonPos.x = aspectModifier * ButtonPos.x + guiTexture.pixelInset.x;
		ButtonPos.width *= aspectModifier;
		m_Buttons[2].SetRect(ButtonPos);

        ButtonPos.width = Screen.width * 0.02783f;
        ButtonPos.height = Screen.height * 0.06315f;
        ButtonPos.x = Screen.width * 0.94335f;
        // y is computed from the height set just above, so these lines must stay in this order;
        // the arrow's centre sits at half the screen height.
        ButtonPos.y = Screen.height*0.5f - ButtonPos.height*0.5f;
        ButtonPos.x = aspectModifier * ButtonPos.x + guiTexture.pixelInset.x;
        ButtonPos.width *= aspectModifier;
        m_Buttons[3].SetRect(ButtonPos);
        m_RightArrow.pixelInset = ButtonPos;

        ButtonPos.width = Screen.width * 0.02783f;
        ButtonPos.height = Screen.height * 0.06315f;
        ButtonPos.x = Screen.width * 0.02685f;
        ButtonPos.y = Screen.height*0.5f - ButtonPos.height*0.5f;
        ButtonPos.x = aspectModifier * ButtonPos.x + guiTexture.pixelInset.x;
        ButtonPos.width *= aspectModifier;
        m_Buttons[4].SetRect(ButtonPos);
        m_LeftArrow.pixelInset = ButtonPos;
	}

    /// <summary>
    /// Changes the display.
    /// </summary>
    /// <param name="increase">If set to <c>true</c> increase.</param>
    public void ChangeDisplay(bool increase )
    {
    }
}
