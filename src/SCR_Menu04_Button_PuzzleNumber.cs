/// <summary>
/// Sends its own m_ButtonNumber to the linked keypad when pressed; Setup only runs the base
/// version.
/// </summary>
public class SCR_Menu04_Button_PuzzleNumber : SCR_Menu04_Button 
{
		public SCR_Puzzle_Keypad	m_Keypad;
		public int					m_ButtonNumber;
	
		public override void Setup()
		{
			base.Setup();
		}
		
		public override void Activate()
		{
			// do the base version of activate
			base.Activate();
			m_Keypad.ButtonClicked(m_ButtonNumber);
			
			
		}
}
