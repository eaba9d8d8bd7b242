using UnityEngine;

/// <summary>
/// A "zombie door": a pile of dummy zombies blocking a way, cleared by an explosion whatever its
/// damage.
/// </summary>
public class SCR_DummyZombie : MonoBehaviour
{
	public void Damage( int damage, eWeaponSelectorTypes weaponType )
	{
		Destroy( gameObject );
	}
}
