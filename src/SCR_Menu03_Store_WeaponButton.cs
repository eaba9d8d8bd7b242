/*
 * Store weapon button that shows its own texture when it starts and, when activated, has the store
 * display and select m_Weapon.
 */
using UnityEngine;

public class SCR_Menu03_Store_WeaponButton : SCR_Menu03_Button_Base
{
	public Texture m_Texture;
	public eWeapons m_Weapon;
	
	
	// Use this for initialization
	void Start ()
	{	
		renderer.material.mainTexture = m_Texture;
	}
	
	public override void Activate(GameObject obj)
	{
		base.Activate(obj);
		obj.GetComponent<SCR_Menu03_Controller>().m_StoreSubmenu.DisplayWeapon(m_Weapon);
	}
	
}
