/*
 * Trigger on a child of the keypad puzzle that opens the parent's panel when an object named
 * Player enters and closes it when it leaves.
 */
using UnityEngine;

public class SCR_Puzzle_Keypad_Keypad : MonoBehaviour
{

	#region unity methods
	#endregion unity methods

	void OnTriggerEnter( Collider col )
	{
		if( col.name == "Player" )
		{
			transform.parent.GetComponent<SCR_Puzzle_Keypad>().ShowPuzzle( true );
		}
	}

	void OnTriggerExit( Collider col )
	{
		if( col.name == "Player" )
		{
			transform.parent.GetComponent<SCR_Puzzle_Keypad>().ShowPuzzle( false );
		}
	}
}
