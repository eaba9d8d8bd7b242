/*
 * Spawns one copy of every prefab in m_ToSpawn at this object's position, raised or lowered to the
 * player's height, whenever a check finds no collider tagged Enemy within 100 units. The first
 * check runs on the first frame, and later checks come 1.5 seconds, then 2 seconds, then every 2
 * seconds apart.
 */
using UnityEngine;

public class SCR_Enemy_Spawner : MonoBehaviour 
{
	public GameObject[] m_ToSpawn;
	private Vector3 m_SpawnPositon;
	private float SpawnRadius = 100;
	
	
	private float m_SpawnTimer;	
	private float m_MaxSpawnTime;

	private int m_SpawnCounter;
	
	// Use this for initialization
	void Start () 
	{
		m_MaxSpawnTime = 1;
		m_SpawnPositon = transform.position;
		// The spawn height is fixed to the player's height at Start.
		m_SpawnPositon.y = SCR_EnemyManager.Instance().GetPlayer().transform.position.y;
	}
	
	// Update is called once per frame
	void Update () 
	{
		m_SpawnTimer -= Time.deltaTime;
		if (m_SpawnTimer <= 0)
		{
			CheckSpawn();
			m_SpawnCounter++;
			if(m_SpawnCounter <= 2)
			{
				m_MaxSpawnTime += 0.5f;
			}
			m_SpawnTimer = m_MaxSpawnTime;
		}
	}
	
	void CheckSpawn()
	{
		Debug.Log("CheckSpawn");

		Collider[] hitColliders =  Physics.OverlapSphere (transform.position, SpawnRadius);
		bool enemyInRange = false;
		for (int i = 0; i<hitColliders.Length; i++) 
		{
			// A single Enemy-tagged collider in range stops this round of spawning.
			if (hitColliders[i].tag == "Enemy" )
			{
				enemyInRange = true;
			}
		}
		if (enemyInRange == false)
		{
			Spawn();
		}
		
	}
	
	void Spawn()
	{
		Debug.Log("SPawining");
		
		for (int i = 0; i < m_ToSpawn.Length;i++)
		{
			GameObject go = Instantiate(m_ToSpawn[i], m_SpawnPositon, transform.rotation) as GameObject;
		}
	}
	
	
}
