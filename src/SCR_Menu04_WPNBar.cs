using UnityEngine;

public class SCR_Menu04_WPNBar : MonoBehaviour {

	public Texture[] m_Textures;

	/// <summary>
	/// Throws IndexOutOfRangeException unless texture is a valid index into m_Textures.
	/// </summary>
	public void SwitchTexture(int texture)
	{
		guiTexture.texture = m_Textures[texture];
	}
}
