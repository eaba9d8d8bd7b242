/*
 * Submenu button that leaves the menu through the controller and hides its parent object.
 */
using UnityEngine;

public class SCR_Menu02_SubMenu_Exit : SCR_MenuButton02
{
	public override void Activate (SCR_MenuController ctlr)
	{
		base.Activate(ctlr);
		ctlr.EnterExitMenu(false);
		transform.parent.gameObject.SetActiveRecursively(false);
	}
}
