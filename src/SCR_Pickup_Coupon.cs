using UnityEngine;

public class SCR_Pickup_Coupon : SCR_Pickup_Base
{

	SCR_Coupon m_Coupon;

	public Texture m_Tex;
	public string m_CouponName;
	public int m_Cost;
	
	// Use this for initialization
	void Start ()
	{
		m_Coupon = new SCR_Coupon();
		m_Coupon.m_CouponTexture = m_Tex;
		m_Coupon.m_Name = m_CouponName;
		m_Coupon.m_PointCost = m_Cost;
	}

	public override void Pickup()
	{
		base.Pickup();

		m_Player.ModifyScore(m_Cost);
		
		if(m_Indicator)
		{
            // The coupon slot of the spawned indicator's copy gets this coupon's picture before
            // it is shown.
            m_Spawned.m_IndicatorTextures[(int)eIndicatorTypes.eIT_Coupon] = m_Tex;
			m_Spawned.ShowIndicator(" ", 3.0f, new Vector2(Screen.width * 0.5f, Screen.height * 0.5f), eIndicatorTypes.eIT_Coupon, eGrenadeTypes.eGT_None);
		}

		// The inventory receives the instance built in Start.
		m_Player.GetInventory().AddCoupon(m_Coupon);
	}
}
