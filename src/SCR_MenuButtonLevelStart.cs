using UnityEngine;

public class SCR_MenuButtonLevelStart : SCR_MenuButton3D {
	public int m_Level;
	// Use this for initialization
	override public void Start () {
        base.Start();
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    public override void ShowSubMenu(SCR_MainMenuNavigator nav)
    {
        base.ShowSubMenu(nav);
		// Runs even when the base opened nothing; m_SubMenu must carry SCR_MenuLevelInfo.
		m_SubMenu.GetComponent<SCR_MenuLevelInfo>().SetLevel(m_Level);
	}
}
