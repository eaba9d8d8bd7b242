using UnityEngine;

/// <summary>
/// No behaviour beyond SCR_Puzzle_Base; Start and Update are empty.
/// </summary>
public class SCR_Puzzle_LargeNumpad : SCR_Puzzle_Base
{

	#region unity methods
	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}
	#endregion unity methods
}
