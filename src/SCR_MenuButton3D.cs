/*
 * 3D menu button that the navigator selects by raycast. A hit on an already selected button opens
 * its submenu and refreshes any level select menu on it.
 */
using UnityEngine;

public class SCR_MenuButton3D : MonoBehaviour {

	public GameObject 	m_SubMenu;
	public Light		m_Light;
    private Vector3 m_ResetPos;
	public bool m_Selected;

	void Awake()
    {
        // The reset point is ten units above the start position. The navigator then raises each
        // button one more unit per index.
        m_ResetPos = transform.position + Vector3.up*10;
		m_Selected = false;
    }

	// Use this for initialization
	virtual public void Start () {
        if (m_SubMenu)
        {
            if (m_SubMenu.active)
                m_SubMenu.SetActiveRecursively(false);

            if (m_Light)
            {
                m_Light.enabled = false;
            }
        }
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	virtual public void ShowSubMenu(SCR_MainMenuNavigator nav)
	{
		// An unselected button does nothing here. The navigator sets m_Selected after this call,
		// so the next hit opens the submenu.
		if (m_SubMenu && m_Selected)
		{
			nav.m_InMenu = true;
			m_SubMenu.SetActiveRecursively(true);
			SCR_LevelSelectMenu levelSelectMenu = m_SubMenu.GetComponent<SCR_LevelSelectMenu>();
			
			if (levelSelectMenu)
			{
				levelSelectMenu.UpdateLevels();
			}
		}
	}

    public void ResetPosition()
    {
        transform.position = m_ResetPos;
    }
}
