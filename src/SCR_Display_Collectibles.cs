using UnityEngine;

/// <summary>
/// The Collectibles page's display (a GUITexture object). It shows entry pos: the picture of
/// collectible pos once it has been found (saved in "collectiblesArray", one per level), else
/// m_LockedTexture. The page's arrows move pos, which stays within the entries.
/// </summary>
public class SCR_Display_Collectibles : MonoBehaviour
{
	public int pos = 0;
	public Texture[] m_Textures;
	public Texture m_LockedTexture;

	void Update()
	{
		pos = Mathf.Clamp( pos, 0, m_Textures.Length - 1 );

		bool[] found = PlayerPrefsX.GetBoolArray( SCR_Constants.c_CollectiblesUnlockArray, false, SCR_Constants.c_NumberOfLevels );
		if( pos < found.Length && found[pos] )
		{
			guiTexture.texture = m_Textures[pos];
		}
		else
		{
			guiTexture.texture = m_LockedTexture;
		}
	}
}
