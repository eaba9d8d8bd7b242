using UnityEngine;

/// <summary>
/// The LoadingScene script. The menus store the level to start under "currentlevel" before they
/// load this scene: -1 loads the main menu, N loads "Level0NN" (e.g. 3 gives "Level003").
/// </summary>
public class SCR_LoadingScene : MonoBehaviour
{
	void Start()
	{
		int level = PlayerPrefs.GetInt( SCR_Constants.c_CurrentLevel, -1 );

		if( level == -1 )
		{
			Application.LoadLevel( SCR_Constants.c_MainMenu );
		}
		else
		{
			Application.LoadLevel( "Level" + level.ToString( "000" ) );
		}
	}
}
