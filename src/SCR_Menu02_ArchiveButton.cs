/*
 * Archive button that performs only the shared base-class activation and adds nothing of its own.
 */
using UnityEngine;

public class SCR_Menu02_ArchiveButton : SCR_MenuButton02 
{
	public override void Activate (SCR_MenuController ctlr)
	{
		base.Activate (ctlr);
	}
}
