using UnityEngine;

/// <summary>
/// Menu button that applies, saves and previews one fixed difficulty value.
/// </summary>
public class SCR_Menu04_Button_Difficulty : SCR_Menu04_Button 
{
		// 0 == easy,  1 == normal,  2 == hard, 3 == super hard
		public int m_Diff = 0;


		public override void Activate()
		{
				// do the base version of activate
				base.Activate();
			
				// switch the difficulty in game
				if (GameObject.Find("Player"))
				{
					SCR_GameManager.Instance().ChangeDifficulty(m_Diff);
				}

				// save the new setting
				PlayerPrefs.SetInt("difficulty", m_Diff);
				PlayerPrefs.Save();
			
				// show what changes 
				SCR_Menu04_Page_Options opt = m_Owner.GetComponent<SCR_Menu04_Page_Options>();
				// The button can sit on either options page, and only the page component present
				// gets its overlay switched.
				if (opt)
				{
					opt.SwitchDifficultyOverlay(m_Diff);
				}
				SCR_Menu04_Page_PauseOptions pOpt = m_Owner.GetComponent<SCR_Menu04_Page_PauseOptions>();
				if (pOpt)
				{
					pOpt.SwitchDifficultyOverlay(m_Diff);
				}
		}


		public override void Setup()
		{
				base.Setup();
		}
}
