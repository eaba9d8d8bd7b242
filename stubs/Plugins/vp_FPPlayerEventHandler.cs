// Stand-in for the first-person kit the game was built with: the player's event handler, through
// which scripts ask the kit to act (switch to the next weapon, reload).
using UnityEngine;

public class vp_FPPlayerEventHandler : MonoBehaviour
{
	public vp_Attempt SetNextWeapon = new vp_Attempt();
	public vp_Activity Reload = new vp_Activity();
}

/// <summary>
/// A one-off request to the kit; Try answers whether it was done.
/// </summary>
public class vp_Attempt
{
	public bool Try()
	{
		return false;
	}
}

/// <summary>
/// An activity of the kit that lasts a while (e.g. reloading); TryStart answers whether it started.
/// </summary>
public class vp_Activity
{
	public bool TryStart()
	{
		return false;
	}
}
