/*
 * Places the coupons page's three buttons, a wide one near the bottom right and two small ones
 * near the top corners, straight from screen fractions.
 */
using UnityEngine;

/// <summary>
/// The Coupons page.
/// </summary>
public class SCR_Menu04_Page_Coupons : SCR_Menu04_Page {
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

        Rect ButtonPos = new Rect(0, 0, 0, 0);

        // These rects skip the aspect modifier and the pixelInset shift, so on a 1024-wide screen
        // this button's x is 743.5 whatever the aspect.
        ButtonPos.x = Screen.width * 0.72607f;
        ButtonPos.y = Screen.height * 0.89062f;
        ButtonPos.width = Screen.width * 0.229f;
        ButtonPos.height = Screen.height * 0.07161f;
        m_Buttons[0].SetRect(ButtonPos);

        ButtonPos.x = Screen.width * 0.94335f;
        ButtonPos.y = Screen.height * 0.02343f;
        ButtonPos.width = Screen.width * 0.02783f;
        ButtonPos.height = Screen.height * 0.06315f;
        m_Buttons[1].SetRect(ButtonPos);

        ButtonPos.x = Screen.width * 0.02685f;
        ButtonPos.y = Screen.height * 0.02343f;
        ButtonPos.width = Screen.width * 0.02783f;
        ButtonPos.height = Screen.height * 0.06315f;
        m_Buttons[2].SetRect(ButtonPos);
    }
}
