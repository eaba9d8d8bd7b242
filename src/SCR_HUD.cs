/*
 * Builds and runs the in-game HUD. Awake finds the spawn controller by name if the inspector left
 * it empty, and picks a size multiplier from the screen height. Start then lays out every texture,
 * button and label in pixel coordinates that are fractions of the screen size, with widths
 * multiplied by the aspect modifier, and fills in starting values from the Player-tagged object's
 * stats and from the puzzle manager. Each frame, Update refreshes ammo, health and grenade counts,
 * animates the blood overlay, slides the interact button and polls its input. Other scripts call
 * the public methods to swap textures, pop up scores, show the interact prompt, pause the HUD and
 * fade the screen.
 */
using UnityEngine;
using System.Collections;

public class SCR_HUD : MonoBehaviour
{
	public GUIText m_AmmoDisplay;
	public GUIText m_HealthAmount;
	public GUIText m_ScoreAmount;
	public GUIText m_AmmoName;
	public SCR_ScoreIndicator m_ScoreIndicator;
	public GUITexture m_Crosshair;
	public GUITexture m_Radar;
	public SCR_TapButton m_WeaponSilhouette;
	public GUITexture m_BloodSplat;
	public SCR_Joystick m_LeftStick;
	public SCR_Joystick m_RightStick;
	public SCR_TapButton m_ShootButton;
	public SCR_TapButton m_ReloadButton;
	public SCR_TapButton m_PauseButton;
	public SCR_TapButton m_AmmoTypeButton;
	public SCR_TapButton m_FragButton;
	public SCR_TapButton m_PotatoButton;
	public SCR_TapButton m_FlareButton;
	public SCR_TapButton m_InteractButton;
	public SCR_TapButton m_ActionButton;
	public SCR_TapButton m_SlowmoButton;
	public Texture m_CrosshairNeutral;
	public Texture m_CrosshairEnemy;
	public GUITexture m_LeftStickOuter;
	public GUITexture m_RightStickOuter;

	private SCR_PlayerStats m_PStats;
	private SCR_PlayerControl m_PControl;
	public GUITexture m_HUDbar;
	public GUITexture m_HUDTopBar;
	public GUITexture m_HUDGrenadeBar;
	public GUITexture m_HUDFader;
	public SCR_Enemy_SpawnController m_SpawnCtlr;

	public Font[] m_BarFonts;
	public Font[] m_GrenadeFonts;
	/// <summary>
	/// Flipped by the O key in Update and passed straight to Pause.
	/// </summary>
	private bool m_DevPause = false;
	/// <summary>
	/// Indexes m_BarFonts by the screen-size bucket, so the array needs an entry for every value
	/// GetScreenSize can return.
	/// </summary>
	public Font GetFont()
	{
		return m_BarFonts[SCR_Utils.GetScreenSize()];
	}

	void Awake()
	{
		//grab a reference to the spawn controller if no reference was in the inspector
		if(!m_SpawnCtlr)
		{
			// GameObject.Find matches by name and only returns active objects, so an inactive
			// controller stays unfound and the wave labels are skipped in Start and Pause.
			GameObject SpawnCtlr = GameObject.Find("EnemySpawnController");
			
			if(SpawnCtlr)
				m_SpawnCtlr = SpawnCtlr.GetComponent<SCR_Enemy_SpawnController>();
		}

		//scale up UI to 'retinatex'
		m_SizeMod = 1;
		// Only these exact heights change the multiplier (2 or 0.75); any other height keeps 1.
		// Awake runs before Start, so the radar sizing in Start always sees a value.
		if (Screen.currentResolution.height == 1536) m_SizeMod = 2;
		else if (Screen.currentResolution.height == 440) m_SizeMod = 0.75f;
	}

	// Use this for initialization
	void Start()
	{
		float aspectMod = SCR_Utils.GetAspectMod();
		// GUITexture and GUIText insets and offsets are measured from the transform's viewport
		// position, so zeroing it makes every rect below an absolute screen-pixel rect with y
		// counting up from the bottom.
		transform.position = Vector3.zero;

		int size = SCR_Utils.GetScreenSize();
		GameObject player = GameObject.FindGameObjectWithTag("Player");
		m_PStats = player.GetComponent<SCR_PlayerStats>();
		m_PControl = player.GetComponent<SCR_PlayerControl>();

		//Crosshair...cneter of screen
		float center_x = Screen.width * 0.5f;
		float center_y = Screen.height * 0.5f;

		//Fader screen
		Rect newRect = new Rect();
		newRect.width = Screen.width;
		newRect.height = Screen.height;
		newRect.x = 0;
		newRect.y = 0;
		m_HUDFader.pixelInset = newRect;

		//Crosshair overlay texture
		//scale crosshair for aspect ratio
		newRect.width = Screen.width * 0.0750f;
		newRect.height = Screen.height * 0.09895f;		
		// On a 1024x768 screen this gives a 76.8x76 crosshair at x 473.6, y 346. The centring uses
		// the width before the aspect scale is applied.
		newRect.x = Screen.width*0.5f - newRect.width * 0.5f;
		newRect.y = Screen.height*0.5f - newRect.height * 0.5f;
		newRect.width *= aspectMod;
		m_Crosshair.pixelInset = newRect;

		//radar in bottom corner
		Vector2 spriteSize;
		spriteSize.x = m_Radar.pixelInset.width * m_SizeMod;
		spriteSize.y = m_Radar.pixelInset.height * m_SizeMod;
		// y = Screen.height - height puts the radar's top edge at the top of the screen. With a
		// 128x128 inspector inset and multiplier 1 on 1024x768, this gives (0, 640, 128, 128).
		newRect = new Rect(0, Screen.height - spriteSize.y, spriteSize.x, spriteSize.y);
		newRect.width *= aspectMod;
		m_Radar.pixelInset = newRect;

		spriteSize.x = m_LeftStick.guiTexture.pixelInset.width * m_SizeMod;
		spriteSize.y = m_LeftStick.guiTexture.pixelInset.height * m_SizeMod;
		// On 1024x768 these fractions give exactly x 153.6, y 200, and a 100x100 stick. The outer
		// ring gets the same rect as the stick.
		newRect.x = Screen.width * 0.15f;
		newRect.y = Screen.height * 0.2604167f;
		newRect.width = Screen.width * 0.09765625f;
		newRect.height = Screen.height * 0.1302083f;
		newRect.width *= aspectMod;
		m_LeftStick.SetDefaultRect(newRect);
		m_LeftStickOuter.pixelInset = newRect;

		newRect.width = Screen.width * 0.09765625f;
		newRect.height = Screen.height * 0.1302083f;
		// Mirrors the left stick so its right edge sits 15% of the width from the right: 1024 -
		// 153.6 - 100 = 770.4.
		newRect.x = Screen.width - (Screen.width * 0.15f) - newRect.width;
		newRect.y = Screen.height * 0.2604167f;
		newRect.width *= aspectMod;
		m_RightStick.SetDefaultRect(newRect);
		m_RightStickOuter.pixelInset = newRect;

		//shoot button above left joystick
		newRect.x = Screen.width * 0.025f;
		newRect.y = Screen.height * 0.423177f;
		newRect.width = Screen.width * 0.06738f;
		newRect.height = Screen.height * 0.08984f;
		newRect.width *= aspectMod;
		m_ShootButton.SetDefaultRect(newRect);

		//reload button atop right joystick
		newRect.x = Screen.width * 0.9023438f;
		newRect.y = Screen.height * 0.423177f;
		newRect.width = Screen.width * 0.06738f;
		newRect.height = Screen.height * 0.08984f;
		newRect.width *= aspectMod;
		m_ReloadButton.SetDefaultRect(newRect);

		//score flash display's location and size
		m_ScoreIndicator = GameObject.Find("HUD_ScoreIndicator").GetComponent<SCR_ScoreIndicator>();

		//blood overlay texture
		newRect = new Rect(0, 0, Screen.width, Screen.height);
		m_BloodSplat.pixelInset = newRect;

		//top bar
		newRect.x = Screen.width * 0f;
		// A full-width strip along the top. On 768 pixels it is 39 tall, starting at y 729.
		newRect.y = Screen.height * 0.9492188f;
		newRect.width = Screen.width * 1f;
		newRect.height = Screen.height * 0.05078125f;
		m_HUDTopBar.pixelInset = newRect;
		
		//pause button at top right
		newRect.x = Screen.width * 0.9f;
		newRect.y = Screen.height * 0.9492188f;
		newRect.width = Screen.width * 0.09082031f;
		newRect.height = Screen.height * 0.0703125f;
		m_PauseButton.SetDefaultRect(newRect);

		//score label at top
		Rect outsideScreen = new Rect(Screen.width * 0.09f, m_HUDTopBar.pixelInset.y + (Screen.height * 0.05f), 0, 0);
		m_ScoreAmount.pixelOffset = outsideScreen.center;
        m_ScoreAmount.text = player.GetComponent<SCR_PlayerStats>().GetTotalScore().ToString();
        m_ScoreAmount.font = m_BarFonts[size];
		m_ScoreAmount.material = m_BarFonts[size].material;

        Vector2 indicatorLoc;
        indicatorLoc.x = outsideScreen.x - (Screen.width  * 0.01f);
        // The multiplied term adds zero, so the indicator sits at the top bar's y, just left of
        // the score label.
        indicatorLoc.y = m_HUDTopBar.pixelInset.y - m_HUDTopBar.pixelInset.height * 0f;
		m_ScoreIndicator.guiText.font = m_BarFonts[size];
		m_ScoreIndicator.guiText.material = m_BarFonts[size].material;
		m_ScoreIndicator.guiText.pixelOffset = indicatorLoc;

		//health label at top
		outsideScreen.x = Screen.width * 0.35f;
		m_HealthAmount.pixelOffset = outsideScreen.center;
		m_HealthAmount.font = m_BarFonts[size];
		m_HealthAmount.material = m_BarFonts[size].material;

		// Wave and enemies-left labels are only placed when a spawn controller was found in Awake.
		if(m_SpawnCtlr)
		{
			outsideScreen.x = Screen.width * 0.74f;
			m_SpawnCtlr.m_WaveCounter.pixelOffset = outsideScreen.center;
			m_SpawnCtlr.m_WaveCounter.font = m_BarFonts[size];
			m_SpawnCtlr.m_WaveCounter.material = m_BarFonts[size].material;
		

			outsideScreen.width = 0;
			outsideScreen.height = 0;
			// Anchors the enemies-left label at the bottom-right corner point of the screen.
			outsideScreen.x = Screen.width * 1f;
			outsideScreen.y = Screen.height * 0f;
			m_SpawnCtlr.m_EnemiesLeft.font = m_BarFonts[size];
			m_SpawnCtlr.m_EnemiesLeft.material = m_BarFonts[size].material;
			m_SpawnCtlr.m_EnemiesLeft.pixelOffset = outsideScreen.center;
		}

		//weapon view 
		newRect.width = Screen.width * 0.2167f;
		newRect.height = Screen.height * 0.1445f;
		//scale with aspect
		newRect.width *= aspectMod;
		newRect.x = Screen.width-newRect.width;
		newRect.y = Screen.height - newRect.height - m_HUDTopBar.pixelInset.height * 2;
		m_WeaponSilhouette.SetDefaultRect(newRect);

		//Texture swap button
		newRect.width = Screen.width * 0.06982f;
		newRect.height = Screen.height * 0.0625f;
		//scale with aspect
		newRect.width *= aspectMod;
		// Reads back the silhouette texture's inset after SetDefaultRect, so this button hangs
		// directly under the silhouette, left-aligned with it.
		newRect.x = m_WeaponSilhouette.guiTexture.pixelInset.x;
		newRect.y = m_WeaponSilhouette.guiTexture.pixelInset.y - newRect.height;
		m_AmmoTypeButton.SetDefaultRect(newRect);

		//ammo label for type current type
		outsideScreen.x = m_AmmoTypeButton.guiTexture.pixelInset.x + m_AmmoTypeButton.guiTexture.pixelInset.width * 1.1f;
		outsideScreen.y = m_AmmoTypeButton.guiTexture.pixelInset.y + m_AmmoTypeButton.guiTexture.pixelInset.height * 0.75f;
		m_AmmoDisplay.pixelOffset = outsideScreen.center;
		m_AmmoDisplay.font = m_BarFonts[size];
		m_AmmoDisplay.material = m_BarFonts[size].material;
		// Parks the ammo name label at (-100, -100), off the visible screen.
		outsideScreen.x = -100;
		outsideScreen.y = -100;
		m_AmmoName.pixelOffset = outsideScreen.center;

		//grenade labels
		newRect.width = m_WeaponSilhouette.guiTexture.pixelInset.width;
		newRect.height = m_WeaponSilhouette.guiTexture.pixelInset.height * 0.6f;
		newRect.x = m_WeaponSilhouette.guiTexture.pixelInset.x;
		newRect.y = m_AmmoTypeButton.guiTexture.pixelInset.y - newRect.height;
		m_HUDGrenadeBar.pixelInset = newRect;

		//f1
		newRect.width = m_HUDGrenadeBar.pixelInset.width * 0.33f;
		newRect.height = m_HUDGrenadeBar.pixelInset.height;
		newRect.x = m_HUDGrenadeBar.pixelInset.x;
		newRect.y = m_HUDGrenadeBar.pixelInset.y;
		m_FragButton.SetDefaultRect(newRect);
        // The slot enum is cast to an int and used as an index, so m_GrenadeTypeTextures must
        // follow the enum's order. m_Inventory must already be filled when Start runs.
        m_FragButton.guiTexture.texture = m_GrenadeTypeTextures[(int)m_PStats.m_Inventory.m_GrenadeSlot01];

		// The count label goes three quarters across the slot and a quarter up from its bottom.
		outsideScreen.x = newRect.x + (newRect.width * 0.75f);
		outsideScreen.y = newRect.y + (newRect.height * 0.25f);
        outsideScreen.width = 0;
        outsideScreen.height = 0;
		// Needs at least three count labels; the font loop further down covers however many exist.
		m_GrenadeCountDisplay[0].pixelOffset = outsideScreen.center;
		m_GrenadeCountDisplay[0].text = m_PStats.m_Inventory.m_Grenade01_Count.ToString();

		//f2
		newRect.width = m_HUDGrenadeBar.pixelInset.width * 0.33f;
		newRect.height = m_HUDGrenadeBar.pixelInset.height;
		newRect.x = m_HUDGrenadeBar.pixelInset.x + newRect.width;
		newRect.y = m_HUDGrenadeBar.pixelInset.y;
		m_PotatoButton.SetDefaultRect(newRect);
        m_PotatoButton.guiTexture.texture = m_GrenadeTypeTextures[(int)m_PStats.m_Inventory.m_GrenadeSlot02];
		m_GrenadeCountDisplay[1].text = m_PStats.m_Inventory.m_Grenade02_Count.ToString();
		outsideScreen.x = newRect.x + (newRect.width * 0.75f);
		outsideScreen.y = newRect.y + (newRect.height * 0.25f);
        outsideScreen.width = 0;
        outsideScreen.height = 0;
		m_GrenadeCountDisplay[1].pixelOffset = outsideScreen.center;

		//f3
		newRect.width = m_HUDGrenadeBar.pixelInset.width * 0.33f;
		newRect.height = m_HUDGrenadeBar.pixelInset.height;
		newRect.x = m_HUDGrenadeBar.pixelInset.x + (newRect.width * 2);
		newRect.y = m_HUDGrenadeBar.pixelInset.y;
		m_FlareButton.SetDefaultRect(newRect);
        m_FlareButton.guiTexture.texture = m_GrenadeTypeTextures[(int)m_PStats.m_Inventory.m_GrenadeSlot03];
		m_GrenadeCountDisplay[2].text = m_PStats.m_Inventory.m_Grenade03_Count.ToString();
		outsideScreen.x = newRect.x + (newRect.width * 0.75f);
		outsideScreen.y = newRect.y + (newRect.height * 0.25f);
        outsideScreen.width = 0;
        outsideScreen.height = 0;
		m_GrenadeCountDisplay[2].pixelOffset = outsideScreen.center;

		//slowm button
		newRect.width = Screen.width * 0.1875f;
		newRect.height = Screen.height * 0.125f;
		//scale with aspect
		newRect.width *= aspectMod;
		// Centred horizontally at 10% of the height. On 1024x768 it is 192 wide, at x 416, y 76.8.
		// Its count label is centred after shifting the rect right by an eighth of its width.
		newRect.x = Screen.width * 0.5f - newRect.width*0.5f;
		newRect.y = Screen.height * 0.1f;
		m_SlowmoButton.SetDefaultRect(newRect);
		newRect.x += newRect.width * 0.125f;
		m_SlowmoCountDisplay.pixelOffset = newRect.center;
		m_SlowmoCountDisplay.font = m_BarFonts[size];
		m_SlowmoCountDisplay.material = m_BarFonts[size].material;

		//interact/action button
		newRect.x = Screen.width  * 0.9300f;
		newRect.y = Screen.height* 0.3000f;
		newRect.width = Screen.width * 0.06738f;
		newRect.height = Screen.height * 0.08984f;
		newRect.width *= aspectMod;
		m_ActionButton.SetDefaultRect(newRect);

		// The interact prompt is 20% of the width and two top-bar heights tall, hugging the top
		// edge. On 1024x768 this is 204.8x78 at (409.6, 690).
		newRect.width = Screen.width * 0.2f;
		newRect.height = m_HUDTopBar.pixelInset.height * 2;
		//scale with aspect
		newRect.width *= aspectMod;
		newRect.x = Screen.width * 0.5f - newRect.width*0.5f;
		newRect.y = Screen.height - newRect.height;
		m_InteractButton.SetDefaultRect(newRect);
		// Children are fetched by index: 0 is the prompt text, 1 the purchase icon, 2 the
		// objective text. Reordering the prefab's children breaks this.
		m_InteractText = m_InteractButton.transform.GetChild(0).GetComponent<GUIText>();
		m_InteractText.pixelOffset = newRect.center;
		m_InteractText.font = m_BarFonts[size];
		m_InteractText.material = m_BarFonts[size].material;

		// The purchase icon is inset 30% into the prompt and is a tenth of its width and a quarter
		// of its height. Here that is (471.04, 713.4, 20.48, 19.5).
		newRect.x = newRect.x + (newRect.width  * 0.3f);
		newRect.y = newRect.y + (newRect.height * 0.3f);
		newRect.width *= 0.1f;
		newRect.height *= 0.25f;
		newRect.width *= aspectMod;
		m_InteractTexture = m_InteractButton.transform.GetChild(1).GetComponent<GUITexture>();
		m_InteractTexture.pixelInset = newRect;
		// Starts hidden, so Update slides the prompt toward its hidden position until
		// ShowInteractButton is called.
		m_ShowInteractButton = false;

		m_ObjectiveText = m_InteractButton.transform.GetChild(2).GetComponent<GUIText>();
		// Starts from the prompt's current inset and drops the text to 1.5 prompt heights below
		// the top of the screen.
		newRect = m_InteractButton.guiTexture.pixelInset;
		newRect.y = Screen.height - newRect.height * 1.5f;
		newRect.height = 0;
		m_ObjectiveText.pixelOffset = newRect.center;
		m_ObjectiveText.font = m_BarFonts[size];
		m_ObjectiveText.material = m_BarFonts[size].material;

		//gold label at top
		newRect.width = 0;
		newRect.height = 0;
		newRect.x = Screen.width * 0.01f;
		newRect.y = Screen.height * 0.05f;
		m_GoldDisplay.pixelOffset = newRect.center;
		m_GoldDisplay.font = m_BarFonts[size];
		m_GoldDisplay.material = m_BarFonts[size].material;
		// Placed near the bottom-left but hidden from the start.
		m_GoldDisplay.enabled = false;

		for(int i = 0; i < m_GrenadeCountDisplay.Length; ++i)
		{
			m_GrenadeCountDisplay[i].font = m_GrenadeFonts[size];
			m_GrenadeCountDisplay[i].material = m_GrenadeFonts[size].material;
		}

		//grab a objective fromt he puzzle manager
		//this is used to reconfigure the objective data when setting up the hud
		if(SCR_PuzzleManager.Instance().m_PuzzleNeeded)
		{
			if(SCR_PuzzleManager.Instance().m_PuzzleNeeded.GetComponent<SCR_Puzzle_Download>())
			{
				m_ObjectiveText.text = "Download\n the data.";
			}
			else if(SCR_PuzzleManager.Instance().m_PuzzleNeeded.GetComponent<SCR_Puzzle_Keypad>()) 
			{
				m_ObjectiveText.text = "Enter the\n correct keypad code.";
			}
			else if(SCR_PuzzleManager.Instance().m_PuzzleNeeded.GetComponent<SCR_Puzzle_Pickup_Puzzle>())
			{
				m_ObjectiveText.text = "Find the\n radios.";
			}
		}
		else
		{
			m_ObjectiveText.text = "Kill\n the boss.";
		}
	}
	
	// Update is called once per frame
	void Update()
	{
		// Space fires the callback on every key press. Touch fires only once per press, because
		// m_InteractWasClicked latches until both buttons are released. The callback's bool result
		// is ignored.
		if(m_ShowInteractButton)
		{
			if(Input.GetKeyDown(KeyCode.Space))
				m_InteractFuntion();
		
			if(m_InteractButton.IsFingerDown() || m_ActionButton.IsFingerDown())
			{
				if(!m_InteractWasClicked)
				{
					m_InteractWasClicked = true;
					m_InteractFuntion();
				}
			}
			else
			{
				m_InteractWasClicked = false;
			}

			// Speed is proportional to the remaining distance, so the button eases toward its
			// shown target (down) or its hidden target (up) and slows as it nears it. At distance
			// 0.1 it moves 0.2 units per second.
			m_InteractButton.gameObject.transform.Translate(2f * -Vector3.up * Time.deltaTime * Vector3.Distance(m_InteractButton.gameObject.transform.position, m_InteractButtonOnPause));
		}
		else
		{
			m_InteractButton.gameObject.transform.Translate(2f * Vector3.up * Time.deltaTime * Vector3.Distance(m_InteractButton.gameObject.transform.position, m_InteractButtonOffPause));
		}

		// Shown as clip/bag, falling back to "0/0" when no weapon is equipped.
		string[] ammo = new string[2];
		if(m_PControl.m_CurrentWeapon != null)
		{
			ammo[0] = m_PControl.m_CurrentWeapon.GetAmmoInClip().ToString();
			ammo[1] = m_PControl.m_CurrentWeapon.GetAmmoInBag().ToString();
		}
		else
		{
			ammo[0] = "0";
			ammo[1] = "0";
		}
		m_AmmoDisplay.text = ammo[0] + "/" + ammo[1];

		//Health display
		if(PlayerPrefs.GetInt("ArmorMod", 0) > 0)
		{
            m_HealthAmount.guiText.material.color = Color.cyan;
		}
		else
		{
			m_HealthAmount.guiText.material.color = Color.white;
		}
        m_HealthAmount.text = m_PStats.m_CurrentHealth.ToString();

		m_GrenadeCountDisplay[0].text = m_PStats.m_Inventory.m_Grenade01_Count.ToString();
		m_GrenadeCountDisplay[1].text = m_PStats.m_Inventory.m_Grenade02_Count.ToString();
		m_GrenadeCountDisplay[2].text = m_PStats.m_Inventory.m_Grenade03_Count.ToString();

		//blood splatter effect
		if(m_BloodSplat.enabled)
		{
			if(inOut)
			{
				m_BloodSplat.color = new Color(m_BloodSplat.color.r, m_BloodSplat.color.g, m_BloodSplat.color.b, m_BloodSplat.color.a + Time.deltaTime * 2);
				if(m_BloodSplat.color.a >= 0.25f)
					inOut = false;
			}
			else
			{
				m_BloodSplat.color = new Color(m_BloodSplat.color.r, m_BloodSplat.color.g, m_BloodSplat.color.b, m_BloodSplat.color.a - Time.deltaTime * 2);

				if(m_BloodSplat.color.a <= 0f)
					m_BloodSplat.enabled = false;
			}
		}
		if(Input.GetKeyDown(KeyCode.O))
		{
			m_DevPause = !m_DevPause;
			Pause(m_DevPause);
		}
	}

	/// <summary>
	/// Swaps the texture and reapplies the same rect as Start. It relies on the top bar's inset
	/// that Start already set.
	/// </summary>
	public void SetSilhouette(Texture texture)
	{
		m_WeaponSilhouette.guiTexture.texture = texture;

		Rect newRect = new Rect();
		newRect.width = Screen.width * 0.2167f;
		newRect.height = Screen.height * 0.1445f;
		newRect.width *= SCR_Utils.GetAspectMod();
		newRect.x = Screen.width-newRect.width;
		newRect.y = Screen.height - newRect.height - m_HUDTopBar.pixelInset.height * 2;
		m_WeaponSilhouette.SetDefaultRect(newRect);
	}

	/// <summary>
	/// Chooses the enemy crosshair texture while locked and the neutral one otherwise.
	/// </summary>
	public void TargetLock(bool locked)
	{
		if(locked)
			m_Crosshair.guiTexture.texture = m_CrosshairEnemy;
		else
			m_Crosshair.guiTexture.texture = m_CrosshairNeutral;
	}

	/// <summary>
	/// Only positive scores get a "+". For example, 50 shows "+50", -20 keeps its own "-20", and 0
	/// shows "0".
	/// </summary>
	public void ShowScoreIndicator(int score)
	{
		string str = string.Empty;
		if(score > 0)
			str = "+";
		str += score.ToString();
		m_ScoreIndicator.ShowIndicator(str);
	}

	/// <summary>
	/// Restarts the rise from the overlay's current alpha, so a hit during the fade-out turns it
	/// back upward.
	/// </summary>
	public void ShowBlood()
	{
		inOut = true;
		m_BloodSplat.enabled = true;
	}

	/// <summary>
	/// Hiding covers every element. Showing again turns the sticks, shoot and reload buttons back
	/// on only when the platform is not iPhone. Re-enabling the blood overlay hands it back to
	/// Update: with alpha at 0 and falling, Update disables it again on the next frame.
	/// </summary>
	public void Pause(bool pause)
	{
		if(pause)
		{
			//turn off gui
			m_Crosshair.guiTexture.enabled = false;
			m_BloodSplat.enabled = false;
			m_LeftStick.guiTexture.enabled = false;
			m_ShootButton.guiTexture.enabled = false;
			m_ReloadButton.guiTexture.enabled = false;
			m_PauseButton.guiTexture.enabled = false;
			m_AmmoTypeButton.guiTexture.enabled = false;
			m_Radar.guiTexture.enabled = false;
			m_HUDbar.guiTexture.enabled = false;
			m_ScoreIndicator.enabled = false;
			m_HealthAmount.enabled = false;
			m_ScoreAmount.enabled = false;
			m_AmmoDisplay.enabled = false;
			m_WeaponSilhouette.guiTexture.enabled = false;
			m_HUDTopBar.guiTexture.enabled = false;
			m_HUDGrenadeBar.guiTexture.enabled = false;
			m_FragButton.guiTexture.enabled = false;
			m_PotatoButton.guiTexture.enabled = false;
			m_FlareButton.guiTexture.enabled = false;
			m_InteractButton.gameObject.SetActiveRecursively(false);
			m_ActionButton.gameObject.SetActiveRecursively(false);
			for(int i = 0; i < 3; ++i) m_GrenadeCountDisplay[i].gameObject.active = false;
			
			if(m_SpawnCtlr)
			{
				m_SpawnCtlr.m_WaveCounter.guiText.enabled = false;
				m_SpawnCtlr.m_EnemiesLeft.guiText.enabled = false;
			}

			
			m_LeftStickOuter.enabled = false;
			m_RightStickOuter.enabled = false;
			m_RightStick.guiTexture.enabled = false;
			m_SlowmoButton.enabled = false;
			m_SlowmoCountDisplay.enabled = false;
		}
		else
		{
			if(Application.platform != RuntimePlatform.IPhonePlayer)
			{
				m_LeftStick.guiTexture.enabled = true;
				m_ShootButton.guiTexture.enabled = true;
				m_ReloadButton.guiTexture.enabled = true;
				m_LeftStickOuter.enabled = true;
				m_RightStickOuter.enabled = true;
				m_RightStick.guiTexture.enabled = true;
			}
			m_Crosshair.guiTexture.enabled = true;
			m_BloodSplat.enabled = true;
			m_PauseButton.guiTexture.enabled = true;
			m_AmmoTypeButton.guiTexture.enabled = true;
			m_Radar.guiTexture.enabled = true;
			m_HUDbar.guiTexture.enabled = true;
			m_ScoreIndicator.enabled = true;
			m_HealthAmount.enabled = true;
			m_ScoreAmount.enabled = true;
			m_AmmoDisplay.enabled = true;
			m_WeaponSilhouette.guiTexture.enabled = true;
			m_HUDTopBar.guiTexture.enabled = true;
			m_HUDGrenadeBar.guiTexture.enabled = true;
			m_FragButton.guiTexture.enabled = true;
			m_PotatoButton.guiTexture.enabled = true;
			m_FlareButton.guiTexture.enabled = true;
			m_InteractButton.gameObject.SetActiveRecursively(true);
			m_ActionButton.gameObject.SetActiveRecursively(true);
			for(int i = 0; i < 3; ++i) m_GrenadeCountDisplay[i].gameObject.active = true;

			if(m_SpawnCtlr)
			{
				m_SpawnCtlr.m_WaveCounter.guiText.enabled = true;
				m_SpawnCtlr.m_EnemiesLeft.guiText.enabled = true;
			}
			m_SlowmoButton.enabled = true;
			m_SlowmoCountDisplay.enabled = true;
		}
	}
	
	/// <summary>
	/// The callback is stored for Update to invoke. purchaseType indexes m_BuyTextures even when
	/// requiresPurchase is false, so index 0 must exist. Start must have run first, because it
	/// assigns the text and icon references.
	/// </summary>
	public void ShowInteractButton(string text, System.Func<bool> function, bool requiresPurchase = false, int purchaseType = 0)
	{
		m_InteractText.text = text;

		m_InteractFuntion = function;
		m_InteractTexture.enabled = requiresPurchase;
        m_ShowInteractButton = true;
		m_InteractTexture.texture = m_BuyTextures[purchaseType];
	}

	/// <summary>
	/// Clears the callback and the click latch so the next prompt starts fresh; Update then slides
	/// the button out.
	/// </summary>
	public void HideInteractButton()
	{
		m_ShowInteractButton = false;
		m_InteractFuntion = null;
		m_InteractWasClicked = false;
	}

	public void SetObjective(string objective)
	{
		m_ObjectiveText.text = objective;
	}

	/// <summary>
	/// The enum value is cast to an int and used as an index, so m_AmmoTypeTextures must follow
	/// eAmmoTypes' order.
	/// </summary>
	public void SwitchAmmoType(eAmmoTypes type)
	{
		m_AmmoTypeButton.guiTexture.texture = m_AmmoTypeTextures[(int)type];
	}

    /// <summary>
    /// Ten steps of 0.1 alpha, 0.1 s apart, starting from the fader's current alpha and clamped at
    /// 0. From 1 it reaches 0 at the last step; from 0.5 it reaches 0 after five steps and holds
    /// there.
    /// </summary>
    IEnumerator FadeIn()
    {
        isFading = true;
        float deltaColor = 0.1f;
        float current = m_HUDFader.color.a;
        for (int i = 0; i < 10; ++i)
        {
            current -= deltaColor;
            if (current <= 0) current = 0;
            m_HUDFader.guiTexture.color = new Color(0.0f, 0.0f, 0.0f, current);
            yield return new WaitForSeconds(0.1f);
        }
        isFading = false;
    }

    /// <summary>
    /// Any call while either fade is running is dropped, so a fade-out requested during a fade-in
    /// does not happen.
    /// </summary>
    public void ActivateFadeIn()
    {
        if (!isFading)
        {
            StartCoroutine("FadeIn");
        }
    }

    /// <summary>
    /// Mirrors FadeIn upward, clamping at 1, so from 0 the screen is fully black after about one
    /// second.
    /// </summary>
    IEnumerator FadeOut()
    {
        isFading = true;
        float deltaColor = 0.1f;
        float current = m_HUDFader.color.a;
        for (int i = 0; i < 10; ++i)
        {
            current += deltaColor;
            if (current >= 1) current = 1;
            m_HUDFader.guiTexture.color = new Color(0.0f, 0.0f, 0.0f, current);
            yield return new WaitForSeconds(0.1f);
        }
        isFading = false;
    }

    public void ActivateFadeOut()
    {
        if (!isFading)
        {
            StartCoroutine("FadeOut");
        }
    }

    /// <summary>
    /// Sets alpha to 0 at once without touching isFading, so a fade that is still running
    /// overwrites it on its next step.
    /// </summary>
    public void HideFader()
    {
        m_HUDFader.guiTexture.color = new Color(0.0f, 0.0f, 0.0f, 0.0f);
    }
	//ammotexture/display
	public Texture[] m_AmmoTypeTextures;
	public Texture[] m_GrenadeTypeTextures;
	public GUIText[] m_GrenadeCountDisplay;

	//interacet/action button stufff
	private Vector3 m_InteractButtonOffPause = new Vector3(0, 0.1f, 1);
	private Vector3 m_InteractButtonOnPause = new Vector3(0, 0, 1);
	private Vector3 m_ActionButtonOffPause = new Vector3(0, 0.1f, 1);
	private Vector3 m_ActionButtonOnPause = new Vector3(0, 0, 1);
	/// <summary>
	/// The callback for the current prompt, set by ShowInteractButton and cleared by
	/// HideInteractButton.
	/// </summary>
	private System.Func<bool> m_InteractFuntion;
	private GUIText m_InteractText;
	private GUITexture m_InteractTexture;
	private GUIText m_ObjectiveText;
	private bool m_ShowInteractButton = false;
	/// <summary>
	/// Latches a touch press so holding the finger down fires the callback only once.
	/// </summary>
	private bool m_InteractWasClicked = false;
	public Texture[] m_BuyTextures;

	//gold amount
	public GUIText m_GoldDisplay;

	private float m_SizeMod;

    //slowmo
    public GUIText m_SlowmoCountDisplay;

	//health anim
	public Color m_NormalColor;
	public Color m_Transparent;
	/// <summary>
	/// True while the blood overlay's alpha is rising and false while it is falling.
	/// </summary>
	private bool inOut;
    /// <summary>
    /// Shared by both fade coroutines so only one fade runs at a time.
    /// </summary>
    private bool isFading = false;
}
