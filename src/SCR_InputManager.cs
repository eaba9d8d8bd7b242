/*
 * Turns raw input into game actions: each getter reads the keyboard and mouse under the PC scheme,
 * or an on-screen stick or tap button under the iOS and Android schemes, and returns zero or false
 * while paused. Awake picks the scheme from the running platform. For the touch schemes it also
 * takes every stick and button from the SCR_HUD on the object named GUI_HUD, so the touch getters
 * rely on Awake having run. One instance is shared through Instance(), and Pause sets the flag
 * that every getter except GetSlowmoButton checks.
 */
using UnityEngine;

/// <summary>
/// The iOS and Android values are handled the same way everywhere below.
/// </summary>
public enum eControlSchemes
{
	eCS_PC,
	eCS_iOS,
	eCS_Android
};

public class SCR_InputManager : MonoBehaviour {

	private SCR_Joystick m_MoveStick;
	private SCR_Joystick m_LookStick;
	private SCR_TapButton m_FireButton;
	private SCR_TapButton m_ReloadButton;
	private SCR_TapButton m_PauseButton;
	private SCR_TapButton m_SwitchButton;
	private SCR_TapButton m_SwitchAmmoButton;
	private SCR_TapButton m_GrenadeFragButton;
	private SCR_TapButton m_GrenadePotatoButton;
	private SCR_TapButton m_GrenadeFlareButton;
	private SCR_TapButton m_SlowmoButton;
	
	/// <summary>
	/// Scales both look axes after inversion; a value of 2 doubles every look value.
	/// </summary>
	public float Sensitivity = 1.0f;
	/// <summary>
	/// Multiplies only the vertical look axis: -1 flips it, 1 leaves it unchanged.
	/// </summary>
	public float Invert = 1.0f;
	
	/// <summary>
	/// Awake overrides this inspector value only on iPhone or Android builds.
	/// </summary>
	public eControlSchemes m_controlScheme;
	
	private bool _paused;
	private bool initialized;
	#region Singleton
	/// <summary>
	/// Initialize overwrites this with each newly awakened component, so the last one to run Awake
	/// is the one returned.
	/// </summary>
	private static SCR_InputManager s_Instance = null;
	#endregion
	
	public Vector3 GetMove()
	{
		// Movement stays in the horizontal plane: the stick's x drives x, its y drives z, and y
		// stays 0.
		Vector3 move = Vector3.zero;
		if( !_paused )
		{
			switch (m_controlScheme)
			{
			case eControlSchemes.eCS_PC:
				move.x = Input.GetAxis("HorizontalPC");
				move.z = Input.GetAxis("VerticalPC");
				break;
			
			case eControlSchemes.eCS_iOS:
				move.x = m_MoveStick.GetPosition().x;
				move.y = 0.0f;
				move.z = m_MoveStick.GetPosition().y;	
				break;
	
			case eControlSchemes.eCS_Android:
				move.x = m_MoveStick.GetPosition().x;
				move.y = 0.0f;
				move.z = m_MoveStick.GetPosition().y;	
				break;
			}
		}
		
		return move;
	}
	
	
	public Vector3 GetLook()
	{
		Vector3 look = Vector3.zero;
		if( !_paused )
		{
			switch (m_controlScheme)
			{
			case eControlSchemes.eCS_PC:
				look.x = Input.GetAxis("Mouse X");
				look.y = Input.GetAxis("Mouse Y");
			break;
			
			case eControlSchemes.eCS_iOS:
				Vector2 posResult = m_LookStick.GetPosition();
				look.x = posResult.x;
				look.y = posResult.y;
				break;
			
			case eControlSchemes.eCS_Android:	
				Vector2 posResult2 = m_LookStick.GetPosition();
				look.x = posResult2.x;
				look.y = posResult2.y;
				break;
			}
		}
		// Applied even while paused, when it scales a zero vector; mouse (0.2, 0.5) with Invert -1
		// and Sensitivity 2 gives (0.4, -1.0, 0).
		look.y *= Invert;
		return look*Sensitivity;
	}
	
	
	public bool GetFire()
	{
			bool fire = false;
		if( !_paused)
		{
			switch (m_controlScheme)
			{
			case eControlSchemes.eCS_PC:
				// Held button, so fire is true on every frame the button is down.
				fire =  Input.GetMouseButton(0);
				break;
			
			case eControlSchemes.eCS_iOS:
				fire = m_FireButton.IsFingerDown();
				break;
	
			case eControlSchemes.eCS_Android:
				fire = m_FireButton.IsFingerDown();
				break;
			}
		}
		return fire;
	}
	
	
	public bool getReload()
	{
		bool reload = false;
		
	if( !_paused)
	{	switch (m_controlScheme)
		{
		case eControlSchemes.eCS_PC:
			// GetKeyDown is true only on the frame the key goes down, so one press gives one
			// reload on PC.
			reload = Input.GetKeyDown("r");
			break;
		
		case eControlSchemes.eCS_iOS:
			reload = m_ReloadButton.IsFingerDown();
			break;
		
		case eControlSchemes.eCS_Android:
			reload = m_ReloadButton.IsFingerDown();
			break;
		}
		}
		return reload;
	}
	
	public bool GetPause()
	{
		bool  pause = false;
		
	// Since this returns false while paused, it only reports the press that pauses; leaving pause
	// goes through Pause(false).
	if( !_paused)
	{	switch (m_controlScheme)
		{
		case eControlSchemes.eCS_PC:
			pause = Input.GetKeyDown("p");
			break;
		
		case eControlSchemes.eCS_iOS:
			pause = m_PauseButton.IsFingerDown();
			// The button is read before ResetJoystick is called on it; no other button is reset in
			// these getters.
			m_PauseButton.ResetJoystick();
			break;

		case eControlSchemes.eCS_Android:
			pause = m_PauseButton.IsFingerDown();
			m_PauseButton.ResetJoystick();
			break;
		}
	}
	return pause;
	}
	
	#region Switch Weapon
	public bool GetSwitchWeapon()
	{
		bool  switchWeapon = false;
		
	if( !_paused)
	{
		switch (m_controlScheme)
		{
		case eControlSchemes.eCS_PC:
			// Uses GetKey, so the result is true on every frame the 1 key is held, unlike the
			// other keys here.
			switchWeapon = Input.GetKey( KeyCode.Alpha1 );
			break;
		
		case eControlSchemes.eCS_iOS:
			switchWeapon = m_SwitchButton.IsFingerDown();
			break;
		
		case eControlSchemes.eCS_Android:
			switchWeapon = m_SwitchButton.IsFingerDown();
			break;
		}
		}
		
		return switchWeapon;
	}
	#endregion

	#region Switch Ammo
	public bool GetSwitchAmmo()
	{
		bool  switchAmmo = false;
		
	if( !_paused)
	{
		switch (m_controlScheme)
		{
		case eControlSchemes.eCS_PC:
			switchAmmo = Input.GetKeyDown( KeyCode.Alpha2 );
			break;
		
		case eControlSchemes.eCS_iOS:
			switchAmmo = m_SwitchAmmoButton.IsFingerDown();
			break;
		
		case eControlSchemes.eCS_Android:
			switchAmmo = m_SwitchAmmoButton.IsFingerDown();
			break;
		}
		}
		
		return switchAmmo;
	}
	#endregion
	
	
	#region Grenade Frag
	public bool GetGrenadeFrag()
	{
		bool  result = false;
		
	if( !_paused)
	{
		switch (m_controlScheme)
		{
		case eControlSchemes.eCS_PC:
			result = Input.GetKeyDown( KeyCode.F );
			break;
		
		case eControlSchemes.eCS_iOS:
			result = m_GrenadeFragButton.IsFingerDown();
			break;
		
		case eControlSchemes.eCS_Android:
			result = m_GrenadeFragButton.IsFingerDown();
			break;
		}
		}
		
		return result;
	}
	#endregion
	
	
	#region Grenade Potato
	public bool GetGrenadePotato()
	{
		bool  result = false;
		
	if( !_paused)
	{
		switch (m_controlScheme)
		{
		case eControlSchemes.eCS_PC:
			result = Input.GetKeyDown( KeyCode.G );
			break;
		
		case eControlSchemes.eCS_iOS:
			result = m_GrenadePotatoButton.IsFingerDown();
			break;
		
		case eControlSchemes.eCS_Android:
			result = m_GrenadePotatoButton.IsFingerDown();
			break;
		}
		}
		
		return result;
	}
	#endregion
	
	
	#region Grenade Flare
	public bool GetGrenadeFlare()
	{
		bool  result = false;
		
	if( !_paused)
	{
		switch (m_controlScheme)
		{
		case eControlSchemes.eCS_PC:
			result = Input.GetKeyDown( KeyCode.H );
			break;
		
		case eControlSchemes.eCS_iOS:
			result = m_GrenadeFlareButton.IsFingerDown();
			break;
		
		case eControlSchemes.eCS_Android:
			result = m_GrenadeFlareButton.IsFingerDown();
			break;
		}
		}
		
		return result;
	}
	#endregion
	
	#region Slowmo button
	public bool GetSlowmoButton()
	{
		bool  result = false;
		// No paused check, so slowmo input is read even while paused.
		switch (m_controlScheme)
		{
		case eControlSchemes.eCS_PC:
			result = Input.GetKeyDown( KeyCode.N );
			break;
		
		case eControlSchemes.eCS_iOS:
			result = m_SlowmoButton.IsFingerDown();
			break;
		
		case eControlSchemes.eCS_Android:
			result = m_SlowmoButton.IsFingerDown();
			break;
		}
		return result;
	}
	#endregion
	public void Pause( bool pause)
	{
		_paused = pause;
	}
	
	
	void Awake()
	{
		Initialize();
		_paused = false;
		
		// init control scheme
		if( Application.platform == RuntimePlatform.IPhonePlayer )
		{
			// Every other platform, the editor included, keeps the scheme set in the inspector.
			m_controlScheme = eControlSchemes.eCS_iOS;
		}
		else if( Application.platform == RuntimePlatform.Android	)
		{
			m_controlScheme = eControlSchemes.eCS_Android;
		}
		
		switch( m_controlScheme)
		{
		case eControlSchemes.eCS_PC:
			break;
		
		case eControlSchemes.eCS_iOS:
		// iOS falls through to Android, so both touch schemes wire the same HUD widgets; under PC
		// these fields stay unassigned.
		case eControlSchemes.eCS_Android:
		
			// resolve buttons
			SCR_HUD hud = GameObject.Find("GUI_HUD").GetComponent<SCR_HUD>();
			
			// resolve joy sticks
			m_MoveStick = hud.m_LeftStick;
			m_LookStick = hud.m_RightStick;
			
			// fire button
			m_FireButton = hud.m_ShootButton;
			
			// reload button
			m_ReloadButton = hud.m_ReloadButton;
			
			// pause button
			m_PauseButton = hud.m_PauseButton;
			
			// switch button
			m_SwitchButton = hud.m_WeaponSilhouette;
			
			// switch ammo type button
			m_SwitchAmmoButton = hud.m_AmmoTypeButton;
			
			// grenade buttons
			m_GrenadeFragButton = hud.m_FragButton;
			m_GrenadePotatoButton = hud.m_PotatoButton;
			m_GrenadeFlareButton = hud.m_FlareButton;
			
			// slowmo button
			m_SlowmoButton = hud.m_SlowmoButton;
			break;
		}
	}
	
	
	#region Singleton
	public void Initialize()
	{
		// The flag lets Awake and Instance() both call this, while registering the component only
		// once.
		if ( !this.initialized )
		{
			s_Instance = this;
			initialized = true;
		}
	}
	
	public static SCR_InputManager Instance()
	{
		// Lookup order is the cached instance, then the component on an object named
		// MAN_InputManager, and only if neither exists a new object with that name.
		if ( s_Instance == null )
		{
			bool createInstance = false;
			
			GameObject go = GameObject.Find("MAN_InputManager");
			if (go == null)
			{
				createInstance = true;
			}
			else
			{
				s_Instance = go.GetComponent<SCR_InputManager>();
				if (s_Instance == null)
				{
					createInstance = true;	
				}
			}
			
			if (createInstance)
			{
				GameObject tmp = new GameObject();
				tmp.name = "MAN_InputManager";
				
				s_Instance = tmp.AddComponent<SCR_InputManager>();
				s_Instance.Initialize();
			}
		}
		return s_Instance;
	}
		
	#endregion
}
