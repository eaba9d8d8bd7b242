/*
 * The pause menu's stats panel, where Activate copies the pause menu's pixel inset so both panels
 * cover the same screen area.
 */
using UnityEngine;

public class SCR_Menu_Pause_Stats : MonoBehaviour
{
	public SCR_PauseMenu	m_PauseMenu;
	
	//---------
	void Start ()
	//---------
	{
	}

	//-------------
	void Update ()
	//-------------
	{	
	}
	
	//-------------
	// Sets up the menu
	//-------------
	public void Activate()
	{
		guiTexture.pixelInset = m_PauseMenu.guiTexture.pixelInset;
	}
}
