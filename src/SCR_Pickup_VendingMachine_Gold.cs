/*
 * Runs an ammo vending machine paid in gold. While the player is inside the trigger, the HUD shows
 * a buy button wired to BuySoda and a gold readout. Meanwhile the parent's first child flickers
 * between its own shader and a transparent one on about one frame in ten.
 */
using UnityEngine;

public class SCR_Pickup_VendingMachine_Gold : MonoBehaviour
{	
	public SCR_TextIndicator m_Indicator;
	
	Vector2 m_IndicatorPos;
	
	public int m_AmmoAmount = 20;
	public int m_Cost = 15;
	
	SCR_PlayerStats player;
	
	public AudioClip m_VendingSound;
	public Texture m_Texture;

	Shader m_FlickerShaderA;
	Shader m_FlickerShaderB;
	
	public GameObject m_Machine;
	bool flickerSwitch;
	float m_Timer;
	
	// Use this for initialization
	void Start ()
	{

		// The machine to flicker is the parent's first child, so sibling order in the hierarchy
		// matters.
		m_Machine = transform.parent.GetChild(0).gameObject;

		flickerSwitch = true;
		
		m_IndicatorPos = new Vector2(Screen.width * 0.5f, Screen.height * 0.5f);
		player = GameObject.Find("Player").GetComponent<SCR_PlayerStats>();

		m_FlickerShaderA = m_Machine.renderer.material.shader;
		m_FlickerShaderB = Shader.Find("Mobile/Transparent/Vertex Color");

	}
	
	void OnTriggerEnter(Collider col)
	{
		// The player is matched here by object name, not by tag.
		if(col.gameObject.name == "Player")
		{
			player.GetHud().ShowInteractButton("Buy Ammo\n" + m_AmmoAmount + " rounds/ "  + m_Cost.ToString() + " gold.", BuySoda, true, 1);

			player.GetHud().m_GoldDisplay.enabled = true;

			player.GetHud().m_GoldDisplay.text = player.m_Inventory.GetGoldAmount().ToString() + " Gold";
		}
	}
	
	void OnTriggerExit(Collider col)
	{
		if(col.gameObject.name == "Player")
		{
			player.GetHud().HideInteractButton();

			player.GetHud().m_GoldDisplay.enabled = false;
		}
	}
	
	
	
	// Update is called once per frame
	void Update ()
	{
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

		// Refreshing the readout every frame keeps it correct after purchases while the button
		// stays up.
		if(player.GetHud().m_GoldDisplay.enabled)
		{
			player.GetHud().m_GoldDisplay.text = player.m_Inventory.GetGoldAmount().ToString() + " Gold";
		}
	}
	
	public bool BuySoda()
	{
		// Without enough gold nothing is bought, but the stat below is still logged and true is
		// returned.
		if(player.m_Inventory.GetGoldAmount() >= m_Cost)
		{
			player.ModifyGold(-m_Cost);

			SCR_AudioManager.Instance().PlaySound(m_VendingSound, transform.position, 1.0f, 1.0f, false, 256);
			
			SCR_TextIndicator spawned = Instantiate(m_Indicator) as SCR_TextIndicator;
			spawned.ShowIndicator("+" + m_AmmoAmount + " Ammo!", 1.0f, m_IndicatorPos, eIndicatorTypes.eIT_Ammo, eGrenadeTypes.eGT_None);

			player.SetAmmoAmmount(eAmmoTypes.eAT_Normal, player.GetAmmoAmmount(eAmmoTypes.eAT_Normal) + m_AmmoAmount);
		}

        Debug.Log(gameObject.transform.parent.name);

        #region STATS
        SCR_StatManager.Instance().LogVMI(gameObject.transform.parent.name);
        #endregion


		return true;
	}
}
