/*
 * Shows a timed message when a challenge is finished: the manager calls Show and then activates
 * the object, and Update hides it again after m_ShowTime seconds. Show builds the text from the
 * challenge's info array, using its per-kind layout, and borrows the HUD's font for the current
 * screen size. Start hides the popup until its first completion.
 */
using UnityEngine;

public class SCR_ChallengePopup : MonoBehaviour 
{
	public GUIText m_ChallengeText;
	/// <summary>
	/// Seconds since the last Show; Update only runs while the object is active, so it counts only
	/// while shown.
	/// </summary>
	float m_ShowTimer;
	public float m_ShowTime = 4f;
	bool m_In;
	bool m_Out;

	void Start()
	{
		gameObject.SetActiveRecursively (false);
	}

	void Update()
	{
			m_ShowTimer += Time.deltaTime;
			if(m_ShowTimer >= m_ShowTime && gameObject.active)
			{
				gameObject.SetActiveRecursively(false);
			}
	}

	public void Show(Challenge_Base Challenge)
	{
		m_ShowTimer = 0;
		// Places the text at half the screen width and a fifth of its height, e.g. 960 by 216 on a
		// 1920 by 1080 screen.
		Vector2 position = new Vector2 (Screen.width * 0.5f, Screen.height * 0.2f);
		m_ChallengeText.pixelOffset = position;

		int[] info = Challenge.GetInfo ();

		if (Challenge.m_ChallengeType == eChallengeType.eCT_Kill_Type) 
		{
			// Kill-type challenges keep their target in slot 1, since slot 0 holds the enemy type.
			m_ChallengeText.text = "Kill " + info[1].ToString();

			// Enemy types without a case here get no name after the count.
			switch (info [0]) {
			case (int)eEnemyType.eET_Base:
				{
					m_ChallengeText.text+= " Base Zombies";
				}
				break;
			case (int)eEnemyType.eET_Hector:
				{
					m_ChallengeText.text+= " Hector Zombies";
				}
				break;
			case (int)eEnemyType.eET_Jill:
				{
					m_ChallengeText.text+= " Jill Zombies";
				}
				break;
			case (int)eEnemyType.eET_Mortimer:
				{
					m_ChallengeText.text+= " Mortimer Zombies";
				}
				break;
			case (int)eEnemyType.eET_Police:
				{
					m_ChallengeText.text+= " Police Zombies";
				}
				break;
			case (int)eEnemyType.eET_Witch:
				{
					m_ChallengeText.text+= " Witch Zombies";
				}
				break;
			}
		} 
		else if (Challenge.m_ChallengeType == eChallengeType.eCT_Wave) 
		{
			m_ChallengeText.text = "Survive " + Challenge.GetInfo()[0].ToString() + " Waves";
		}
		// The other kinds keep their target in [0], worded as the challenges page words them.
		else if (Challenge.m_ChallengeType == eChallengeType.eCT_Kills)
			m_ChallengeText.text = "Kill " + info[0] + " Zombies";
		else if (Challenge.m_ChallengeType == eChallengeType.eCT_Goals)
			m_ChallengeText.text = "Accomplish " + info[0] + " goals";
		else if (Challenge.m_ChallengeType == eChallengeType.eCT_Headshots)
			m_ChallengeText.text = "Kill with " + info[0] + " Headshots";
		else if (Challenge.m_ChallengeType == eChallengeType.eCT_Score)
			m_ChallengeText.text = "Collect " + info[0] + " points";
		// Appended for every kind, so the message always reads as a completion.
		m_ChallengeText.text += "\ncompleted";

		SCR_HUD hud = SCR_GameManager.Instance().GetPlayer().GetHud();
		// The same screen-size index picks both font and material so the text renders with a
		// matching texture.
		m_ChallengeText.font = hud.m_BarFonts[SCR_Utils.GetScreenSize()];
		m_ChallengeText.material = hud.m_BarFonts[SCR_Utils.GetScreenSize()].material;
	}
}
