using UnityEngine;

/// <summary>
/// A touch button on a GUITexture object. Each Update it reads the touches: it is down on every
/// frame a touch lies inside its rect (touch positions count y up from the bottom, the same frame
/// as pixelInset).
/// </summary>
public class SCR_TapButton : MonoBehaviour
{
	private Rect m_Rect;
	private bool m_FingerDown = false;
	private bool m_Touchable = true;
	private Touch m_Touch;

	void Awake()
	{
		m_Rect = guiTexture.pixelInset;
	}

	void Update()
	{
		m_FingerDown = false;

		if(m_Touchable)
		{
			foreach(Touch touch in Input.touches)
			{
				if(touch.phase != TouchPhase.Ended && touch.phase != TouchPhase.Canceled && m_Rect.Contains(touch.position))
				{
					m_FingerDown = true;
					m_Touch = touch;
					break;
				}
			}
		}
	}

	/// <summary>
	/// A button switched off on the frame its press was read keeps no press for its next showing.
	/// </summary>
	void OnDisable()
	{
		m_FingerDown = false;
	}

	public bool IsFingerDown()
	{
		return m_FingerDown;
	}

	/// <summary>
	/// Sets the touch rect and places the texture on it.
	/// </summary>
	public void SetDefaultRect(Rect rect)
	{
		m_Rect = rect;
		guiTexture.pixelInset = rect;
	}

	/// <summary>
	/// The touch that holds the button this frame.
	/// </summary>
	public Touch GetTouch()
	{
		return m_Touch;
	}

	/// <summary>
	/// Clears the press after a read, until the next Update reads the touches again.
	/// </summary>
	public void ResetJoystick()
	{
		m_FingerDown = false;
	}

	/// <summary>
	/// A button that is not touchable ignores touches.
	/// </summary>
	public void Touchable(bool touchable)
	{
		m_Touchable = touchable;
		if(!touchable)
		{
			m_FingerDown = false;
		}
	}
}
