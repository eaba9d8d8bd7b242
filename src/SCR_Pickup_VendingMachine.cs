/*
 * Runs a health vending machine. Entering its trigger shows a HUD buy button wired to BuySoda, and
 * leaving hides it. Each frame the parent machine's shader may flicker. A purchase trades score
 * for health, plays a sound and spawns an indicator. It also adds to a lifetime total in
 * PlayerPrefs that unlocks two achievements, and logs a stat.
 */
using UnityEngine;
using System;


public class SCR_Pickup_VendingMachine : MonoBehaviour
{
	float m_Timer;
	public SCR_TextIndicator m_Indicator;

	bool m_PickedUp;

	Vector2 m_IndicatorPos;

	int m_HealthAmount = 20;
	int m_Cost = 15;

	Shader m_FlickerShaderA;
	Shader m_FlickerShaderB;

	GameObject m_Machine;
	bool flickerSwitch;
	SCR_PlayerStats player;

    bool m_InTrigger;

	public AudioClip m_VendingSound;
	public Texture m_Texture;
	Rect m_ButtonPos;

	// Use this for initialization
	void Start ()
	{
		m_Machine = transform.parent.gameObject;
		// Shader A is the machine's own shader, so the flicker toggles between the original look
		// and the transparent one.
		m_FlickerShaderA = m_Machine.renderer.material.shader;
		m_FlickerShaderB = Shader.Find("Mobile/Transparent/Vertex Color");
		
		flickerSwitch = true;

		m_IndicatorPos = new Vector2(Screen.width * 0.5f, Screen.height * 0.5f);
		m_PickedUp = false;

		player = GameObject.Find("Player").GetComponent<SCR_PlayerStats>();

		m_ButtonPos = new Rect(Screen.width * 0.5f, Screen.height * 0.5f, 100.0f, 100.0f);

	    m_InTrigger = false;

	}

	void OnTriggerEnter(Collider col)
	{
		if(col.gameObject.tag == "Player")
		{

            m_InTrigger = true;
			player.GetHud().ShowInteractButton("Buy Drink\n" + m_Cost.ToString(), BuySoda, true, 0);
		}
	}

	void OnTriggerExit(Collider col)
	{
		if(col.gameObject.tag == "Player")
		{
            m_InTrigger = false;
			player.GetHud().HideInteractButton();
		}
	}


	// Update is called once per frame
	void Update ()
	{
		if(m_PickedUp)
		{
			gameObject.active =false;
			m_Machine.renderer.material.shader = m_FlickerShaderA;
		}

		// The ten possible values are 0 to 9, so a swap happens on about one frame in ten.
		int rand = UnityEngine.Random.Range(0, 10);

		if(rand == 0)
		{
			if(flickerSwitch)
			{
				m_Machine.renderer.material.shader = m_FlickerShaderB;
			}
			else
			{
				m_Machine.renderer.material.shader = m_FlickerShaderA;
			}

			flickerSwitch = !flickerSwitch;
		}
	}

	public bool BuySoda()
	{
        Debug.Log("BUY SODA");
		// A purchase needs enough score and health below the maximum; otherwise nothing changes,
		// yet true is still returned.
		if(player.GetTotalScore() >= m_Cost && player.m_CurrentHealth < player.GetMaxHealth())
		{
            player.m_UsedVendingMachine = true;
			player.ModifyScore(-m_Cost);
			player.ModifyHealth(m_HealthAmount);

			SCR_AudioManager.Instance().PlaySound(m_VendingSound, transform.position, 1.0f, 1.0f, false, 256);
			
			SCR_TextIndicator spawned = Instantiate(m_Indicator) as SCR_TextIndicator;
			spawned.ShowIndicator("+" + m_HealthAmount + " health!", 1.0f, m_IndicatorPos, eIndicatorTypes.eIT_VendingMachine, eGrenadeTypes.eGT_None);


			// The total persists across sessions, and both thresholds are tested on every
			// purchase. With 490 stored, a 20-point drink makes 510 and sets the 500 achievement,
			// and each later purchase sets it again.
			int healthBought = PlayerPrefs.GetInt("VendingMachineHealth", 0) + m_HealthAmount;
			
			if(healthBought >= 500)
			{
				SCR_AchievementManager.Instance().SetAchievement(eAchievementNames.eAN_VendingMachine_500);
			}
			if(healthBought >= 1000)
			{
				SCR_AchievementManager.Instance().SetAchievement(eAchievementNames.eAN_VendingMachine_1000);
			}
			
			PlayerPrefs.SetInt("VendingMachineHealth", healthBought);
            player.IncreaseSlowmoCount();

            Debug.Log(gameObject.transform.parent.name);

            #region STATS
            SCR_StatManager.Instance().LogVMI(gameObject.transform.parent.name);
            #endregion
		}

		return true;
	}
}
