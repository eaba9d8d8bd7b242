using UnityEngine;


public class SCR_NewGameButton : SCR_MenuButton3D {

	// Use this for initialization
	override public void Start () {
		base.Start();
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    /// <summary>
    /// Only forwards; the button must already be selected to open its submenu.
    /// </summary>
    public override void ShowSubMenu(SCR_MainMenuNavigator nav)
    {
        base.ShowSubMenu(nav);
    }
}
