/*
 * A test button that, when pressed, loads a JPEG from the app's persistent data folder into a
 * GUITexture through a coroutine.
 */
using UnityEngine;
using System.IO;
using System.Runtime;
using System.Collections;

public class SCR_Menu04_ButtonLoadTest : SCR_Menu04_Button
{
	public GUITexture m_GUItexture;
	Texture2D m_TEST;
	
	//----------------
	override public void Activate()	
	//----------------
	{
		base.Activate();
		StartCoroutine("GetTexture");
	}
	
	//----------
	override public void Setup()
	//----------
	{
		base.Setup();
	}
		
	//-------------
	public IEnumerator GetTexture()
	//-------------
	{
		Debug.Log("GetTexture_Start");
		m_TEST = new Texture2D(512,512);
		// The file URL lets WWW read local storage, and the 512x512 size is replaced by the
		// image's own size when LoadImage runs.
		string savepath = "File://"+Application.persistentDataPath+"/ad_square_01.jpg";
		WWW www = new WWW(savepath);
		yield return www;
		
		if (www.isDone)
		{
			m_TEST.LoadImage(www.bytes);
			m_GUItexture.texture = m_TEST;
			Debug.Log("applying texture");
		}
		
		Debug.Log("GetTexture_End");
	}
}
