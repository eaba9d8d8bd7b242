// Stand-in for the first-person kit the game was built with: the player's input script. Fed by
// SCR_InputManager, it walks the CharacterController, turns the player and tilts the camera, fires
// the weapon in hand, and hands reloads and weapon changes to the player's event handler.
using UnityEngine;

public class vp_FPInput : MonoBehaviour
{
	// Walking speed at full stick, in units per second.
	public float MoveSpeed = 4.0f;
	// Turning speed at full stick, in degrees per second: x turns the player, y tilts the camera.
	public Vector2 LookSpeed = new Vector2(120.0f, 60.0f);

	private float m_NextShotTime = 0.0f;
	private bool m_SwitchWasDown = false;

	/// <summary>
	/// The event handler on the same player object.
	/// </summary>
	public vp_FPPlayerEventHandler Player
	{
		get { return GetComponent<vp_FPPlayerEventHandler>(); }
	}

	void Update()
	{
		SCR_InputManager input = SCR_InputManager.Instance();
		vp_FPCamera camera = GetComponentInChildren<vp_FPCamera>();

		Vector3 move = input.GetMove();
		GetComponent<CharacterController>().Move((transform.right * move.x + transform.forward * move.z) * MoveSpeed * Time.deltaTime);

		// Stick up looks up: a positive y tilts the camera back.
		Vector3 look = input.GetLook();
		transform.Rotate(0.0f, look.x * LookSpeed.x * Time.deltaTime, 0.0f);
		camera.Pitch -= look.y * LookSpeed.y * Time.deltaTime;

		if (input.GetFire())
		{
			Fire(camera.transform);
		}

		if (input.getReload())
		{
			Player.Reload.TryStart();
		}

		// One weapon change per press, however long the button is held.
		bool switchDown = input.GetSwitchWeapon();
		if (switchDown && !m_SwitchWasDown)
		{
			Player.SetNextWeapon.Try();
		}
		m_SwitchWasDown = switchDown;
	}

	/// <summary>
	/// One shot of the weapon in hand, at most RateOfFire a second while rounds are loaded: a ray
	/// from the camera up to the weapon's Range. An enemy's own collider takes Damage, a collider
	/// on a child of the enemy (its head) takes DamageHeadshot with the weapon's HeadshotDamage, a
	/// destructable object (barrel, crate) takes Damage.
	/// </summary>
	void Fire(Transform from)
	{
		vp_SimpleInventory inventory = GetComponent<vp_SimpleInventory>();
		vp_SimpleInventory.WeaponStatus weapon = inventory.GetCurrentWeaponStatus();
		if (weapon == null || weapon.LoadedAmmo <= 0 || Time.time < m_NextShotTime)
		{
			return;
		}

		// The inventory knows a weapon by its catalogue name in lowercase.
		eWeapons type = eWeapons.eW_Beretta;
		while (type < eWeapons.eWS_Frag && SCR_WeaponStats.GetWeaponInfo(type).Name.ToLower() != inventory.CurrentWeapon)
		{
			type++;
		}
		WeaponInfo info = SCR_WeaponStats.GetWeaponInfo(type);

		m_NextShotTime = Time.time + 1.0f / info.RateOfFire;
		weapon.LoadedAmmo--;
		SCR_PlayerStats stats = GetComponent<SCR_PlayerStats>();
		stats.m_ShotsFired++;

		RaycastHit hit;
		if (!Physics.Raycast(new Ray(from.position, from.forward), out hit, info.Range))
		{
			return;
		}

		SCR_Enemy_Base enemy = null;
		for (Transform t = hit.transform; t != null && enemy == null; t = t.parent)
		{
			enemy = t.GetComponent<SCR_Enemy_Base>();
		}
		if (enemy == null)
		{
			// Anything else that takes damage (a barrel, a crate) takes the weapon's Damage.
			SCR_DestructableObject target = hit.collider.GetComponent<SCR_DestructableObject>();
			if (target != null)
			{
				target.Damage((int)info.Damage);
			}
			return;
		}

		// The catalogue lists each kind of weapon together, pistols first.
		eWeaponSelectorTypes kind = eWeaponSelectorTypes.eWST_Shotguns;
		if (type < eWeapons.eW_Ingram)
		{
			kind = eWeaponSelectorTypes.eWST_Pistols;
		}
		else if (type < eWeapons.eW_AK47)
		{
			kind = eWeaponSelectorTypes.eWST_SMGs;
		}
		else if (type < eWeapons.eW_Spas15)
		{
			kind = eWeaponSelectorTypes.eWST_AssaultRifles;
		}

		stats.m_ShotsHit++;
		if (hit.transform != enemy.transform)
		{
			enemy.DamageHeadshot(new object[] { (int)info.HeadshotDamage, (int)kind });
		}
		else
		{
			enemy.Damage(new object[] { (int)info.Damage, (int)kind });
		}
	}
}
