/*
 * Gives a random amount of normal ammo in steps of five, raises it by 15% when the "ammoMod"
 * preference is nonzero, and shows the amount on the spawned indicator.
 */
using UnityEngine;

public class SCR_Pickup_Ammo : SCR_Pickup_Base
{

    public int m_AmmoToGivePrimary_MIN;
    public int m_AmmoToGivePrimary_MAX;
    private int m_AmmoToGivePrimary;
    public int m_AmmoToGiveAll;

    public override void Pickup()
    {
        base.Pickup();

        // Integer Random.Range excludes the maximum, so with MIN 1 and MAX 3 the roll is 1 or 2,
        // giving 5 or 10 rounds.
        m_AmmoToGivePrimary = Random.Range(m_AmmoToGivePrimary_MIN, m_AmmoToGivePrimary_MAX) * 5;

        if(PlayerPrefs.GetInt("ammoMod",0) != 0)
        {
            // The product is truncated to an int, so 10 rounds become 11 (11.5).
            m_AmmoToGivePrimary = (int)(m_AmmoToGivePrimary * 1.15f);
        }


        m_Player.SetAmmoAmmount(eAmmoTypes.eAT_Normal, m_Player.GetAmmoAmmount(eAmmoTypes.eAT_Normal) + m_AmmoToGivePrimary);

        if (m_Indicator)
        {
            m_Spawned.ShowIndicator("+" + m_AmmoToGivePrimary.ToString() + " Ammo!", 1.0f, new Vector2(Screen.width * 0.5f, Screen.height * 0.5f), eIndicatorTypes.eIT_Ammo, eGrenadeTypes.eGT_None);
        }
    }
}
