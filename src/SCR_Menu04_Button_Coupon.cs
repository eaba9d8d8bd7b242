/*
 * Opens a coupon: it shows the coupon's texture in the display button at index 6 of the owning
 * page, hides buttons 3 to 5 and reports the open. On Wi-Fi it also asks a server for a link to
 * prompt with.
 */
using UnityEngine;

public class SCR_Menu04_Button_Coupon : SCR_Menu04_Button
{
	public SCR_Menu04_Page_Rewards page;
	
	//----------------
	override public void Activate()	
	//----------------
	{
		base.Activate();
		m_Owner.m_Buttons[6].GetComponent<SCR_Menu04_Button_Coupon_Display>().guiTexture.texture = guiTexture.texture;
		m_Owner.m_Buttons[3].gameObject.active = false;
		m_Owner.m_Buttons[4].gameObject.active = false;
		m_Owner.m_Buttons[5].gameObject.active = false;
		m_Owner.m_Buttons[6].gameObject.active = true;
		
		SCR_StatManager.Instance().SendCouponOpen(guiTexture.texture.name);
		
		// if we are on wifi right now
		if (iPhoneSettings.internetReachability == iPhoneNetworkReachability.ReachableViaWiFiNetwork)
		{
			SCR_HTTP_Methods.MyWebRequest myRequest = new SCR_HTTP_Methods.MyWebRequest(
				"http://www.game-server.example/clients/DBUpdate.php",
									"POST",
								"Action=21&TextureName="+guiTexture.texture.name);
				
			string ret = myRequest.GetResponse();
			
			// An empty reply leaves the page untouched; any other reply is stored as lastURL
			// before the prompt is shown.
			if (ret != string.Empty)
			{
				page.lastURL = ret;
				page.ShowPrompt();
			}
		}
	}
	
	//----------
	override public void Setup()
	//----------
	{
		base.Setup();
	}
}
