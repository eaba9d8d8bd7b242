/*
 * Rolls a gold bonus from 2 to 6, passes it to the inventory, and shows it on the indicator if one
 * was spawned.
 */
using UnityEngine;

public class SCR_Pickup_Gold : SCR_Pickup_Base {
    int m_GoldBonus = 2;

    public override void Pickup()
    {
        base.Pickup();

        // A roll up to 23.333 keeps the default of 2, and higher bands give 3, 4, 5, then 6 above
        // 89.999. A roll of 50 gives 4, and a roll landing exactly on a band edge keeps 2.
        float val = Random.Range(0.0f, 100.0f);

        if(val > 23.333f && val < 46.666f)
        {
            m_GoldBonus = 3;
        }
        else if(val > 46.666f && val < 79.999f)
        {
            m_GoldBonus = 4;
        }
        else if(val > 79.999f && val < 89.999f)
        {
            m_GoldBonus = 5;
        }
        else if (val > 89.999f)
        {
            m_GoldBonus = 6;
        }

        m_Player.m_Inventory.SetGoldAmount(m_GoldBonus);
        
        if (m_Spawned)
        {
            m_Spawned.ShowIndicator("+" + m_GoldBonus.ToString() + " Gold!", 1.0f, new Vector2(Screen.width * 0.5f, Screen.height * 0.5f), eIndicatorTypes.eIT_Gold, eGrenadeTypes.eGT_None);
        }
    }
}
