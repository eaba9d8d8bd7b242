using UnityEngine;

/// <summary>
/// Pickup feedback: a copy of the indicator prefab (an object with a GUIText and a GUITexture)
/// shows a text and the picture of its indicator type at a screen point for a time, then destroys
/// itself.
/// </summary>
public class SCR_TextIndicator : MonoBehaviour
{
	/// <summary>
	/// One picture per eIndicatorTypes value; eIT_Max shows no picture.
	/// </summary>
	public Texture[] m_IndicatorTextures;

	private float m_ShowTimer = 0.0f;
	private bool m_Showing = false;

	void Update()
	{
		if( m_Showing )
		{
			m_ShowTimer -= Time.deltaTime;
			if( m_ShowTimer <= 0.0f )
			{
				m_Showing = false;
				Destroy( gameObject );
			}
		}
	}

	/// <summary>
	/// Shows text centred on the screen point pos (y up from the bottom) for time seconds, with the
	/// type's picture just above it. The grenade type tells which grenade an eIT_Grenade pickup
	/// gave; the picture is the type's own.
	/// </summary>
	public void ShowIndicator( string text, float time, Vector2 pos, eIndicatorTypes type, eGrenadeTypes grenadeType )
	{
		guiText.text = text;
		guiText.pixelOffset = pos;

		int index = (int)type;
		if( index >= 0 && index < m_IndicatorTextures.Length && m_IndicatorTextures[index] != null )
		{
			Texture tex = m_IndicatorTextures[index];
			guiTexture.texture = tex;
			guiTexture.pixelInset = new Rect( pos.x - tex.width * 0.5f, pos.y, tex.width, tex.height );
			guiTexture.enabled = true;
		}
		else
		{
			guiTexture.enabled = false;
		}

		m_ShowTimer = time;
		m_Showing = true;
	}
}
