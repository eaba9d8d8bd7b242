/*
 * Shows one credits image at a time in a display texture that fills the screen height.
 * IncrementIndex moves the index within the credits array, and Update copies the texture at that
 * index onto the display every frame, so a change appears on the next frame. SetupPage places the
 * three buttons and the display rect.
 */
using UnityEngine;



/// <summary>
/// The credits page.
/// </summary>
public class SCR_Menu04_Page_Credits : SCR_Menu04_Page
{
	public int index;
	public Texture[] credits;
	public GUITexture display;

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

        display.guiTexture.texture = credits[index];
    }

    /// <summary>
    /// Setups the page.
    /// </summary>
    public override void SetupPage()
    {
        base.SetupPage();

        float aspectModifier = SCR_Utils.GetAspectMod();

        Rect ButtonPos = new Rect(0, 0, 0, 0);

        ButtonPos.x = Screen.width * 0.72607f;
        ButtonPos.y = Screen.height * 0.89062f;
        ButtonPos.width = Screen.width * 0.229f;
        ButtonPos.height = Screen.height * 0.07161f;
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
    

		// The display takes the full screen height and the aspect-scaled width, centred
		// horizontally: 1024 wide with modifier 0.75 gives width 768 and x 128.
		ButtonPos.width = Screen.width * aspectModifier;
		ButtonPos.height = Screen.height;
		ButtonPos.x = 0 + (Screen.width - ButtonPos.width)*0.5f;
		ButtonPos.y = 0;
		display.guiTexture.pixelInset = ButtonPos;
	}
	
	public void IncrementIndex( bool goRight )
	{
		// The index is held between 0 and credits.Length - 1, so a step past either end leaves it
		// unchanged.
		if (goRight == true && index < credits.Length - 1)
		{
			index += 1;
		}
		else if (index > 0 && goRight == false)
		{
			index -= 1;
		}
	}
}
