using UnityEngine;

/// <summary>
/// Sensitivity slider that drags its child knob across m_Min to m_Max of the screen width and saves
/// when released.
/// </summary>
public class SCR_Menu04_Button_Slider : SCR_Menu04_Button 
{
	public float		m_Min;
	public float		m_Max;
	private float		pos;
	private GameObject	Slider;
	bool				isSet = true;
	
	#region event functions
	public override void Update()
	{
		base.Update();
		
		if (m_Clicked)
		{
			float newPos = 0;
			//mouse/finger position can be anywhere so we need to overwrite it
			if(Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.Android)
				newPos = Input.GetTouch(0).position.x;
			else
				newPos = Input.mousePosition.x;
			
			// limit position
			if (newPos > Screen.width * m_Max) {
				// Limits are fractions of screen width. For example, a 1000 px screen with 0.2 to
				// 0.8 gives 200 to 800 px.
				newPos = Screen.width * m_Max;
			} else if (newPos < Screen.width * m_Min) {
				newPos = Screen.width * m_Min;
			}
			
			Rect slidePos = Slider.guiTexture.pixelInset;
			// The knob is centred on the clamped x.
			slidePos.x = newPos - Slider.guiTexture.pixelInset.width * 0.5f;
			Slider.guiTexture.pixelInset = slidePos;
			pos = newPos;
			// Clearing isSet makes the first frame without a click save the value.
			isSet = false;

		}
		else if (!isSet)
		{
			Set();
			isSet = true;
		}
	}
	
	/// <summary>
	/// Turns the knob x into a sensitivity from -0.5 to 0.5. For example, inset x 0, aspect 1,
	/// width 1000, range 0.2 to 0.8 and x 500 give 0.5, then 0.0.
	/// </summary>
	public void Set()
	{
		float aspectMod = SCR_Utils.GetAspectMod();
		
		//translate to 0 based coords
		float fPos = pos - m_Owner.guiTexture.pixelInset.x ;
		
		// correct for aspect ratio
		fPos = fPos / aspectMod;
		// convert to 0.0 to 1.0f range
		float finalPos = Mathf.InverseLerp(m_Min, m_Max, fPos / Screen.width);
		// convert to -0.5 -> 0.5
		finalPos -= 0.5f;
		
		// save info to game options and set active game if available
		Debug.Log("Set " + finalPos + " pos " + pos);
		// The raw pixel x is kept so Setup can place the knob where it was left.
		PlayerPrefs.SetFloat("SensSliderPos", pos);
		PlayerPrefs.SetFloat("sensitivity", finalPos);
		PlayerPrefs.Save();
		
		GameObject player = GameObject.Find("Player");
		// Applied live only when a Player object exists.
		if (player) {
			player.GetComponent<SCR_PlayerControl>().SetSensitivity(finalPos);
		}
	}
	
	
	public override void Activate()
	{
		// do the base version of activate
		base.Activate();

	}
	
	
	public override void Setup()
	{
		float aspectMod = SCR_Utils.GetAspectMod();
		
		// get the slider
		Slider = transform.GetChild(0).gameObject;
		
		base.Setup();
		
		Rect sliderRect;
		sliderRect = Slider.guiTexture.pixelInset;
		sliderRect.width *= aspectMod;
		
		// With nothing saved, the knob starts at the left limit.
		pos = PlayerPrefs.GetFloat("SensSliderPos", Screen.width * m_Min);
		sliderRect.x = pos - Slider.guiTexture.pixelInset.width * 0.5f;
		
		Slider.guiTexture.pixelInset = sliderRect;
		Debug.Log("Setup " + sliderRect.x);
	}
	#endregion
}
