using UnityEngine;

public class SCR_Enemy_Shooter : SCR_Enemy_Base
{
	// Bonus Shooter Values
	public AudioClip m_ShotClip;
	public float m_AttackRange;

	public int toHit;
	public GameObject m_Flash;
	// Use this for initialization
	
	// Update is called once per frame
	public override void Update()
	{
		   base.Update();
    
		if(m_Paused == false && m_Alive == true)
		{
			if(m_IsChasing == true)
			{
				m_AttackTimer -= Time.deltaTime;
				if (m_AttackTimer <= 0)
				{
					// go back to normal movement
					m_AttackTimer = m_AttackTime + 0.5f;
					Attack();
				}
				else
				{
					// The muzzle flash therefore lasts until the next frame after a shot.
					m_Flash.renderer.enabled = false;
				}
			}
		}
	}
	
	public override void FixedUpdate()
	{
		
		base.FixedUpdate();
	}
	/// <summary>
	/// Shooter specific funcs
	/// </summary>
	void Attack()
	{
		
		Vector3 direction = player.transform.position - transform.position;
		Ray ray = new Ray(transform.position, direction);
		RaycastHit hit;
		// -1 ^ 256 clears bit 8, so only layer 8 is skipped.
		if(Physics.Raycast(ray, out hit, m_AttackRange, -1 ^ 256))	// ignore Enemy layer
		{
			m_Flash.renderer.enabled = true;
			if(hit.collider.tag == "Player")
			{
				audio.PlayOneShot(m_ShotClip);				
				// The roll is 0 to 99 and the test is inclusive, so toHit 30 hits 31 times in 100.
				int random =Random.Range(0, 100);
				if(random <= toHit)
				{		
					if (player == null)
					{ 
						player = SCR_EnemyManager.Instance().GetPlayer();
					}
					player.ModifyHealth(-m_DamageAmount);
				}
			}
				
		}
		
	}
}
