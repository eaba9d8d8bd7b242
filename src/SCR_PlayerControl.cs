/*
 * Drives the first-person player. Start loads the saved sensitivity and invert settings, scales
 * look speed for the mobile control scheme and caches the camera, HUD, stats and weapon holder.
 * Update handles slow motion, ammo cycling and three grenade buttons that share one cooldown.
 * CalcLook turns touch drags into yaw and clamped pitch, and FixedUpdate bobs the camera and plays
 * footsteps while moving.
 */
using UnityEngine;

public class SCR_PlayerControl : MonoBehaviour {
	
	public float m_MovementSpeed;
	public float m_MaxMoveSpeed;
	public Vector2 m_LookSpeed;
	public SCR_Weapon_Base m_CurrentWeapon;
	public SCR_TapButton m_Switch;
	public float m_CamBobHeight;
	public float m_CamBobSpeed;
	private float m_CamBobStart;
	private float m_CamBobDir;
	private int weaponNo;
	private bool canSwitch;
	private bool canSwitchAmmo;
	
	private Camera m_Camera;
	private GameObject m_WeaponHolder;
	private Vector3 m_MovementDirection;
	private SCR_HUD m_HUD;
	private SCR_PlayerStats m_Stats;
	public GUIText debugGui;
	private float lookMod;
	private float lookAngle;
	public bool m_Paused;
	public float m_GrenadeForce;
	private int m_InvertMod;
	private Vector2 m_LookBox;
	private float m_DebugLook;
	public bool m_FlareOut;
	public GUIText m_DEBUG;

	private Vector2 m_DefaultLookSpeed;
	
	//casings
	public int m_MaxShellCount;
	private int m_CurrentShell;
	private SCR_Shell[] m_Shells;
	
	//stepping
	private bool m_ShowPickupButton;
	private SCR_Puzzle_Pickup_Item m_CurrentPickupItem;
	private SCR_AudioManager m_AudioManager;
	public float m_StepTime;
	public float m_StepTimer;
	public AudioClip[] m_StepSounds;
	public SCR_FloorTrigger m_FloorTrigger;
	
	//grenades
	public float m_GrenadeTime = 2.0f;
	private bool canThrowFrag = true;
	private bool canThrowPotato = true;
	private bool canThrowFlare = true;
	private float m_GrenadeTimer;
	private float m_StartHeight;
	/// <summary>
	/// Scales touch pixels to rotation: a 50-pixel horizontal drag with m_LookSpeed.x of 1 gives 50
	/// * 0.002 = 0.1.
	/// </summary>
	private float m_lookTime = 0.002f;
	public float m_MaxLook = -1.0f;
	
	private CharacterController m_CharacterController;
	public eAmmoTypes m_CurrentAmmoType = eAmmoTypes.eAT_Normal;
	private Vector2 cachedTouchPos = Vector2.zero;
	
	// Use this for initialization
	void Start () {
		
		m_CharacterController = GetComponent<CharacterController>();
		
		m_DefaultLookSpeed = m_LookSpeed;

		float sensitivity = PlayerPrefs.GetFloat("sensitivity", 0.0f);

		SetSensitivity(sensitivity);

		m_Paused = false;
		
		// The look region is the right half of the screen and its lower three quarters, since
		// touch y is measured from the bottom.
		m_LookBox.x = Screen.width * 0.5f;
		m_LookBox.y = Screen.height * 0.75f;
		
		m_Stats = gameObject.GetComponent<SCR_PlayerStats>();
		m_MovementDirection = new Vector3(0, 0, 0);
		m_Camera = transform.GetComponentInChildren<Camera>();
		m_WeaponHolder = GameObject.Find("WeaponHolder");
		
		m_CamBobStart = m_Camera.transform.localPosition.y;
		m_CamBobDir = 1.0f;
		
		m_HUD = GameObject.Find("GUI_HUD").GetComponent<SCR_HUD>();

		if( SCR_InputManager.Instance().m_controlScheme == eControlSchemes.eCS_Android ) {
			// Android doubles the look speed, while the iOS branch multiplies by 1 and leaves it
			// unchanged.
			m_LookSpeed *= 2.0f;
		}
		else if( SCR_InputManager.Instance().m_controlScheme == eControlSchemes.eCS_iOS ) {
			m_LookSpeed *= 1.0f;
		}
		
		SetInvert(PlayerPrefs.GetInt( "InverControl", 1 ));
		
		m_AudioManager = SCR_AudioManager.Instance();
		
		m_StartHeight = transform.position.y;

		// Asks the vp_FPInput player to start a reload as soon as the scene begins.
		GetComponent<vp_FPInput>().Player.Reload.TryStart();
	}

	void Update() {

		if(Input.GetKeyDown(KeyCode.I)) {
			m_Stats.ModifyScore(100);
		}

		SCR_InputManager input = SCR_InputManager.Instance();
		
		if( input.GetSlowmoButton() ) {
			m_Stats.StartSlowmo();
		}
		
		
		
		// This is edge-triggered: canSwitchAmmo only becomes true on a frame without the button,
		// so holding the button advances the ammo type just once.
		if( input.GetSwitchAmmo() )
		{
			if ( canSwitchAmmo )
			{
				// Steps to the next enum value and wraps to eAT_Normal on reaching eAT_Max, then
				// updates the HUD and the inventory display.
				m_CurrentAmmoType = (eAmmoTypes)(m_CurrentAmmoType + 1);
				if ( m_CurrentAmmoType == eAmmoTypes.eAT_Max )
				{
					m_CurrentAmmoType = eAmmoTypes.eAT_Normal;
				}
				
				m_HUD.SwitchAmmoType( m_CurrentAmmoType );
				m_Stats.m_FancyInventory.SwitchAmmo(m_CurrentAmmoType);
				canSwitchAmmo = false;
			}
		}
		else
		{
			canSwitchAmmo = true;
		}
		
		// This is the shared cooldown. On the first frame after a throw the other flags are still
		// true, so the achievement check runs on that single frame. The timer branch then clears
		// all three flags until m_GrenadeTime has built up, after which all three return to true
		// together.
		if( !canThrowFrag || !canThrowFlare || !canThrowPotato ) {
			
			if( canThrowFrag || canThrowFlare || canThrowPotato ) {
				
				// Adds one to the saved FlareCount if the thrown slot holds a flare, then grants
				// the 100 and 200 flare achievements at those totals. If several were thrown in
				// one frame, the else-if order checks the frag slot first.
				int flareCount = PlayerPrefs.GetInt( "FlareCount", 0);
				
				if( !canThrowFrag ) {
					
					if( m_Stats.m_Inventory.m_GrenadeSlot01 == eGrenadeTypes.eGT_Flare ) {
						flareCount += 1;
					}
					
				}
				else if( !canThrowPotato ) {
					
					if( m_Stats.m_Inventory.m_GrenadeSlot02 == eGrenadeTypes.eGT_Flare ) {
						flareCount += 1;
					}
					
				}
				else {
					
					if( m_Stats.m_Inventory.m_GrenadeSlot03 == eGrenadeTypes.eGT_Flare ) {
						flareCount += 1;
					}
					
				}
				
				if( flareCount >= 100 ) {
					SCR_AchievementManager.Instance().SetAchievement( eAchievementNames.eAN_Flares_100 );		
				}
				
				if( flareCount >= 200 ) {
					SCR_AchievementManager.Instance().SetAchievement( eAchievementNames.eAN_Flares_200 );		
				}
				
			}
			
			// With the default m_GrenadeTime of 2, no grenade can be thrown for about two seconds
			// of frame time after a throw.
			m_GrenadeTimer += Time.deltaTime;
			if( m_GrenadeTimer >= m_GrenadeTime ) {
				
				canThrowFrag = true;
				canThrowPotato = true;
				canThrowFlare = true;
				m_GrenadeTimer = 0.0f;
				
			}
			else {
				
				canThrowFrag = false;
				canThrowPotato = false;
				canThrowFlare = false;
				
			}
		}
		
		if( input.GetGrenadeFrag() ) {
			if( canThrowFrag ) {
				if( m_Stats.m_Inventory.m_Grenade01_Count > 0 ) {
					ThrowObject( m_Stats.m_Inventory.m_Grenade01.gameObject, m_GrenadeForce );
					m_Stats.m_Inventory.m_Grenade01_Count--;
					// The count is saved under "grenadecount" plus the slot's grenade type, the
					// same key SCR_PlayerInventory.SetGrenade loads from.
					PlayerPrefs.SetInt( "grenadecount" + m_Stats.m_Inventory.m_GrenadeSlot01.ToString(), m_Stats.m_Inventory.m_Grenade01_Count );
				}
				// The flag is cleared even with no grenades left, so an empty press still starts
				// the cooldown.
				canThrowFrag = false;
			}
		}
		
		if( input.GetGrenadePotato() ) {
			if( canThrowPotato ) {
				if( m_Stats.m_Inventory.m_Grenade02_Count > 0 )
				{
					ThrowObject( m_Stats.m_Inventory.m_Grenade02.gameObject, m_GrenadeForce );
					m_Stats.m_Inventory.m_Grenade02_Count--;
					PlayerPrefs.SetInt( "grenadecount" + m_Stats.m_Inventory.m_GrenadeSlot02.ToString(), m_Stats.m_Inventory.m_Grenade02_Count );
				}
				canThrowPotato = false;
			}
		}
		
		if( input.GetGrenadeFlare() ) {
			if( canThrowFlare ) {
				if( m_Stats.m_Inventory.m_Grenade03_Count > 0 ) {
					ThrowObject( m_Stats.m_Inventory.m_Grenade03.gameObject, m_GrenadeForce );
					m_Stats.m_Inventory.m_Grenade03_Count--;
					PlayerPrefs.SetInt( "grenadecount" + m_Stats.m_Inventory.m_GrenadeSlot03.ToString(), m_Stats.m_Inventory.m_Grenade03_Count );
				}
				canThrowFlare = false;
			}
		}
		
	}
	
	/// <summary>
	/// Only the first touch that is moving inside the look region turns the player; a weapon with a
	/// target cuts turning to a quarter. Nothing turns while paused or at zero health, but the
	/// pitch clamp below still runs.
	/// </summary>
	void CalcLook() {
		
		if( !m_Paused && m_Stats.m_CurrentHealth > 0 && Input.touchCount > 0) {
			
			foreach( Touch touch in Input.touches ) {
		        if( touch.position.x >= m_LookBox.x && touch.position.y <= m_LookBox.y && touch.phase == TouchPhase.Moved ) {
					
    	    	    lookMod = 1.0f;
					
					if( m_CurrentWeapon.HasTarget() ) {
						lookMod = 0.25f;
					}
					
					lookAngle = touch.deltaPosition.x * m_lookTime * m_LookSpeed.x;
					
		    	    transform.RotateAround( Vector3.up, lookAngle * lookMod );
				    
					// The negated vertical drag is capped to the range -0.1 to 0.1 per call before
					// m_InvertMod sets its direction.
					float t_lookAngle = -(touch.deltaPosition.y * m_lookTime) * m_LookSpeed.y * lookMod;
					
					if( t_lookAngle > 0.1f ) {
						t_lookAngle = 0.1f;
					}
					if( t_lookAngle < -0.1f ) {
						t_lookAngle = -0.1f;
					}
					
					m_Camera.transform.RotateAround( transform.right, t_lookAngle * m_InvertMod );
					break;
				}
				
			}
			
		}
				
	    // This clamps the x component of the local rotation quaternion, not an angle. For a pure
	    // pitch, x = sin(angle / 2), so ±0.3 allows about ±35 degrees.
	    Quaternion rot = m_Camera.transform.localRotation;
					
		if( rot.x > 0.3f ) {
			rot.x = 0.3f;
		}
		else if( rot.x < -0.3f ) {
			rot.x = -0.3f;
		}
		
		m_Camera.transform.localRotation = rot;
	}
	
	void FixedUpdate() {
		
		// The player counts as moving only above a squared speed of 0.2, about 0.45 units per
		// second. Below that the step timer restarts, so the next step waits a full m_StepTime.
		if( m_CharacterController.velocity.sqrMagnitude > 0.2f ) {
			
			// Moves the camera by m_CamBobSpeed per second and reverses once it is more than
			// m_CamBobHeight from its start height, so it can pass that limit by one step before
			// turning.
			m_Camera.transform.localPosition = new Vector3( m_Camera.transform.localPosition.x, m_Camera.transform.localPosition.y + ( m_CamBobSpeed * Time.fixedDeltaTime * m_CamBobDir ), m_Camera.transform.localPosition.z );
			
			if( Mathf.Abs( m_Camera.transform.localPosition.y - m_CamBobStart ) > m_CamBobHeight ) {
				m_CamBobDir *= -1;
			}
			
			// A floor trigger, when set, supplies its step sounds in place of the player's own
			// list, and an empty list plays nothing.
			if( m_FloorTrigger == null ) {
			
				if( m_StepSounds.Length > 0 ) {
				
					m_StepTimer += Time.deltaTime;
					
					if( m_StepTimer > m_StepTime ) {
						
						m_StepTimer = 0.0f;
						
						int chosenSound = Random.Range( 0, m_StepSounds.Length );
												
						m_AudioManager.PlaySound( m_StepSounds[chosenSound], transform.position, 1.0f );
					
					}
				
				}
			
			}
			else {
				
				if( m_FloorTrigger.m_StepSounds.Length > 0 ) {
				
					m_StepTimer += Time.deltaTime;
					
					if( m_StepTimer > m_StepTime ) {
						
						m_StepTimer = 0.0f;
						
						int chosenSound = Random.Range( 0, m_FloorTrigger.m_StepSounds.Length );
												
						m_AudioManager.PlaySound( m_FloorTrigger.m_StepSounds[chosenSound], transform.position, 1.0f );
					
					}
				
				}
				
			}
		
		}
		else {
			m_StepTimer = 0.0f;
		}
		
	}

	public void ThrowObject( GameObject toThrow, float Force ) {
				
		// Spawns the object one unit ahead of the weapon holder, pushes it along the holder's
		// forward axis with Force and spins it about its own right axis.
		GameObject t = Instantiate(toThrow, m_WeaponHolder.transform.position + m_WeaponHolder.transform.forward, m_WeaponHolder.transform.rotation) as GameObject;
		
		t.rigidbody.AddForce( m_WeaponHolder.transform.forward * Force );
		t.rigidbody.AddTorque( t.transform.right * 1000.0f );
	
	}
	
	public void SetInvert( int invMod ) {
		m_InvertMod = invMod;
		SCR_InputManager.Instance().Invert = invMod;
	}
	
	public void SetSensitivity( float sens ) {
		// Maps the saved slider value s to (s + 0.5) * 1.5 + 0.25, so the default 0 gives 1.0 and
		// a value of 1 gives 2.5.
		sens += 0.5f;
		sens *= 1.5f;
		sens += 0.25f;
		
		SCR_InputManager.Instance().Sensitivity = sens;
	}
	
	public void DropShell() {
		
		// Uses m_Shells as a ring: the index wraps to 0 at m_MaxShellCount, so the oldest shell is
		// reused once all are in play.
		m_Shells[m_CurrentShell].DropShell( m_CurrentWeapon.transform.position + m_CurrentWeapon.m_ShellStartPos, m_CurrentWeapon.transform.rotation, m_CurrentWeapon.m_ShellType );
		
		m_CurrentShell++;
		
		if( m_CurrentShell == m_MaxShellCount )
			m_CurrentShell = 0;
		
	}
	
	void OnGUI() {
		
		if( !m_Paused ) {
		
			Rect pickup = new Rect( Screen.width * 0.5f - 100, Screen.height - 100, 100, 100 );
			
		}
		
	}
	
	public void ShowPickupButton( SCR_Puzzle_Pickup_Item item ) {
		
		m_CurrentPickupItem = item;
		// PickupItem is passed as the button's callback and acts on the item stored here, so the
		// item shown last is the one picked up.
		m_HUD.ShowInteractButton( "Pick up Item",  PickupItem );
		
	}
	
	public void HidePickupButton() {
		m_HUD.HideInteractButton();
	}
	
	public bool PickupItem() {
		
		m_CurrentPickupItem.Pickup();
		return true;
		
	}
}
