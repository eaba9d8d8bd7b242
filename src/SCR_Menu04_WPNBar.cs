using UnityEngine;

public class SCR_Menu04_WPNBar : MonoBehaviour {

	public Texture[] m_Textures;

	/// <summary>
	/// Throws IndexOutOfRangeException unless textureIndex is a valid index into m_Textures.
	/// </summary>
	public void SwitchTexture(int textureIndex)
	{
		guiTexture.texture = m_Textures[textureIndex];
	}
}
