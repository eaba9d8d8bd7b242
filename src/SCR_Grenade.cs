using UnityEngine;

/// <summary>
/// A thrown grenade (a copy of one of SCR_PlayerInventory.m_GrenadesHolder, with a Rigidbody).
/// When the fuse runs out it acts by type: frag, potato and food explode like an exploding
/// barrel, with enemy kills counted as grenade kills; a flare burns for m_BurnTime and then goes
/// out. Enemies that spawn while a flare burns chase it (they look for "Flare(Clone)"), so the
/// flare prefab is named "Flare" and tagged "Grenade".
/// </summary>
public class SCR_Grenade : MonoBehaviour
{
	public eGrenadeTypes m_GrenadeType;
	public float m_FuseTime = 2.0f;

	// explosion
	public float m_ExplosionRange = 10.0f;
	public float m_ExplosionDamage = 200.0f;
	public float m_ExplosionForce = 1000.0f;
	public ParticleSystem m_Particles;
	public AudioClip m_ExplosionClip;

	// flare
	public float m_BurnTime = 15.0f;

	private float m_Timer;
	private bool m_Burning = false;

	void Start()
	{
		m_Timer = m_FuseTime;
	}

	void Update()
	{
		m_Timer -= Time.deltaTime;
		if( m_Timer > 0.0f )
		{
			return;
		}

		if( m_GrenadeType == eGrenadeTypes.eGT_Flare )
		{
			if( !m_Burning )
			{
				m_Burning = true;
				m_Timer = m_BurnTime;
				if( m_Particles )
				{
					m_Particles.Play();
				}
			}
			else
			{
				Destroy( gameObject );
			}
		}
		else
		{
			Explode();
		}
	}

	/// <summary>
	/// Damage falls off as in SCR_ExplodingBarrel: full at the centre, a quarter at the edge.
	/// </summary>
	void Explode()
	{
		if( m_ExplosionClip )
		{
			SCR_AudioManager.Instance().PlaySound( m_ExplosionClip, transform.position, 1.0f );
		}

		Collider[] list = Physics.OverlapSphere( transform.position, m_ExplosionRange, SCR_Constants.c_ExplosionLayerMask );

		for( int i = 0; i < list.Length; i++ )
		{
			SCR_Enemy_Base enemy = list[i].GetComponent<SCR_Enemy_Base>();
			if( enemy != null )
			{
				float distance = Vector3.Distance( transform.position, enemy.transform.position );
				float damageDropoff = 1.0f / Mathf.Pow( ( distance / m_ExplosionRange + 1.0f ), 2 );
				enemy.Damage( new object[] { (int)( m_ExplosionDamage * damageDropoff ), (int)eWeaponSelectorTypes.eWST_Special } );
			}

			SCR_PlayerStats player = list[i].GetComponent<SCR_PlayerStats>();
			if( player )
			{
				float distance = Vector3.Distance( transform.position, player.transform.position );
				float damageDropoff = 1.0f / Mathf.Pow( ( distance / m_ExplosionRange + 1.0f ), 2 );
				player.ModifyHealth( -(int)( m_ExplosionDamage * damageDropoff ) );
			}

			SCR_DummyZombie zomdoor = list[i].GetComponent<SCR_DummyZombie>();
			if( zomdoor != null )
			{
				zomdoor.Damage( 0, eWeaponSelectorTypes.eWST_Special );
			}

			Rigidbody rb = list[i].GetComponent<Rigidbody>();
			if( rb && rb.tag != "Player" && rb.tag != "Enemy" && rb.gameObject != gameObject )
			{
				rb.AddExplosionForce( m_ExplosionForce, transform.position, m_ExplosionRange, 2.0f );
			}

			SCR_DestructableObject destructable = list[i].GetComponent<SCR_DestructableObject>();
			if( destructable && !destructable.m_IsDestroyed )
			{
				destructable.Damage( (int)m_ExplosionDamage );
			}
		}

		if( m_Particles )
		{
			Instantiate( m_Particles, transform.position, transform.rotation );
		}

		Destroy( gameObject );
	}
}
