using UnityEngine;

/// <summary>
/// Achievements through the engine's social platform. The object persists across scene loads, so
/// the menus create it only when none exists.
/// </summary>
public class SCR_GameCenter : MonoBehaviour
{
	void Awake()
	{
		DontDestroyOnLoad( this );
	}

	/// <summary>
	/// Reports progress on an achievement, in percent (100 completes it).
	/// </summary>
	public void CreateAchievement( string id, float percent )
	{
		Social.ReportProgress( id, percent, success =>
		{
			Debug.Log( "Achievement " + id + " at " + percent + "%: " + ( success ? "reported" : "not reported" ) );
		} );
	}

	public void ShowAchievements()
	{
		Social.ShowAchievementsUI();
	}
}
