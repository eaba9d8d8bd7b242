using UnityEngine;

/// <summary>
/// The Extras page's display (a GUITexture object). It shows picture pos of m_Textures; the
/// page's arrows move pos, which stays within the pictures.
/// </summary>
public class SCR_Display_Extras : MonoBehaviour
{
	public int pos = 0;
	public Texture[] m_Textures;

	void Update()
	{
		pos = Mathf.Clamp( pos, 0, m_Textures.Length - 1 );
		guiTexture.texture = m_Textures[pos];
	}
}
