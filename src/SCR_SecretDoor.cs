using UnityEngine;

/// <summary>
/// A door that opens once, when the boss dies or the keypad code is entered: its collider stops
/// blocking and it slides by m_OpenOffset (local space) at m_OpenSpeed units per second.
/// </summary>
public class SCR_SecretDoor : MonoBehaviour
{
	public Vector3 m_OpenOffset = new Vector3( 0.0f, 6.6f, 0.0f );
	public float m_OpenSpeed = 3.0f;

	private bool m_Opened = false;
	private bool m_Opening = false;
	private Vector3 m_OpenPos;

	void Update()
	{
		if( m_Opening )
		{
			Vector3 toOpen = m_OpenPos - transform.localPosition;
			float step = m_OpenSpeed * Time.deltaTime;
			if( toOpen.sqrMagnitude <= step * step )
			{
				transform.localPosition = m_OpenPos;
				m_Opening = false;
			}
			else
			{
				transform.localPosition = transform.localPosition + toOpen.normalized * step;
			}
		}
	}

	public void Open()
	{
		if( !m_Opened )
		{
			m_Opened = true;
			m_Opening = true;
			m_OpenPos = transform.localPosition + m_OpenOffset;
			if( collider )
			{
				collider.enabled = false;
			}
		}
	}
}
