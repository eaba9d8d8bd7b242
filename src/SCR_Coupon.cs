/*
 * Plain data holder pairing a coupon's texture with its name and point cost.
 */
using UnityEngine;


public class SCR_Coupon
{
    public Texture m_CouponTexture;
    public int m_PointCost;
    public string m_Name;

}
