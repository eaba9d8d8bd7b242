using UnityEngine;

/// <summary>
/// A floor area with its own footstep sounds. While the player stands in its trigger, the player's
/// steps play these instead of the default ones.
/// </summary>
public class SCR_FloorTrigger : MonoBehaviour
{
	public AudioClip[] m_StepSounds;

	void OnTriggerEnter( Collider col )
	{
		if( col.tag == "Player" )
		{
			col.gameObject.GetComponent<SCR_PlayerControl>().m_FloorTrigger = this;
		}
	}

	void OnTriggerExit( Collider col )
	{
		if( col.tag == "Player" )
		{
			SCR_PlayerControl player = col.gameObject.GetComponent<SCR_PlayerControl>();
			if( player.m_FloorTrigger == this )
			{
				player.m_FloorTrigger = null;
			}
		}
	}
}
