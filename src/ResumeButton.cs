using UnityEngine;

/// <summary>
/// Acts like SCR_MenuButton3D; ShowSubMenu only forwards to the base.
/// </summary>
public class ResumeButton : SCR_MenuButton3D {

	// Use this for initialization
	override public void Start () {
        base.Start();

	}
	
	// Update is called once per frame
	void Update () {
	    
	}

    override public void ShowSubMenu(SCR_MainMenuNavigator nav) {
        base.ShowSubMenu(nav);   
    }
}
