/*
 * Shows a yes/no confirmation panel at a given rect and remembers which button asked for it. On
 * accept it saves stats and loads the loading scene.
 */
using UnityEngine;

public class SCR_Menu04_Confirm : MonoBehaviour 
{
	public SCR_Menu04_Button m_Yes;
	public SCR_Menu04_Button m_No;
	public string m_ClickedButtonName;
	
	public void Show(Rect newRect, string newName)
	{
		m_ClickedButtonName = newName;
		gameObject.SetActiveRecursively(true);
		
		guiTexture.pixelInset = newRect;
		// Yes takes the left 35.4% of the panel width. No is 23.9% wide, with its x set so that it
		// ends at the panel's right edge.
		newRect.width = guiTexture.pixelInset.width * 0.354f;
		m_Yes.SetRect( newRect );
		newRect.width = guiTexture.pixelInset.width * 0.239f;
		newRect.x = guiTexture.pixelInset.x + guiTexture.pixelInset.width - guiTexture.pixelInset.width * 0.239f;
		m_No.SetRect( newRect );
	}
	
	public void Cancel()
	{
		gameObject.SetActiveRecursively(false);
	}
	
	public void Accept()
	{
		if (m_ClickedButtonName == "ToMainMenu")
		{
			SCR_GameManager.Instance().SaveStats();
			
			// Setting currentlevel to -1 is the only difference between the two branches.
			PlayerPrefs.SetInt("currentlevel", -1);
			Application.LoadLevel("LoadingScene");
		}
		else
		{
			SCR_GameManager.Instance().SaveStats();
			Application.LoadLevel("LoadingScene");
		}
	}
}
