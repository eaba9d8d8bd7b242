using UnityEngine;

public class SCR_Menu03_LevelSubMenu : MonoBehaviour
{
	string m_DescriptionString;
	public	TextMesh m_DescriptionMesh;
	public TextMesh m_NameMesh;
	public	SCR_LevelDescriptions m_Descriptions;
	public	GameObject m_LevelPicture;
	public	int m_LevelNumber = 1;
	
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
	
	//-------------------
	public void StartLevel()
	//-------------------
	{
		// Reset all of the levels now
		SCR_GameInfo.ResetLevelStatuses();
		
		// Load the level from the level number we recieved
		PlayerPrefs.SetInt("currentlevel", m_LevelNumber);
		// Saved before loading so LoadingScene can read currentlevel.
		PlayerPrefs.Save();
		Application.LoadLevel("LoadingScene"); 
	}
	
	/// <summary>
	/// Each display part is updated only if it is assigned.
	/// </summary>
	public void SetLevelNumber(int levelNumber)
	{
		m_LevelNumber = levelNumber;
		
		// Set the discription for the level
		if (m_DescriptionMesh)
		{
			// m_Descriptions must be assigned whenever the description mesh or picture is.
			m_DescriptionString = m_Descriptions.GetDescription(levelNumber);
			m_DescriptionMesh.text = m_DescriptionString;
		}
		
		// Set the name of the level
		if (m_NameMesh)
		{
			// Level 3 shows as "Level 03".
			m_NameMesh.text = "Level 0" + m_LevelNumber.ToString();
		}
		
		// Set the picture that goes with the level
		if (m_LevelPicture)
		{
			m_LevelPicture.renderer.material.mainTexture = m_Descriptions.GetPicture(levelNumber);
		}
	}
}
