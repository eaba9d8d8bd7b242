/*
 * Holds a private store-page reference that starts null, and forwards Awake, Start and Update to
 * the base page.
 */
using UnityEngine;
using PartyGamingPlatform;



/// <summary>
/// The gift page.
/// </summary>
public class SCR_Menu04_Page_GiftIt : SCR_Menu04_Page {
    
    private  SCR_Menu04_Page_Store       mStorePage          = null;

  
    
	
	public override void Awake()
	{
		base.Awake();
	}
	
	public override void Start()
	{
		base.Start();
	}
	
	public override void Update()
	{
		base.Update();
	}
}
