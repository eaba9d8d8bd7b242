using UnityEngine;

/// <summary>
/// Base for pickups. Touching the player plays the sound, spawns the indicator and destroys the
/// pickup.
/// </summary>
public class SCR_Pickup_Base : MonoBehaviour
{
	//The text indicator to be displayed when picked up
	//(Combined with texture sprite)
	public SCR_TextIndicator m_Indicator;

	protected SCR_TextIndicator m_Spawned;

	protected SCR_PlayerStats m_Player;

	public AudioClip m_PickupSound;

	bool m_PickedUp;

	void Awake ()
	{
		m_Player = GameObject.FindGameObjectWithTag("Player").GetComponent<SCR_PlayerStats>();
	}

	public virtual void Pickup()
	{
		if(m_PickupSound)
		{
			SCR_AudioManager.Instance().PlaySound(m_PickupSound, transform.position, 1.0f, 1.0f, false, 256);
		}
		if(m_Indicator)
		{
			m_Spawned = Instantiate(m_Indicator) as SCR_TextIndicator;
		}
		// Unity defers Destroy to the end of the frame, so subclass code after base.Pickup still
		// runs.
		Destroy(gameObject);
	}

	void OnTriggerStay(Collider col)
	{
		// Once: the pickup stays until the end of the frame, and a frame can hold several physics steps.
		if(col.transform.tag == "Player" && !m_PickedUp)
		{
			m_PickedUp = true;
			Pickup();
		}
	}

}
