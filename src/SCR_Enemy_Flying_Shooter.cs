/*
 * A flying enemy that fires an instant shot every m_AttackTime seconds before running the flying
 * update. The shot casts a ray toward the player up to 100 units and damages the player only if
 * the first collider hit is tagged Player.
 */
using UnityEngine;

public class SCR_Enemy_Flying_Shooter : SCR_Enemy_Flying
{
	// Use this for initialization
	public override void Awake()
	{	
		
		base.Awake();
		
	}
	
	public override void Start()
	{
		
		base.Start();

		
	}
	
	// Update is called once per frame
	public override void Update()
	{
		// Counts down every frame, with no check for whether the enemy is alive, paused or has
		// found the player.
		m_AttackTimer -= Time.deltaTime;
		if (m_AttackTimer <= 0)
		{
			m_AttackTimer = m_AttackTime;
			Attack();
		}

		base.Update();
	}

	public override void FixedUpdate()
	{

		base.FixedUpdate();
	}




	public override void PathFind()
	{
		base.PathFind();
	}



	/// <summary>
	/// Flying shooter funcs
	/// </summary>
	void Attack()
	{
		
		Vector3 direction = player.transform.position - transform.position;
		Ray ray = new Ray(transform.position, direction);
		RaycastHit hit;
		if(Physics.Raycast(ray, out hit, 100))
		{
			GameObject hitObject = hit.collider.gameObject;
			if(hitObject)
			{
				if(hitObject.tag == "Player")
				{
					player.ModifyHealth(-m_DamageAmount);
				}

			}			
		}	
	}
}
