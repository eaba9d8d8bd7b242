/*
 * Store weapon button that shows its own texture at start and, when pressed, asks the store to
 * display its weapon.
 */
using UnityEngine;

public class SCR_Menu2_Store_WeaponButton : SCR_MenuButton02 
{
	public Texture m_Texture;
	public eWeapons m_Weapon;
	
	void Start()
	{
		// The store later swaps this for the locked texture while the weapon is not unlocked.
		renderer.material.mainTexture = m_Texture;
	}
	
	public override void Activate (SCR_MenuController ctlr)
	{
		base.Activate (ctlr);
			
		ctlr.m_Store.DisplayWeapon(m_Weapon);
	}
	
}
