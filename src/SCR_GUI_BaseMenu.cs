using UnityEngine;

/// <summary>
/// Base for flat pages. SCR_GUI_Menu_Controller calls SetupMenu every time it shows a page.
/// </summary>
public class SCR_GUI_BaseMenu : MonoBehaviour
{
	public GUITexture m_Background;

	/// <summary>
	/// Initilizes GUI components to fit larger screen sizes
	/// </summary>
	public virtual void SetupMenu()
	{

	}
}
