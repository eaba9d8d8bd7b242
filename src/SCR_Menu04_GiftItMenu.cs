/*
 * Lays out and runs a gift-code panel with three states: code entry (generate and receive buttons
 * plus a text field), reward choice (three reward buttons) and a confirm-only view. Start caches
 * child GUITextures by name, sizes everything from the screen and the centred panel rect, and
 * applies the state-0 visibility. OnGUI refreshes the code entry and the reward button rects on
 * each GUI event. ChangeState swaps visibility and the panel texture, and SetMessage shows a
 * status line that Update clears after three seconds.
 */
using UnityEngine;

public class SCR_Menu04_GiftItMenu : MonoBehaviour 
{
	private GUITexture mFade;
	private GUITexture mMenu;
	private GUITexture mHLCancel;
	private GUITexture mHLConfirm;
	private GUITexture mHLGen;
	private GUITexture mHLRec;
	
	private GUIText genHolder;
	
	public bool hasItemSelected = false;
	public GUIStyle textStyle;
	
	/// <summary>
	/// Realtime at which the current message was set. Update clears the message once three real
	/// seconds have passed, so with the initial 0 any text is cleared from the third second after
	/// startup.
	/// </summary>
	public float msgSetTime = 0.0f;
	
	public string genCode = string.Empty;
	public string recCode = string.Empty;
	
	public GUIText genText;
	
	public Texture[] menuTextures;
	/// <summary>
	/// 0 is code entry, 1 is reward choice and 2 is confirm only, as set by ChangeState. It also
	/// indexes menuTextures.
	/// </summary>
	public int state = 0;
	
	public int selectedReward = -1;
	
	public Texture rewardSelector;
	private GUITexture rewardA;
	private GUITexture rewardB;
	private GUITexture rewardC;
	
	public Font[] m_Fonts;
	
	// Use this for initialization
	void Start () 
	{
		// Children are fetched only if not already set. Each name must exist, or FindChild returns
		// null and the GetComponent call on it throws.
		if (!mFade)
		{
			mFade = transform.FindChild( "Fade" ).GetComponent<GUITexture>();
		}
		
		if (!mMenu)
		{
			mMenu = transform.FindChild( "GiftItMenu" ).GetComponent<GUITexture>();
		}
		
		if (!mHLCancel)
		{
			mHLCancel = transform.FindChild( "HL_Cancel" ).GetComponent<GUITexture>();
		}
		
		if (!mHLConfirm)
		{
			mHLConfirm = transform.FindChild( "HL_Confirm" ).GetComponent<GUITexture>();
		}
		
		if (!mHLGen)
		{
			mHLGen = transform.FindChild( "HL_Generate" ).GetComponent<GUITexture>();
		}
		
		if (!mHLRec)
		{
			mHLRec = transform.FindChild( "HL_Receive" ).GetComponent<GUITexture>();
		}
		
		if (!genHolder)
		{
			genHolder = transform.FindChild( "GenTextHolder" ).GetComponent<GUIText>();
		}
		
		if (!rewardA)
		{
			rewardA = transform.FindChild( "Button_Reward_A" ).GetComponent<GUITexture>();
		}
		
		if (!rewardB)
		{
			rewardB = transform.FindChild( "Button_Reward_B" ).GetComponent<GUITexture>();
		}
		
		if (!rewardC)
		{
			rewardC = transform.FindChild( "Button_Reward_C" ).GetComponent<GUITexture>();
		}
		
		Rect myRect = new Rect(0.0f, 0.0f, 0.0f, 0.0f);
		myRect.width = Screen.width;
		myRect.height = Screen.height;
		
		mFade.pixelInset = myRect;
		
		// The panel is 80% by 90% of the screen and centred: on a 1000x800 screen it is 800x720 at
		// (100, 40).
		myRect.width = Screen.width * 0.8f;
		myRect.height = Screen.height * 0.9f;
		myRect.x = Screen.width * 0.5f - myRect.width * 0.5f;
		myRect.y = Screen.height * 0.5f - myRect.height * 0.5f;
		
		mMenu.pixelInset = myRect;
		
		// Button rects are fractions of the panel rect, so they follow its size: on that 800x720
		// panel the confirm button is 120x50.4 at (226.4, 223.6). Each rect goes both to the
		// texture and to its button's hit area.
		myRect.width = mMenu.pixelInset.width * 0.15f;
		myRect.height = mMenu.pixelInset.height * 0.07f;
		myRect.x = mMenu.pixelInset.x + mMenu.pixelInset.width * 0.158f;
		myRect.y = mMenu.pixelInset.y + mMenu.pixelInset.height * 0.255f;
		
		mHLConfirm.pixelInset = myRect;
		mHLConfirm.GetComponent<SCR_Menu04_Button>().SetRect(myRect);
		
		myRect.width = mMenu.pixelInset.width * 0.135f;
		myRect.height = mMenu.pixelInset.height * 0.07f;
		myRect.x = mMenu.pixelInset.x + mMenu.pixelInset.width * 0.7175f;
		myRect.y = mMenu.pixelInset.y + mMenu.pixelInset.height * 0.2555f;
		
		mHLCancel.pixelInset = myRect;
		mHLCancel.GetComponent<SCR_Menu04_Button>().SetRect(myRect);
		
		myRect.width = mMenu.pixelInset.width * 0.378f;
		myRect.height = mMenu.pixelInset.height * 0.0865f;
		myRect.x = mMenu.pixelInset.x + mMenu.pixelInset.width * 0.482f;
		myRect.y = mMenu.pixelInset.y + mMenu.pixelInset.height * 0.51f;
		
		mHLGen.pixelInset = myRect;
		mHLGen.GetComponent<SCR_Menu04_Button>().SetRect(myRect);
		
		myRect.width = mMenu.pixelInset.width * 0.372f;
		myRect.height = mMenu.pixelInset.height * 0.0865f;
		myRect.x = mMenu.pixelInset.x + mMenu.pixelInset.width * 0.488f;
		myRect.y = mMenu.pixelInset.y + mMenu.pixelInset.height * 0.3976f;
		
		mHLRec.pixelInset = myRect;
		mHLRec.GetComponent<SCR_Menu04_Button>().SetRect(myRect);
		
		// The status message sits at the panel's horizontal centre, 30% of the way up.
		guiText.pixelOffset = new Vector2(mMenu.pixelInset.x + mMenu.pixelInset.width * 0.5f, mMenu.pixelInset.y + mMenu.pixelInset.height * 0.3f);
		
		genText.pixelOffset = new Vector2(mMenu.pixelInset.x + mMenu.pixelInset.width * 0.14f, mMenu.pixelInset.y + mMenu.pixelInset.height * 0.565f);
		genText.fontStyle = textStyle.fontStyle;
		
		// Same visibility as ChangeState(0).
		mHLCancel.gameObject.active = true;
		mHLConfirm.gameObject.active = true;
		mHLGen.gameObject.active = true;
		mHLRec.gameObject.active = true;
		genHolder.gameObject.active = true;
		rewardA.gameObject.active = false;
		rewardB.gameObject.active = false;
		rewardC.gameObject.active = false;
		
		// The result of GetScreenSize indexes m_Fonts, so the array needs an entry for every value
		// it can return.
		int screenSize = SCR_Utils.GetScreenSize();
		textStyle.font = m_Fonts[screenSize];
	}
	
	void OnGUI()
	{
		if (state == 0)
		{
			// The generate highlight shows only once an item is picked, and the generated code is
			// copied into its text on each GUI call.
			if (hasItemSelected)
			{
				mHLGen.gameObject.active = true;
				genText.text = genCode;
			}
			else
			{
				mHLGen.gameObject.active = false;
			}
			
			Rect myRect = new Rect(mMenu.pixelInset.x + mMenu.pixelInset.width * 0.14f, mMenu.pixelInset.y + mMenu.pixelInset.height * 0.54f,
				mMenu.pixelInset.width * 0.372f, mMenu.pixelInset.height * 0.0865f);
			// The text field caps input at 12 characters and writes the result back into recCode
			// on every event.
			recCode = GUI.TextField(myRect, recCode, 12, textStyle);
		}
		
		// Reward rects are recomputed on every OnGUI call in all states. They share width, height
		// and y and differ only in x, at 17.2%, 42% and 66.2% of the panel width.
		Rect testRect = new Rect(0.0f, 0.0f, 0.0f, 0.0f);
		testRect.width = mMenu.pixelInset.width * 0.18f;
		testRect.height = mMenu.pixelInset.height * 0.215f;
		testRect.x = mMenu.pixelInset.x + mMenu.pixelInset.width * 0.172f;
		testRect.y = mMenu.pixelInset.y + mMenu.pixelInset.height * 0.385f;
		
		rewardA.pixelInset = testRect;
		rewardA.GetComponent<SCR_Menu04_Button>().SetRect(testRect);
		
		testRect.width = mMenu.pixelInset.width * 0.18f;
		testRect.height = mMenu.pixelInset.height * 0.215f;
		testRect.x = mMenu.pixelInset.x + mMenu.pixelInset.width * 0.42f;
		testRect.y = mMenu.pixelInset.y + mMenu.pixelInset.height * 0.385f;
		
		rewardB.pixelInset = testRect;
		rewardB.GetComponent<SCR_Menu04_Button>().SetRect(testRect);
		
		testRect.width = mMenu.pixelInset.width * 0.18f;
		testRect.height = mMenu.pixelInset.height * 0.215f;
		testRect.x = mMenu.pixelInset.x + mMenu.pixelInset.width * 0.662f;
		testRect.y = mMenu.pixelInset.y + mMenu.pixelInset.height * 0.385f;
		
		rewardC.pixelInset = testRect;
		rewardC.GetComponent<SCR_Menu04_Button>().SetRect(testRect);
	}
	
	// Update is called once per frame
	void Update () 
	{
		// Time.realtimeSinceStartup ignores Time.timeScale, so the message still clears when the
		// time scale is 0.
		if (msgSetTime + 3.0f <= Time.realtimeSinceStartup)
		{
			guiText.text = string.Empty;
		}
	}
	
	public void SetMessage(string msg)
	{
		msgSetTime = Time.realtimeSinceStartup;
		guiText.text = msg;
	}
	
	public void ChangeState(int newState)
	{
		// Any value other than 0, 1 or 2 changes no visibility, but it is still stored and used as
		// a texture index.
		if (newState == 0)
		{
			mHLCancel.gameObject.active = true;
			mHLConfirm.gameObject.active = true;
			mHLGen.gameObject.active = true;
			mHLRec.gameObject.active = true;
			genHolder.gameObject.active = true;
			rewardA.gameObject.active = false;
			rewardB.gameObject.active = false;
			rewardC.gameObject.active = false;
		}
		else if (newState == 1)
		{
			mHLCancel.gameObject.active = false;
			mHLConfirm.gameObject.active = true;
			mHLGen.gameObject.active = false;
			mHLRec.gameObject.active = false;
			genHolder.gameObject.active = false;
			rewardA.gameObject.active = true;
			rewardB.gameObject.active = true;
			rewardC.gameObject.active = true;
		}
		else if (newState == 2)
		{
			mHLCancel.gameObject.active = false;
			mHLConfirm.gameObject.active = true;
			mHLGen.gameObject.active = false;
			mHLRec.gameObject.active = false;
			genHolder.gameObject.active = false;
			rewardA.gameObject.active = false;
			rewardB.gameObject.active = false;
			rewardC.gameObject.active = false;
		}
		
		state = newState;
		// menuTextures needs one entry for each state that is used, and a missing one throws.
		mMenu.texture = menuTextures[newState];
	}
}
