using UnityEngine;
/// <summary>
/// Immediate-mode GUI code pad with three slots and digits 1-6. Each slot is drawn as Correct,
/// WrongPos or Wrong after a check, and TryAgain gives further rounds.
/// </summary>
public class SCR_Puzzle_Numpad : SCR_Puzzle_Base
{
	#region local variables
	public GUISkin m_CustomSkin;
	float m_HalfHeight;
	float m_HalfWidth;
	
	int[] Values;	//users inputted numbers
	int[] AnswerValues;	//the answers
	int[] CorrectOnes;	//0 = wrong, 1 = right val wrong pos, 2 = right val right poss
	
	int m_CurrentInputIndex;
	
	int m_AttemptsLeft;
	#endregion local variables

	#region audio
	public AudioClip m_ButtonPress;
	public AudioClip m_FailSound;
	#endregion audio

	#region ambient sounds
	public AudioClip m_Ambient;
	#endregion ambient sounds

	bool CanInput;

	GameObject m_BG;

	#region unity methods
	// Use this for initialization (in Awake: ActivatePuzzle calls StartPuzzle before Start runs)
	void Awake ()
	{
		// The first child is the background, shown only while the puzzle runs. The object needs at
		// least one child.
		m_BG = transform.GetChild(0).gameObject;
		m_BG.active = false;

		m_HalfWidth = Screen.width * 0.5f;	//storing half so as to make the rest of the draw calls faster
		m_HalfHeight = Screen.height * 0.5f;	//see above

		Values = new int[3];
		Values[0] = 0;
		Values[1] = 0;
		Values[2] = 0;

		AnswerValues = new int[3];
		// StartPuzzle replaces these with random digits, and SetAnswers can overwrite them.
		AnswerValues[0] = 5;
		AnswerValues[1] = 2;
		AnswerValues[2] = 3;	//constant test case

		CorrectOnes = new int[3];
		CorrectOnes[0] = 0;
		CorrectOnes[1] = 0;
		CorrectOnes[2] = 0;

		m_CurrentInputIndex = 0;

		CanInput = true;
		win = false;

		// TryAgain only closes the puzzle once this drops below 0, so from 3 the player gets four
		// checks in all.
		m_AttemptsLeft = 3;
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}

	void OnGUI()
	{
		//storing the size of the buton
		float bButton = 100;
		float bButtonPadding = 50;

		GUI.skin = m_CustomSkin;
		
		// Buttons are 100 px. The columns start at halfW-150, halfW-50 and halfW+50. Rows, top
		// down: indicator at halfH-250, entered values at halfH-150, then buttons at halfH-50 and
		// halfH+50.
		Rect ButtonRect = new Rect( m_HalfWidth - ( bButtonPadding + bButton ), m_HalfHeight - bButtonPadding, 100, 100 );	//base x rect
		if( CanInput )
		{
			//drawing the indicator, showing where the user is changing the values
			switch( m_CurrentInputIndex ) //base x works here too by using it as an offset
			{
			case 0: ButtonRect.x = m_HalfWidth - ( bButtonPadding + bButton ); break;	//x begins at the half screen minus half the size of the input buttons
			case 1: ButtonRect.x = m_HalfWidth - bButtonPadding; break;		//as above, just subtraction has been replaced with different operator
			case 2: ButtonRect.x = m_HalfWidth + bButtonPadding; break;		//see above
			}
			ButtonRect.y = m_HalfHeight - ( bButtonPadding + ( bButton*2 ) );
			GUI.Label( ButtonRect, string.Empty, "Indicator" );
					
			//this will be used to check the users input,
			//lets start incrementing the user input 
			if( CorrectOnes[ m_CurrentInputIndex ] == 2 )
			{
				m_CurrentInputIndex++;
				if( m_CurrentInputIndex == 3 )
				{
					//check the values...
					CheckValues();
				}
			}

			ButtonRect.x = m_HalfWidth - ( bButtonPadding + bButton );
			ButtonRect.y = m_HalfHeight - bButtonPadding;	
			// Each button writes its digit to the current slot and advances. The third entry
			// triggers the check.
			if( GUI.Button( ButtonRect, "1" ) )
			{
				audio.PlayOneShot( m_ButtonPress );
				Values[ m_CurrentInputIndex ] = 1;
				m_CurrentInputIndex++;
				if( m_CurrentInputIndex == 3 )
				{
					//check the values...
					CheckValues();
				}
			}
			ButtonRect.x = m_HalfWidth - bButtonPadding;
			if( GUI.Button( ButtonRect, "2" ) )
			{
				audio.PlayOneShot( m_ButtonPress );
				Values[ m_CurrentInputIndex ] = 2;
				m_CurrentInputIndex++;
				if( m_CurrentInputIndex == 3 )
				{
					//check the values...
					CheckValues();
				}
			}
			ButtonRect.x = m_HalfWidth + bButtonPadding;
			if( GUI.Button( ButtonRect, "3" ) )
			{
				audio.PlayOneShot( m_ButtonPress );
				Values[ m_CurrentInputIndex ] = 3;
				m_CurrentInputIndex++;
				if( m_CurrentInputIndex == 3 )
				{
					//check the values...
					CheckValues();
				}
			}
			ButtonRect.x = m_HalfWidth - ( bButtonPadding + bButton );
			ButtonRect.y = m_HalfHeight + bButtonPadding;
			if( GUI.Button( ButtonRect, "4" ) )
			{
				audio.PlayOneShot( m_ButtonPress );
				Values[ m_CurrentInputIndex ] = 4;
				m_CurrentInputIndex++;
				if( m_CurrentInputIndex == 3 )
				{
					//check the values...
					CheckValues();
				}
			}
			ButtonRect.x = m_HalfWidth - bButtonPadding;
			if( GUI.Button( ButtonRect, "5" ) )
			{
				audio.PlayOneShot( m_ButtonPress );
				Values[ m_CurrentInputIndex ] = 5;
				m_CurrentInputIndex++;
				if( m_CurrentInputIndex == 3 )
				{
					//check the values...
					CheckValues();
				}
			}
			ButtonRect.x = m_HalfWidth + bButtonPadding;
			if( GUI.Button( ButtonRect, "6" ) )
			{
				audio.PlayOneShot( m_ButtonPress );
				Values[ m_CurrentInputIndex ] = 6;
				m_CurrentInputIndex++;
				if( m_CurrentInputIndex == 3 )
				{
					//check the values...
					CheckValues();
				}
			}
		}
		else if( win == false)
		{	//if we cant input and haven't won... then we haven't got the exact numbers in the correct positions,
			//so we want to give the player the option to try a new combo
		
			//the button spans the three number places
			ButtonRect.width = bButton * 3;
			// Values and CorrectOnes are kept across a retry, so correct slots stay filled and get
			// skipped.
			if( GUI.Button( ButtonRect, "TryAgain" ) )
			{
				CanInput = true;
				m_CurrentInputIndex = 0;
				
				m_AttemptsLeft--;
				if( m_AttemptsLeft < 0 )
				{
					ClosePuzzle();
				}
			}
			
		}
		
		//drawing the entered values over the indicator row, coloured by how correct they are
		ButtonRect.width = bButton;
		ButtonRect.y = m_HalfHeight - ( bButton + bButtonPadding );
		
		ButtonRect.x = m_HalfWidth - ( bButtonPadding + bButton );
		if( CorrectOnes[0] == 2 )
		{
			GUI.Label( ButtonRect, Values[0].ToString(), "Correct" );
		}
		else if( CorrectOnes[0] == 1 )
		{
			GUI.Label( ButtonRect, Values[0].ToString(), "WrongPos" );
		}
		else{

			GUI.Label( ButtonRect, Values[0].ToString(), "Wrong" );
		}
		ButtonRect.x = m_HalfWidth - bButtonPadding;
		if( CorrectOnes[1] == 2 )
		{
			GUI.Label( ButtonRect, Values[1].ToString(), "Correct" );
		}
		//see above
		else if( CorrectOnes[1] == 1 )
		{
			GUI.Label( ButtonRect, Values[1].ToString(), "WrongPos" );
		}
		else{
			
			GUI.Label( ButtonRect, Values[1].ToString(), "Wrong" );
		}
		ButtonRect.x = m_HalfWidth + bButtonPadding;
		if( CorrectOnes[2] == 2 )
		{
			GUI.Label( ButtonRect, Values[2].ToString(), "Correct" );
		}
		else if( CorrectOnes[2] == 1 )
		{
			GUI.Label( ButtonRect, Values[2].ToString(), "WrongPos" );
		}
		else{

			GUI.Label( ButtonRect, Values[2].ToString(), "Wrong" );
		}
		
	}
	#endregion unity methods

	public void SetAnswers( int a, int b, int c )
	{
		AnswerValues[0] = a;
		AnswerValues[1] = b;
		AnswerValues[2] = c;
	}

	void CheckValues()
	{
		CanInput = false;	//we dont want to be checking the same values n stuff
		
		// Answer 5-2-3 against entry 2-2-6 gives 1, 2, 0.
		for( int i = 0; i < 3; ++i )
		{
			//the current value will loop through all the answers
			//and check if its correct, wrong, or in the wrong place
			CorrectOnes[i] = 0;
			if( Values[i] == AnswerValues[i] )
			{
				//value correct, place correct
				CorrectOnes[i] = 2;
			}
			else{
				//right number, wrong place
				for( int j = 0; j < 3; j++ )
				{
					if( Values[i] == AnswerValues[j] )
					{
						CorrectOnes[i] = 1;
					}
				}
			}
		}
		
		if( CorrectOnes[0] == 2 && CorrectOnes[1] == 2 && CorrectOnes[2] == 2 )
		{
			win = true;
			ClosePuzzle();
		}else{
			// A failed check only plays the sound; the attempt is counted when TryAgain is
			// pressed.
			audio.PlayOneShot( m_FailSound );
		}
	}

	/// <summary>
	/// Resets all input state and draws three distinct digits 1-6 (the max of 7 is excluded).
	/// Fetches m_BG again in case this runs before Awake.
	/// </summary>
	public override void StartPuzzle ()
	{
		base.StartPuzzle ();
		if( m_BG == null )
		{
			m_BG = transform.GetChild(0).gameObject;
		}
		m_BG.active = true;
		{
			Values = new int[3];
			Values[0] = 0;
			Values[1] = 0;
			Values[2] = 0;
			
			AnswerValues = new int[3];
			AnswerValues[0] = Random.Range( 1, 7 );
			AnswerValues[1] = Random.Range( 1, 7 );
			AnswerValues[2] = Random.Range( 1, 7 );
			while( AnswerValues[1] == AnswerValues[0] )
				AnswerValues[1] = Random.Range( 1, 7 );
			while( AnswerValues[2] == AnswerValues[1] || AnswerValues[2] == AnswerValues[0] )
				AnswerValues[2] = Random.Range( 1, 7 );
			
			CorrectOnes = new int[3];
			CorrectOnes[0] = 0;
			CorrectOnes[1] = 0;
			CorrectOnes[2] = 0;
			
			m_CurrentInputIndex = 0;
			
			CanInput = true;
			m_AttemptsLeft = 3;
		}
	}

	/// <summary>
	/// m_BG is assigned in Awake or StartPuzzle and must exist here.
	/// </summary>
	public override void EndPuzzle ()
	{
		base.EndPuzzle ();

		CanInput = false;
		m_BG.active = false;
	}

}	
