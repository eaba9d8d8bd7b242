/*
 * Turns an ad surface into a trigger: when the object named "Player" enters, it may spawn a random
 * pickup at spawnPos, shakes the player's camera briefly and logs the bump and any drop through
 * SCR_StatManager. After a drop, further entries are ignored until m_ResetTime seconds have
 * passed. Update runs that timer and ends the shake after half a second.
 */
using UnityEngine;

public class SCR_Ad_Drop : MonoBehaviour {
	
	/// <summary>
	/// Seconds after a drop before this ad can drop again.
	/// </summary>
	public float m_ResetTime = 10f;
	public string m_AdName = "ad_square_01";
	private float m_ResetTimer;
	private bool m_Reset;
	
	public Transform spawnPos;
	
	private vp_FPCamera camera;
	private bool didDrop;
	
	
	private bool isShaking;
	private float shakeStart;
	
	void Start()
	{
		camera = GameObject.FindGameObjectWithTag("Player").transform.GetComponentInChildren<vp_FPCamera>();
		// Set once here; the shake is switched on and off through ShakeSpeed alone.
		camera.ShakeAmplitude = new Vector3(20f,20f,0f);
		
		//move the spawn position to the height of the enemy spawn locations
		if(spawnPos)
		{
			Vector3 newPos = spawnPos.position;
			// Needs the enemy manager to have at least one spawn location; only its height is
			// copied.
			newPos.y = SCR_EnemyManager.Instance().m_SpawnController.m_SpawnLocations[0].transform.position.y;
			spawnPos.position = newPos;
		}
	}
	
	void Update () 
	{
		if(m_Reset)
		{
			m_ResetTimer += Time.deltaTime;
			// With the default of 10, the ad can drop again about ten seconds after its last drop.
			if(m_ResetTimer >= m_ResetTime)
			{
				m_ResetTimer = 0f;
				m_Reset = false;
				didDrop = false;
			}
		}
		
		if(isShaking)
		{
			// Timed from level load, so the shake lasts a little over half a second.
			if(Time.timeSinceLevelLoad - shakeStart > 0.5f)
			{
				camera.ShakeSpeed = 0f;
				isShaking = false;
			}
		}
	}
	
	void OnTriggerEnter(Collider col)
	{
		
		if(!m_Reset)
		{
			if(spawnPos)
			{	
				if(col.name == "Player")
				{				
					Vector3 pos = spawnPos.position;
					// The roll runs 0 to 169: 0-29 ammo, 30-54 health, 55-64 grenade, 65-74 flare,
					// 75-99 coupon, and 100-169 nothing, so 70 of 170 rolls drop nothing.
					int randInt = Random.Range(0,170);
					if(randInt < 30)
					{
						didDrop = true;
						pos.y += 0.2343572f;
						GameObject obj = Instantiate(Resources.Load("Prefabs/Pickups/Pickup_Ammo"), pos , Quaternion.LookRotation(Vector3.up)) as GameObject;
						SCR_StatManager.Instance().LogConsumableDrop(gameObject.renderer.material.mainTexture.name);
					}
					else if(randInt < 30)
					{
						didDrop = true;
						pos.y += 0.4876637f;
					}
					else if(randInt < 55)
					{
						didDrop = true;
						pos.y += 0.2343572f;
						GameObject obj = Instantiate(Resources.Load("Prefabs/Pickups/Pickup_Health"), pos , Quaternion.LookRotation(Vector3.up)) as GameObject;
						SCR_StatManager.Instance().LogConsumableDrop(gameObject.renderer.material.mainTexture.name);
					}
					else if(randInt < 65)
					{
						SCR_StatManager.Instance().LogConsumableDrop(gameObject.renderer.material.mainTexture.name);
						didDrop = true;
						pos.y += 0.2343572f;
						GameObject obj = Instantiate(Resources.Load("Prefabs/Pickups/Pickup_Grenade"), pos , Quaternion.LookRotation(Vector3.up)) as GameObject;
					}
					else if(randInt < 75)
					{
						SCR_StatManager.Instance().LogConsumableDrop(gameObject.renderer.material.mainTexture.name);
						didDrop = true;
						pos.y += 0.2343572f;
						GameObject obj = Instantiate(Resources.Load("Prefabs/Pickups/Pickup_Flare"), pos , Quaternion.LookRotation(Vector3.up)) as GameObject;
					}
					else if(randInt < 100)
					{
						didDrop = true;
						pos.y += 0.2343572f;
						GameObject obj = Instantiate(Resources.Load("Prefabs/Pickups/Pickup_Coupon"), pos , Quaternion.LookRotation(Vector3.up)) as GameObject;
						SCR_AdManager AdManager=SCR_AdManager.Instance();
						// A random coupon slot is picked; null slots, such as unused default ones,
						// leave the pickup with its prefab texture and skip the coupon log.
						if(AdManager.m_CouponTextures.Length>0){
							int couponIndex=Random.Range(0,AdManager.m_CouponTextures.Length);
							if(AdManager.m_CouponTextures[couponIndex])
							{
								Material mat = obj.renderer.material;
							 	mat.mainTexture=AdManager.m_CouponTextures[couponIndex];
								obj.GetComponent<SCR_Pickup_Coupon>().m_Tex = AdManager.m_CouponTextures[couponIndex];
								Debug.Log(AdManager.m_CouponTextures[couponIndex].name);
								SCR_StatManager.Instance().LogCouponDrop(AdManager.m_CouponTextures[couponIndex].name);
							}
						}
					}
					// A drop starts the reset time, which no bump rolls in.
					m_Reset = didDrop;
					
					// Without a camera there is neither a shake nor an ad reward log.
					if(camera)
					{
						if(didDrop)
						{
							camera.ShakeSpeed = 3f;
							isShaking = true;
							shakeStart = Time.timeSinceLevelLoad;
							
							Debug.Log(gameObject.renderer.material.mainTexture.name);
							Debug.Log(gameObject.name);
							// An ad reward is logged only when the texture name begins with this
							// GameObject's name.
							if(gameObject.renderer.material.mainTexture.name.StartsWith(gameObject.name))
							{
								SCR_StatManager.Instance().LogAdRewardDrop(gameObject.renderer.material.mainTexture.name);
							}				
						}
					}
					// Logged on every player entry outside the reset time, whether or not anything
					// dropped.
					SCR_StatManager.Instance().LogAdBump(gameObject.renderer.material.mainTexture.name);
				}
			}
		}
	}
}
