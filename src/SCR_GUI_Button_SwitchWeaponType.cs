/*
 * Store button that sets the store's weapon type to m_WeaponTypeID.
 */
using UnityEngine;

public class SCR_GUI_Button_SwitchWeaponType : SCR_GUIStore_Button
{
	public int m_WeaponTypeID;

	public override void Activate ()
	{
		base.Activate();

		m_StoreController.SetWeaponType(m_WeaponTypeID);
	}
}
