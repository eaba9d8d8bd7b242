/*
 * Runs a timed laptop download puzzle. Entering the trigger offers Start Download, and Update then
 * fills a screen bar over a random duration while counting down to random errors. Each error stops
 * progress until the player presses Repair. When the bar is full, a completion delay runs, then
 * EndPuzzle is called and a story popup can be collected on the next trigger entry. The flags
 * m_Download, m_Error, m_Completed and m_ShowPopup carry the state between Update, the trigger
 * callbacks and the HUD button callbacks.
 */
using UnityEngine;

public class SCR_Puzzle_Download : SCR_Puzzle_Base
{
	#region variables
	public Rect m_BackgroundRect;
	Rect m_BarRect;
	Rect m_CurrBarRect;
	public Rect m_ButtonRect;
	public GUITexture m_Bar;
	public GUITexture m_Background;
	float m_DownloadTime;
	public float m_CompletedTime;
	float m_DownloadTimer;
	float m_NextErrorTime;
	int m_ErrorCount;
	public float m_MinTime;
	public float m_MaxTime;
	float m_BlinkTimer;
	public float m_BlinkTime;
	public GUIText m_BarDescription;
	public string m_ButtonText;
	public string m_DescriptionPrefix;
	public eDownloadType m_DownloadType;
	public AudioClip m_ErrorSound;
	bool m_Download;
	bool m_Error;
	bool m_Completed;
	bool m_ShowButton;
	public Color m_PartOne;
	public Color m_PartTwo;
	AudioSource m_ErrorSouce;
	public Texture m_DownloadTexture;
	Texture m_BaseTexture;
	public GameObject m_Laptop;
	public GameObject m_Arrow;
	public SCR_StoryPopup m_Popup;
	public bool isFinalPuzzle;
	bool m_ShowPopup;
	public GameObject m_FinalDoor;
	float finalDoorStartY;
	#endregion variables

	#region unity_methods
	// Use this for initialization
	void Start ()
	{
		m_PuzzleName = "Hack the laptop";
		// The GUI objects sit at the viewport origin so their pixel insets and offsets are plain
		// screen pixels, and the z values layer the background under the bar under the text.
		m_Bar.gameObject.transform.position = new Vector3( 0, 0, 3 );
		m_Background.gameObject.transform.position = new Vector3( 0, 0, 2 );
		m_BarDescription.gameObject.transform.position = new Vector3( 0, 0, 3.5f );
		m_BackgroundRect.width = Screen.width * 0.36132f;
		m_BackgroundRect.height = Screen.height * 0.04752f;
		m_BackgroundRect.x = Screen.width * 0.5f - m_BackgroundRect.width * 0.5f;
		m_BackgroundRect.y = Screen.height * 0.0f + ( m_BackgroundRect.height * 1 );
		// The bar and its growing copy start as the full background rect; only the copy's width
		// changes as the download runs.
		m_BarRect = m_BackgroundRect;
		m_CurrBarRect = m_BarRect;
		m_Background.pixelInset = m_BackgroundRect;
		// The background inset was assigned before y is zeroed here, so only the description
		// offset uses y 0, which puts the text at half the bar height above the screen bottom.
		m_BackgroundRect.y -= m_BackgroundRect.y;
		m_BarDescription.pixelOffset = m_BackgroundRect.center;
		m_Background.enabled = false;
		m_Bar.enabled = false;
		m_BarDescription.enabled = false;

		// Integer Random.Range excludes its maximum, so each download gets 1 to 4 errors.
		m_ErrorCount = Random.Range( 1, 5 );
		// For example m_MinTime 2 and m_MaxTime 5 give Range(4, 10), so 4 to 9, and times 30 gives
		// 120 to 270 seconds.
		m_DownloadTime = Random.Range( (int)m_MinTime * 2, (int)m_MaxTime * 2 );
		m_DownloadTime *= 30;
		CalcErrorTime();
		m_BaseTexture = m_Laptop.renderer.material.mainTexture;

		if( m_FinalDoor )
		     finalDoorStartY = m_FinalDoor.transform.position.y;

	}

	// Update is called once per frame
	void Update ()
	{
		if( m_Download )
		{
			m_Background.enabled = true;

			// With isFinalPuzzle set, every frame of the download takes the else branch, so its
			// bar never fills.
			if( !m_Error && !isFinalPuzzle )
			{
				m_DownloadTimer += Time.deltaTime;
				float percent = m_DownloadTimer / m_DownloadTime;
				m_CurrBarRect.width = m_BarRect.width * percent;
				m_Bar.pixelInset = m_CurrBarRect;

				if( m_DownloadTimer >= m_DownloadTime )
				{
					m_Completed = true;
					m_Download = false;
				}
				m_Bar.color = Color.Lerp( m_PartOne, m_PartTwo, percent );
				if( m_Bar.enabled == false )
				{
					m_Bar.enabled = true;
					m_BarDescription.enabled = true;
				}

				if( m_ErrorCount > 0 )
				{
					m_NextErrorTime -= Time.deltaTime;
					// When the countdown expires the error flag stops progress; the Repair button
					// is offered here only if the player is already inside the trigger, otherwise
					// OnTriggerEnter offers it.
					if( m_NextErrorTime <= 0 )
					{
						m_Error = true;
						m_ErrorSouce = SCR_AudioManager.Instance().PlaySound( m_ErrorSound, Vector3.zero, 0.5f, Time.timeScale, true, 1 );
						if( m_ShowButton == true )
							SCR_GameManager.Instance().GetPlayer().GetHud().ShowInteractButton( "Repair", RepairDownload );
					}
				}

				switch( m_DownloadType )
				{
					case ( eDownloadType.eDT_Percentage ):
					{
						// The percent format multiplies by 100, so 0.5 shows as 50.00%.
						m_BarDescription.text = m_DescriptionPrefix + " " + percent.ToString("00.00%") + " completed";
						break;
					}
					case ( eDownloadType.eDT_Time ):
					{
						m_BarDescription.text = m_DescriptionPrefix + " " + ( m_DownloadTime - m_DownloadTimer ).ToString( "0" ) + " seconds left";
						break;
					}
				}
			}
			else
			{
				m_BarDescription.text = "ERROR...PLEASE RECTIFY";
				m_BarDescription.material.color = Color.red;
				m_Bar.color = m_PartOne;
				m_BlinkTimer += Time.deltaTime;
				if( m_BlinkTimer >= m_BlinkTime )
				{
					m_BlinkTimer = 0;
					m_Bar.enabled = !m_Bar.enabled;
					m_BarDescription.enabled = !m_BarDescription.enabled;
				}
				if( isFinalPuzzle )
				{
					if( m_FinalDoor )
					{
						// The door rises 0.1 units per frame until it is 6.6 above its start
						// height.
						if( m_FinalDoor.transform.position.y <= finalDoorStartY + 6.6f )
							m_FinalDoor.transform.position += new Vector3( 0, .1f, 0 );
					}
				}
			}
		}
		else if( m_Completed && !m_PuzzleSolved )
		{
			m_BarDescription.text = "Completed";
			m_CompletedTime -= Time.deltaTime;
			if( m_CompletedTime <= 0 )
			{
				// Once the completion delay elapses the puzzle is marked solved, and
				// m_PuzzleSolved keeps this branch from running again.
				this.EndPuzzle();
				m_PuzzleSolved = true;
				m_Background.enabled = false;
				m_Bar.enabled = false;
				m_BarDescription.enabled = false;
				m_Laptop.renderer.material.mainTexture = m_BaseTexture;
				m_Arrow.SetActiveRecursively( false );
				if( m_Popup )
					m_ShowPopup = true;
			}
		}
	}
	void OnTriggerEnter( Collider col )
	{
		if( col.tag == "Player" )
		{
			// Before completion the button depends on state: start when idle, repair during an
			// error, none during normal progress; after completion only the data button, once the
			// popup is ready.
			if( !m_Completed )
			{
				m_ShowButton = true;
				if( !m_Error && !m_Download )
					SCR_GameManager.Instance().GetPlayer().GetHud().ShowInteractButton( "Start Download", StartDownload );
				else if( m_Error )
					SCR_GameManager.Instance().GetPlayer().GetHud().ShowInteractButton( "Repair", RepairDownload );
			}
			else if( m_ShowPopup )
				SCR_GameManager.Instance().GetPlayer().GetHud().ShowInteractButton( "Get Data", ShowPopup );
		}
	}
	void OnTriggerExit( Collider col )
	{
		if( col.tag == "Player" )
		{
			m_ShowButton = false;
			SCR_GameManager.Instance().GetPlayer().GetHud().HideInteractButton();
		}
	}
	#endregion unity_methods

	public bool StartDownload()
	{
		SCR_HUD hud = SCR_GameManager.Instance().GetPlayer().GetHud();
		m_BarDescription.font = hud.GetFont();
		m_BarDescription.material = m_BarDescription.font.material;
		m_Download = true;
		m_BarDescription.material.color = Color.white;
		SCR_GameManager.Instance().GetPlayer().GetHud().HideInteractButton();
		m_Laptop.renderer.material.mainTexture = m_DownloadTexture;
		return true;
	}
	public bool RepairDownload()
	{
		m_Error = false;
		m_ErrorCount--;
		CalcErrorTime();
		m_BarDescription.material.color = Color.white;
		SCR_GameManager.Instance().GetPlayer().GetHud().HideInteractButton();
		// Stops the error sound started in Update; the lowered m_ErrorCount and a new error time
		// drawn from the remaining time spread later errors over the rest of the download.
		m_ErrorSouce.Stop();
		return true;
	}
	public bool ShowPopup()
	{
		if( m_Popup )
		{
			m_Popup.Show();
			SCR_GameManager.Instance().GetPlayer().GetHud().ShowInteractButton( "Data Received", HidePopup );
		}
		return true;
	}
	public bool HidePopup()
	{
		if( m_Popup )
		{
			m_Popup.Hide();
		}
		return true;
	}

	void CalcErrorTime()
	{
		// The upper bound is the remaining time split among the remaining errors, e.g. 240 seconds
		// left and 4 errors gives 30 to 60 seconds.
		m_NextErrorTime = Random.Range( 30.0f, ( m_DownloadTime - m_DownloadTimer ) / m_ErrorCount );
	}

}
