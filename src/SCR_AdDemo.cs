using UnityEngine;

/// <summary>
/// The level's ad billboards. Each object's name is the ad name, and its renderer shows the ad.
/// </summary>
public class SCR_AdDemo : MonoBehaviour
{
	public GameObject[] m_Ads;
}
