/*
 * Sizes the background GUI texture to the full screen, or to a centred half-size rect. It then
 * scales the width by the aspect modifier and recentres it horizontally.
 */
using UnityEngine;

public class SCR_MenuBackground : MonoBehaviour {

	public bool m_FullScreen = true;
	// Use this for initialization
	void Start () {
	 	float aspectMod = SCR_Utils.GetAspectMod();
		
		Rect r = new Rect(0,0,Screen.width, Screen.height);
		
		if(!m_FullScreen)
		{
			r.width = Screen.width*0.5f;
			r.height = Screen.height*0.5f;
			r.x = Screen.width*0.5f - r.width*0.5f;
			r.y = Screen.height*0.5f - r.height*0.5f;
		}
			
		r.width *= aspectMod;
		// Example: an 800-wide screen with modifier 0.75 gives width 600 at x 100.
		r.x = 0.0f + (Screen.width - r.width)*0.5f;
		
		transform.guiTexture.pixelInset = r;
		
		transform.position = new Vector3(0, 0, -1);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
