using UnityEngine;

public class SCR_Menu04_Button_Inventory_Selector : SCR_Menu04_Button 
{
	public int SelectorIndex;
	public int	Row;
	public bool m_WeaponSelected = false;
	

	public override void Activate()
	{
		// do the base version of activate
		base.Activate();

		// fire the function to sort stuff out
		m_Owner.GetComponent<SCR_Menu04_Page_Inventory>().SelectWeapon(SelectorIndex,Row);
	}


	/// <summary>
	/// Visibility is re-synced to m_WeaponSelected every frame, so setting the flag is enough to
	/// show or hide the highlight.
	/// </summary>
	public override void Update()
	{
		base.Update();

		if (m_WeaponSelected)
		{
			guiTexture.enabled = true;
		}
		else
		{
			guiTexture.enabled = false;
		}
	}
}
