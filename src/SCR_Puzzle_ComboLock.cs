using UnityEngine;

public class SCR_Puzzle_ComboLock : SCR_Puzzle_Base {

	public GameObject m_Wheel;
	public GameObject m_Indicator;

	Camera m_Camera;
	GUIText text;
	int[] AnswerValues;
	bool[] correct;
	float[] howClose;
	int currentChoice;

	float checkTimer = 0;
	public float checkTime;

	#region Awake
	void Awake()
	{
		m_Camera = Camera.mainCamera;
		
		text = GameObject.Find("GUIText").guiText;
		AnswerValues = new int[3];
		correct = new bool[3];
		howClose = new float[3];
	}
	#endregion
	
	#region Update
	void Update()
	{
		float cross = Vector3.Dot(m_Camera.transform.right, m_Wheel.transform.forward); 
		
		// Folds 0–180 into 0–360 using which side the wheel faces, then scales by 0.1: 275°
		// becomes 27.5, read as 27.
		float heldAngle = Vector3.Angle(m_Camera.transform.up, m_Wheel.transform.forward);
		if(cross < 0) {
			heldAngle = 360 - heldAngle;
		}
		heldAngle *= 0.1f;

		text.text = ((int)heldAngle).ToString() +
			"--" + AnswerValues[0] +
			"--" + AnswerValues[1] +
			"--" + AnswerValues[2];

		// Any touch restarts checkTimer, so an answer is checked only after the wheel is left
		// still for checkTime. It counts real time: ActivatePuzzle has paused the game.
		if(Input.touchCount == 1) {
			checkTimer = Time.realtimeSinceStartup;

			Vector2 swipeDir = Vector2.zero;

			Touch currentTouch = Input.GetTouch(0);

			swipeDir = (Input.GetTouch(0).deltaPosition) * 0.5f;
			// Horizontal swipes turn the wheel opposite ways above and below the middle, and
			// vertical swipes left and right of it, so a circular drag turns it one way. The
			// wheel turns in the view, about the camera's axis, half a degree a pixel.
			if(currentTouch.position.y > Screen.height * 0.5f) {
				m_Wheel.transform.RotateAround(-m_Camera.transform.forward, Mathf.Deg2Rad * swipeDir.x);
			}
			else {
				m_Wheel.transform.RotateAround(m_Camera.transform.forward, Mathf.Deg2Rad * swipeDir.x);
			}

			if(currentTouch.position.x > Screen.width * 0.5f) {
				m_Wheel.transform.RotateAround(m_Camera.transform.forward, Mathf.Deg2Rad * swipeDir.y);
			}
			else  {
				m_Wheel.transform.RotateAround(-m_Camera.transform.forward, Mathf.Deg2Rad * swipeDir.y);
			}

			howClose[0] = 0;
			howClose[1] = 0;
			howClose[2] = 0;
		}

		float howBad = Mathf.Abs(heldAngle - AnswerValues[currentChoice]);
		howClose[currentChoice] = howBad;

		if(howBad == 0) {
			m_Indicator.renderer.material.color = Color.green;
		}
		else {
			// Lerp clamps its factor: a gap of 4 or less shows yellow and 8 or more shows red.
			m_Indicator.renderer.material.color = Color.Lerp(Color.yellow, Color.red, (howBad - 4) * 0.25f);
		}

		if(Time.realtimeSinceStartup - checkTimer >= checkTime) {
			CheckAnswer((int)heldAngle);
		}
	}
	#endregion

	#region CheckAnswer
	/// <summary>
	/// Keeps checking every frame until the next touch; a match moves on to the next number, and
	/// the third match ends and closes the puzzle.
	/// </summary>
	void CheckAnswer(int angle)
	{
		if(angle == AnswerValues[currentChoice]) {
			correct[currentChoice] = true;
			currentChoice += 1;
			if(currentChoice == 3) {
				EndPuzzle();
				ClosePuzzle();
			}
		}
	}
	#endregion

	#region OnGUI
	void OnGUI()
	{
		Rect rect = new Rect(0,0,100,100);
		GUI.Label(rect,howClose[currentChoice].ToString());
		rect.x += 100;
		GUI.Label(rect, correct[1].ToString());
		rect.x += 100;
		GUI.Label(rect, correct[2].ToString());
	}
	#endregion
	
	#region StartPuzzle
	public override void StartPuzzle()
	{
		base.StartPuzzle();

		currentChoice = 0;

		//place the wheel in the face of the player
		m_Wheel.transform.position = (m_Camera.transform.position + m_Camera.transform.forward * 1);
		m_Wheel.transform.up = -m_Camera.transform.forward;

		// The indicator sits 0.1 further from the camera than the wheel.
		m_Indicator.transform.position = (m_Camera.transform.position + m_Camera.transform.forward * 1.1f);
		m_Indicator.transform.up = -m_Camera.transform.forward;

		//set the answer values
		AnswerValues = new int[3];
		// Int Random.Range excludes the maximum, so answers are 0 to 35, matching the 0–36 dial
		// scale; re-rolls use 1 to 35.
		AnswerValues[0] = Random.Range(0,36);
		AnswerValues[1] = Random.Range(0,36);
		AnswerValues[2] = Random.Range(0,36);

		// The three answers are kept distinct.
		while(AnswerValues[1] == AnswerValues[0]) {
			AnswerValues[1] = Random.Range(1,36);
		}

		while(AnswerValues[2] == AnswerValues[1] || AnswerValues[2] == AnswerValues[0]) {
			AnswerValues[2] = Random.Range(1,36);
		}

		correct = new bool[3];
	}
	#endregion

	#region ClosePuzzle
	public override void ClosePuzzle()
	{
		base.ClosePuzzle();
	}
	#endregion

	#region EndPuzzle
	public override void EndPuzzle()
	{
		base.EndPuzzle();
	}
	#endregion
}
