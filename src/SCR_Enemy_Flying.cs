/*
 * Moves a flying enemy at a fixed height, turning away from obstacles in front of it until the
 * player comes within sight range. At that point it sets nearby enemies with ID 0 or 1 to chase
 * and from then on faces the player. FixedUpdate flies it forward unless it is close to the
 * player, and Kill sets the same enemies to stop chasing.
 */
using UnityEngine;
using System.Collections;

public class SCR_Enemy_Flying: SCR_Enemy_Base
{
	// flying specific vars
	public float m_FlyHeight;
	private bool m_FoundPlayer;
	private ArrayList m_Enemies;
	public LayerMask m_LayerMask;
	
	// Use this for initialization
	public override void Awake()
	{
		m_FoundPlayer = false;
	
		base.Awake();
		// The inspector value is an offset; it becomes an absolute height, so a start y of 2 with
		// an offset of 5 gives 7.
		m_FlyHeight = transform.position.y + m_FlyHeight;
		m_Enemies = new ArrayList(10);

	}

	public override void Start()
	{	
		base.Start();
		
		// Nearby allies are collected once, within 1000 units on the masked layers.
		Collider[] other = Physics.OverlapSphere(transform.position, 1000, (int)m_LayerMask);
		foreach (Collider col in other)
		{
			SCR_Enemy_Base enemy = col.GetComponent<SCR_Enemy_Base>();
			if (enemy)
			{
				if (enemy.GetID() == 0 || enemy.GetID() == 1)
				{
					m_Enemies.Add(enemy);
				}
			}
		}
	}
	
	
	// Update is called once per frame
	public override void Update()
	{
		// flying specific vars
		if(m_Alive)
		{
			if(m_Paused == false)
			{
				m_DistanceToPlayer=(transform.position-player.transform.position).sqrMagnitude;

				if(m_FoundPlayer == false)
				{
					Search();
					// m_DistanceToPlayer is a squared distance, so m_SightRange is compared in
					// squared units.
					if(m_DistanceToPlayer < m_SightRange )
					{
						if(m_FoundPlayer == false)
						{
							for(int i = 0; i < m_Enemies.Count; i++)
							{
								((SCR_Enemy_Base)m_Enemies[i]).m_IsChasing = true;
							}
						}
						m_FoundPlayer = true;
					}
				}
				else
				{
					transform.LookAt(new Vector3(player.transform.position.x, transform.position.y, player.transform.position.z));
				}
				
				


				// Pins y to the flying height every frame, whatever the physics did.
				transform.position = new Vector3(transform.position.x, m_FlyHeight, transform.position.z);
				if(m_IsChasing == true)
				{
					if(audio.isPlaying == false)
					{
						audio.Play();
					}
				}
				else
				{
					if(audio.isPlaying == true)
					{
						audio.Stop();
					}
				}

			}
			else
			{
				if(audio.isPlaying == true)
				{
					audio.Pause();
				}

			}
		}
		else
		{
			base.Update();
		}
	}
	
	/// <summary>
	/// override some vars from base class
	/// </summary>
	void OnCollisionStay(Collision col)
	{
		// rotate
		transform.RotateAroundLocal(Vector3.up, Mathf.Deg2Rad * 10);
	}

	public override void FixedUpdate()
	{
		
		// A squared distance above 80 means farther than about 8.94 units.
		if(m_DistanceToPlayer > 80)
		{
			rigidbody.velocity = transform.forward * m_MoveSpeed * Time.fixedDeltaTime;
		}
		else
		{
			rigidbody.velocity = Vector3.zero;
		}
		
	}
	
	/// <summary>
	/// Flying specific funcs
	/// </summary>
	protected void Search()
	{
		// search in front
		if(Physics.Raycast(transform.position, transform.forward, 10, -1))
		{
			// if have hit rotate till we dont hit and we see the player
			transform.RotateAroundLocal(Vector3.up, Mathf.Deg2Rad*10);
		}


	}

	public override void Kill(eWeaponSelectorTypes weaponTypes, bool HS)
	{
		for(int i = 0; i < m_Enemies.Count; i++)
		{
			((SCR_Enemy_Base)m_Enemies[i]).m_IsChasing = false;
		}

		base.Kill(weaponTypes, HS);
	}
}
