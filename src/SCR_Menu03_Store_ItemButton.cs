/*
 * Store item button that, when activated, writes a name and a description with its amount and cost
 * into the store's item labels and marks its type as selected, which makes OnGUI show the purchase
 * button.
 */
using UnityEngine;

public class SCR_Menu03_Store_ItemButton : SCR_Menu03_Button_Base
{
	public int m_Amount;
	public int m_Cost;
	
	public eItemTypes m_Type;
	
	// Use this for initialization
	void Start ()
	{	
	
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}
	
	public override void Activate(GameObject obj)
	{
		base.Activate(obj);
		SCR_Menu03_Store tempStore = obj.GetComponent<SCR_Menu03_Controller>().m_StoreSubmenu;
		// For eIT_Level the labels keep their previous text, yet the type is still selected below.
		switch(m_Type)
		{
		case eItemTypes.eIT_Ammo:
			tempStore.m_ItemName.text = "Ammo";
			tempStore.m_ItemDescription.text = "A pack of "+m_Amount+" ammo for $"+ m_Cost+".";
			break;
		case eItemTypes.eIT_Armour:
			tempStore.m_ItemName.text = "Armour";
			tempStore.m_ItemDescription.text = m_Amount+"% damage resistance for $"+ m_Cost+".";
			break;
		case eItemTypes.eIT_Health:
			tempStore.m_ItemName.text = "Health Pack";
			tempStore.m_ItemDescription.text = m_Amount+"extra health for $"+ m_Cost+".";
			break;
		case eItemTypes.eIT_Grenade:
			tempStore.m_ItemName.text = "Grenade";
			tempStore.m_ItemDescription.text = "A pack of "+m_Amount+" grenades for $"+ m_Cost+".";
			break;
		case eItemTypes.eIT_Level:
			break;
		}
		
		tempStore.m_ItemSelected = m_Type;
	}
}
