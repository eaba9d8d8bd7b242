using UnityEngine;

/// <summary>
/// A touch stick on a GUITexture object. A touch that lies inside its rect takes hold of it and
/// keeps hold while it moves, also outside the rect, until it ends. GetPosition is that touch's
/// offset from the rect's centre in half-sizes of the rect, each axis clamped to -1..1, and zero
/// while no touch holds the stick.
/// </summary>
public class SCR_Joystick : MonoBehaviour
{
	private Rect m_Rect;
	private int m_FingerId = -1;
	private Vector2 m_Position = Vector2.zero;

	void Awake()
	{
		m_Rect = guiTexture.pixelInset;
	}

	void Update()
	{
		bool held = false;

		foreach(Touch touch in Input.touches)
		{
			if(touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled)
			{
				continue;
			}

			if(touch.fingerId == m_FingerId || (m_FingerId == -1 && m_Rect.Contains(touch.position)))
			{
				m_FingerId = touch.fingerId;
				held = true;

				m_Position.x = Mathf.Clamp((touch.position.x - m_Rect.center.x) / (m_Rect.width * 0.5f), -1.0f, 1.0f);
				m_Position.y = Mathf.Clamp((touch.position.y - m_Rect.center.y) / (m_Rect.height * 0.5f), -1.0f, 1.0f);
				break;
			}
		}

		if(!held)
		{
			m_FingerId = -1;
			m_Position = Vector2.zero;
		}
	}

	public Vector2 GetPosition()
	{
		return m_Position;
	}

	/// <summary>
	/// Sets the touch rect and places the texture on it.
	/// </summary>
	public void SetDefaultRect(Rect rect)
	{
		m_Rect = rect;
		guiTexture.pixelInset = rect;
	}
}
