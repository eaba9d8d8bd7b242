/*
 * Runs a three-digit code-breaking keypad drawn as screen GUI. A trigger child opens and closes it
 * through ShowPuzzle, Update slides the panel and turns touch or mouse presses into button
 * activations, and ButtonClicked fills the displayed digits. After every third digit CheckAnswers
 * colours each slot green, yellow or red. Three greens end the puzzle and open the door, while
 * repeated failures start a lockout whose bar drains before input is accepted again. m_CurrIndex,
 * shared by Update and ButtonClicked, marks the slot being entered.
 */
using UnityEngine;

public class SCR_Puzzle_Keypad : SCR_Puzzle_Base
{
	public SCR_Puzzle_Keypad_Keypad m_Keypad;
	//GUI Stuff
	public SCR_Menu04_Button[] m_Buttons;
	bool m_Highlighted;
	protected SCR_Menu04_Button m_ClickedButton;
	public GUITexture[] m_DisplayTextures;
	public GUIText[] m_DisplayTexts;
	int[] m_DisplayInts;
	int[] m_Answers;
	int m_CurrIndex;
	Texture m_WrongTex;
	Texture m_CloseTex;
	Texture m_CorrectTex;
	bool m_ShowPuzzle;
	public GameObject m_Holder;
	public AudioClip m_ButtonPressed;
	public SCR_SecretDoor m_Door;
	public float m_WaitTimer;
	int m_FailCount;
	public GUITexture m_Bar;
	public GUITexture m_BarHolder;
	public float m_WaitTime = 60;
	/// <summary>
	/// Failed checks allowed before a lockout of m_WaitTime seconds; the count resets when the
	/// lockout ends.
	/// </summary>
	public int m_MaxFailCount = 4;
	
	public Vector3 m_ShowPosition = Vector3.zero;
	public Vector3 m_HidePosition = new Vector3( 0.0f, 1.0f, 0.0f );
	/// <summary>
	/// Slide speed factor; movement each frame scales with the remaining distance, so the panel
	/// eases in and out.
	/// </summary>
	float m_Speed = 3.0f;

	#region unity methods
	// Use this for initialization
	void Start ()
	{
		Debug.Log( "PUZZLE START" );
		m_PuzzleName = "Hack the keypad";
		Rect rect;
		rect = new Rect();
		rect.width = Screen.width * 0.43164f;
		rect.height = Screen.height * 0.72981f;
		rect.x = Screen.width * 0.5f - rect.width * 0.5f;
		rect.y = Screen.height * 0.5f - rect.height * 0.5f;
		// The holder panel is centred at about 43% by 73% of the screen, and all buttons and
		// displays are placed relative to its inset.
		m_Holder.guiTexture.pixelInset = rect;

		rect.height = Screen.height * 0.05f;
		// The lockout bar is a 5%-high strip directly below the panel.
		rect.y -= rect.height;
		m_Bar.pixelInset = rect;
		m_BarHolder.pixelInset = rect;

		rect.width = Screen.width * 0.09716f;
		rect.height = Screen.height * 0.11523f;
		// Buttons 0 to 8 form three rows of three from the top, and button 9 sits alone in the
		// middle of a bottom row.
		rect.x = Screen.width * 0.02832f + m_Holder.guiTexture.pixelInset.x; rect.y = Screen.height * 0.46028f + m_Holder.guiTexture.pixelInset.y; m_Buttons[0].SetRect( rect );
		rect.x = Screen.width * 0.16113f + m_Holder.guiTexture.pixelInset.x; m_Buttons[1].SetRect( rect );
		rect.x = Screen.width * 0.29736f + m_Holder.guiTexture.pixelInset.x; m_Buttons[2].SetRect( rect );
		rect.x = Screen.width * 0.02832f + m_Holder.guiTexture.pixelInset.x; rect.y = Screen.height * 0.31901f + m_Holder.guiTexture.pixelInset.y; m_Buttons[3].SetRect( rect );
		rect.x = Screen.width * 0.16113f + m_Holder.guiTexture.pixelInset.x; m_Buttons[4].SetRect( rect );
		rect.x = Screen.width * 0.29736f + m_Holder.guiTexture.pixelInset.x; m_Buttons[5].SetRect( rect );
		rect.x = Screen.width * 0.02832f + m_Holder.guiTexture.pixelInset.x; rect.y = Screen.height * 0.17838f + m_Holder.guiTexture.pixelInset.y; m_Buttons[6].SetRect( rect );
		rect.x = Screen.width * 0.16113f + m_Holder.guiTexture.pixelInset.x; m_Buttons[7].SetRect( rect );
		rect.x = Screen.width * 0.29736f + m_Holder.guiTexture.pixelInset.x; m_Buttons[8].SetRect( rect );
		rect.x = Screen.width * 0.16113f + m_Holder.guiTexture.pixelInset.x; rect.y = Screen.height * 0.03776f + m_Holder.guiTexture.pixelInset.y; m_Buttons[9].SetRect( rect );

		rect.width = Screen.width * 0.09814f;
		rect.height = Screen.height * 0.11783f;
		rect.x = Screen.width * 0.06054f + m_Holder.guiTexture.pixelInset.x; rect.y = Screen.height * 0.59505f + m_Holder.guiTexture.pixelInset.y; m_DisplayTextures[0].pixelInset = rect;
		rect.x = Screen.width * 0.16503f + m_Holder.guiTexture.pixelInset.x; m_DisplayTextures[1].pixelInset = rect;
		rect.x = Screen.width * 0.27490f + m_Holder.guiTexture.pixelInset.x; m_DisplayTextures[2].pixelInset = rect;
		m_DisplayTexts[0].pixelOffset = m_DisplayTextures[0].pixelInset.center;
		m_DisplayTexts[0].material.color = Color.black;
		m_DisplayTexts[1].pixelOffset = m_DisplayTextures[1].pixelInset.center;
		m_DisplayTexts[1].material.color = Color.black;
		m_DisplayTexts[2].pixelOffset = m_DisplayTextures[2].pixelInset.center;
		m_DisplayTexts[2].material.color = Color.black;
	
		for( int i = 0; i < m_Buttons.Length; i++ )
		{
			// Each button's number component gets a back reference to this puzzle.
			m_Buttons[i].GetComponent<SCR_Menu04_Button_PuzzleNumber>().m_Keypad = this;
		}
		m_DisplayInts = new int[3];
		m_DisplayInts[0] = 0;
		m_DisplayInts[1] = 0;
		m_DisplayInts[2] = 0;
		m_Answers = new int[3];
		// Three distinct digits from 0 to 9, since integer Random.Range excludes 10; the loops
		// redraw until they differ.
		m_Answers[0] = Random.Range( 0, 10 );
		m_Answers[1] = Random.Range( 0, 10 );
		while( m_Answers[1] == m_Answers[0] )
			m_Answers[1] = Random.Range( 0, 10 );
		m_Answers[2] = Random.Range( 0, 10 );
		while( m_Answers[2] == m_Answers[1] || m_Answers[2] == m_Answers[0] )
			m_Answers[2] = Random.Range( 0, 10 );
		ShowPuzzle( false );
	}
	
	// Update is called once per frame
	void Update ()
	{
		if( m_WaitTimer > 0 )
		{
			m_WaitTimer -= Time.deltaTime;
			Rect rect = m_Bar.pixelInset;
			// The bar shrinks in proportion to the remaining lockout, e.g. 30 of 60 seconds left
			// gives half the holder width.
			rect.width = m_BarHolder.pixelInset.width * ( m_WaitTimer / m_WaitTime );
			m_Bar.pixelInset = rect;
			if( m_WaitTimer <= 0 )
			{
				m_FailCount = 0;
			}
		}
		if( m_ShowPuzzle )
		{
			m_Holder.transform.Translate( -Vector3.up * Time.deltaTime * Vector3.Distance( m_Holder.transform.position, m_ShowPosition ) * m_Speed );
			// A slot that already shows its answer is skipped, so correct digits left from the
			// last attempt need no re-entry; passing the third slot triggers a check.
			if( m_DisplayInts[m_CurrIndex] == m_Answers[m_CurrIndex] )
			{
				m_CurrIndex++;
				if( m_CurrIndex > 2 )
				{
					m_CurrIndex = 0;
					CheckAnswers();
				}
			}
			for( int i = 0; i < m_DisplayTextures.Length; i++ )
			{
				Color color = m_DisplayTextures[i].color;
				// Only alpha is rewritten here, so the colour set by CheckAnswers stays while the
				// current slot is drawn brighter.
				if( i == m_CurrIndex )
					color.a = 0.5f;
				else
					color.a = 0.25f;
				m_DisplayTextures[i].color = color;
			}
			// While a lockout runs, presses are ignored.
			if( m_WaitTimer <= 0 )
			{
				if( Input.touchCount == 1 )
				{
					m_Highlighted = true;
					Touch touch = Input.GetTouch(0);
					Vector2 position = touch.position;
					
					m_Highlighted = false;
					for( int j = 0; j < m_Buttons.Length; j++ )
					{
						if( m_Buttons[j].m_ButtonRect.Contains( position ) && m_Buttons[j].gameObject.active == true )
						{
							if( m_Buttons[j].IsHighlighted() == false )
							{
								SCR_AudioManager.Instance().PlaySound( m_ButtonPressed, Vector3.zero, 1.0f, 1.0f );
							}
							m_ClickedButton = m_Buttons[j];
							m_Buttons[j].Highlight( true );
							m_Highlighted = true;
						}
						else if( m_Buttons[j].m_Debug == false )
						{
							m_Buttons[j].Highlight( false );
						}
					}
				}
				if( Input.GetMouseButton(0) )
				{
					m_Highlighted = false;
					Vector2 mousePosition = Input.mousePosition;
					for( int i = 0; i < m_Buttons.Length; i++ )
					{
						if( m_Buttons[i].m_ButtonRect.Contains( mousePosition ) && m_Buttons[i].gameObject.active == true )
						{
							if( m_Buttons[i].IsHighlighted() == false )
							{
								SCR_AudioManager.Instance().PlaySound( m_ButtonPressed, Vector3.zero, 1.0f, 1.0f );
							}
							m_ClickedButton = m_Buttons[i];
							m_Buttons[i].Highlight( true );
							m_Highlighted = true;
						}
						else if( m_Buttons[i].m_Debug == false )
						{
							m_Buttons[i].Highlight( false );
						}
					}
				}
				
				// A button activates when the mouse is released, using the last button found under
				// the pointer.
				if( m_Highlighted == true && Input.GetMouseButton( 0 ) == false )
				{
					m_Highlighted = false;
					
					m_ClickedButton.Activate();
				}
			}
			for( int i = 0; i < m_DisplayInts.Length; i++ )
			{
				m_DisplayTexts[i].text = m_DisplayInts[i].ToString();
			}
		}
		else
		{
			m_Holder.transform.Translate( Vector3.up * Time.deltaTime * Vector3.Distance( m_Holder.transform.position, m_HidePosition ) * m_Speed );
		}
	}
	#endregion unity methods

	public void ButtonClicked( int val )
	{

		// Stores the digit in the current slot and moves on; after the third slot the index wraps
		// to 0 and the attempt is checked.
		m_DisplayInts[m_CurrIndex] = val;
		m_CurrIndex++;
		if( m_CurrIndex > 2 )
		{
			m_CurrIndex = 0;
			CheckAnswers();
		}
	}

	void CheckAnswers()
	{
		int matched = 0;
		for( int i = 0; i < m_DisplayInts.Length; i++ )
		{
			// Answers are distinct, so at most one j matches; red is written for each miss and
			// replaced when a match breaks the loop. E.g. answers 3,7,1 with input 7,7,1 give
			// yellow, green, green and a failed check.
			for( int j = 0; j < m_Answers.Length; j++ )
			{
				if( m_DisplayInts[i] == m_Answers[j] )
				{
					if( i == j )
					{
						matched++;
						m_DisplayTextures[i].color = Color.green;
						break;
					}
					else
					{
						m_DisplayTextures[i].color = Color.yellow;
						break;
					}
				}
				else
					m_DisplayTextures[i].color = Color.red;
			}
		}
		if( matched == 3 )
		{
			EndPuzzle();
		}
		else
		{
			m_FailCount++;
			// E.g. with m_MaxFailCount 4 the fourth failure starts the lockout.
			if( m_FailCount >= m_MaxFailCount )
			{
				m_WaitTimer = m_WaitTime;
			}
		}
	}

	public override void EndPuzzle ()
	{
		base.EndPuzzle ();
		ShowPuzzle( false );
		// Disabling the trigger collider stops the player reopening the solved keypad.
		m_Keypad.enabled = false;
		m_Keypad.collider.enabled = false;
		if( m_Door )
			m_Door.Open();
	}

	public void ShowPuzzle( bool show )
	{
		m_ShowPuzzle = show;
		for( int i = 0; i < m_Buttons.Length; i++ )
		{
			// Clears each button's clicked flag whenever the panel is shown or hidden.
			m_Buttons[i].m_Clicked = false;
		}
	}
}
