/*
 * Level info panel. SetLevel stores a level number and fills the name and description texts. Back
 * or Space hides the panel and returns input to the navigator. Start or L saves the number as the
 * current level and loads the loading scene.
 */
using UnityEngine;

public class SCR_MenuLevelInfo : MonoBehaviour {
    
    private int m_LevelNumber;
    private GUIText m_LevelName;
    private GUIText m_LevelDesc;
    
    public SCR_TapButton m_BackButton;
    public SCR_TapButton m_StartButton;
    
    public SCR_MainMenuNavigator m_MenuNavigator;
    
    // Use this for initialization
    void Awake () {
    	// Both texts are looked up by scene object name. This must happen before SetLevel, which
    	// the level start button calls after activating this panel.
    	m_LevelName = GameObject.Find("LevelName").guiText;
    	m_LevelDesc = GameObject.Find("LevelDesc").guiText;
    	
        // Pins the start button to the right edge, one button height down.
        m_StartButton.SetDefaultRect(new Rect(Screen.width - m_StartButton.guiTexture.pixelInset.width,
			m_StartButton.guiTexture.pixelInset.height,
			m_StartButton.guiTexture.pixelInset.width,
			m_StartButton.guiTexture.pixelInset.height));
    }
    
    // Update is called once per frame
    void Update () {
    	if(m_BackButton.IsFingerDown() || Input.GetKeyDown(KeyCode.Space))
    	{
    	    m_MenuNavigator.m_InMenu = false;
    	    gameObject.SetActiveRecursively(false);
    	}
    	if(m_StartButton.IsFingerDown() || Input.GetKeyDown(KeyCode.L))
    	{
        	PlayerPrefs.SetInt("currentlevel", m_LevelNumber);
			Application.LoadLevel("LoadingScene");
    	}
    }
    
    public void SetLevel(int levelNumber)
    {
    	m_LevelNumber = levelNumber;
    	m_LevelDesc.text = "LEVEL " + m_LevelNumber.ToString() + " \n Descripton";
    	m_LevelName.text = "LEVEL " + m_LevelNumber.ToString();
    	
    	Vector2 pos = new Vector2();
    	
    	// Centres the description and puts the name at 90% height. On an 800 by 480 screen that is
    	// 400,240 and 400,432.
    	pos.x = Screen.width * 0.5f;
    	pos.y = Screen.height * 0.5f;
    	m_LevelDesc.pixelOffset = pos;
    	
    	pos.y = Screen.height * 0.9f;
    	m_LevelName.pixelOffset = pos;
    	 
    }
}
