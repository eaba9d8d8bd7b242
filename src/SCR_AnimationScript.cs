using UnityEngine;

/// <summary>
/// Gives an enemy the Animation of its model, which sits on the enemy's own object or a child.
/// </summary>
public class SCR_AnimationScript : MonoBehaviour
{
	public Animation GetAnimation()
	{
		return GetComponentInChildren<Animation>();
	}
}
