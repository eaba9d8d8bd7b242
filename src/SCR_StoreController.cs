using UnityEngine;

/// <summary>
/// Stand-in for the Android in-app billing service that sells the gold packs. There is no billing
/// service here: every purchase answers unpaid and grants nothing. Only a test's own call to
/// PayNextPurchase makes the next purchase succeed.
/// </summary>
public class SCR_StoreController : MonoBehaviour
{
	private bool m_PayNextPurchase = false;

	/// <summary>
	/// Asks the billing service for the products owned; none are.
	/// </summary>
	public void QueryInventory()
	{
		Debug.Log( "Billing stand-in: inventory queried, no products owned" );
	}

	/// <summary>
	/// Buys gold pack productIndex (0 is eWI_Gold01). A paid purchase hands the pack to the store
	/// page, which adds its gold.
	/// </summary>
	public void PurchaseProduct( int productIndex, string payload )
	{
		if( !m_PayNextPurchase )
		{
			Debug.Log( "Billing stand-in: purchase of product " + productIndex + " unpaid" );
			return;
		}

		m_PayNextPurchase = false;
		Debug.Log( "Billing stand-in: purchase of product " + productIndex + " paid" );
		GameObject.Find( "MenuPage_Store" ).GetComponent<SCR_Menu04_Page_Store>().WeaponWasPurchased( (int)eWeapons.eWI_Gold01 + productIndex );
	}

	/// <summary>
	/// For tests only: the next purchase is paid.
	/// </summary>
	public void PayNextPurchase()
	{
		m_PayNextPurchase = true;
	}
}
