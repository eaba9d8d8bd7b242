/*
 * Shows the chosen level's name, description and picture, and starts that level. StartLevel saves
 * the level under "currentlevel" before loading the loading scene, and the Resume button reads it
 * back from there.
 */
using UnityEngine;

public class SCR_Menu02_LevelSubmenu : MonoBehaviour 
{
	public int m_LevelNumber = 1;
	
	private string m_DescriptionString;
	public TextMesh m_DescriptionMesh;
	public TextMesh m_NameMesh;
	
	public SCR_LevelDescriptions m_Descriptions;
	
	public GameObject m_LevelPicture;
	
	void Start ()
	{
		
	}

	void Update () 
	{
		
	}
	
	public void StartLevel()
	{
		// Level statuses are reset before the level number is saved and the scene changes.
		SCR_GameInfo.ResetLevelStatuses();
		
		PlayerPrefs.SetInt("currentlevel", m_LevelNumber);
		PlayerPrefs.Save();
		
		Application.LoadLevel("LoadingScene");
	}
	
	public void SetLevelNumber(int levelNumber)
	{
		
		m_LevelNumber = levelNumber;
		// The name mesh, description mesh and picture are each optional, and any that is
		// unassigned is skipped. The description and picture still require m_Descriptions to be
		// set.
		if(m_DescriptionMesh)
		{
			m_DescriptionString = m_Descriptions.GetDescription(levelNumber);
			
			m_DescriptionMesh.text = m_DescriptionString;
		}
		
		if(m_NameMesh)
		{
			// The "0" is always prefixed, so level 3 shows "Level 03".
			m_NameMesh.text = "Level 0" + m_LevelNumber.ToString();
		}
		
		if(m_LevelPicture)
		{
			m_LevelPicture.renderer.material.mainTexture = m_Descriptions.GetPicture(levelNumber);
		}
	}
}
