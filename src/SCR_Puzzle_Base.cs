/*
 * Base for puzzles. StartPuzzle clears the win flag, EndPuzzle awards m_PointsFromSolve to the
 * player once, and ClosePuzzle hides the puzzle, calls the game manager's Pause and ends the level
 * only if win was set.
 */
using UnityEngine;

public abstract class SCR_Puzzle_Base : MonoBehaviour {
	
	protected bool win;

	public int m_PointsFromSolve;
	public bool m_PuzzleSolved;
	public string m_PuzzleName;

	#region Awake
	void Awake()
	{
	
	}
	#endregion
	
	#region Update
	void Update()
	{
	
	}
	#endregion

	#region StartPuzzle
	public virtual void StartPuzzle()
	{
		win = false;
	}
	#endregion

	#region EndPuzzle
	public virtual void EndPuzzle()
	{
		// The solved flag keeps repeated calls from awarding points twice.
		if(!m_PuzzleSolved) {
			m_PuzzleSolved = true;
			SCR_GameManager.Instance().GetPlayer().ModifyScore(m_PointsFromSolve);
		}
	}
	#endregion

	#region ClosePuzzle
	public virtual void ClosePuzzle()
	{
		gameObject.active = false;
		SCR_GameManager.Instance().Pause();

		if(win) {
			SCR_GameManager.Instance().EndLevel(false);
		}
	}
	#endregion
}
