/*
 * Fetches named JPEG ads over HTTP from URL, caches them under the persistent data path, and falls
 * back to the cached copies when a probe request fails. Start waits three seconds before
 * registering this object as the singleton. GetAds probes with the first name, then loads each ad
 * in turn into the matching slot. GetAd, SwitchAds and GetRandomAds pass the textures to
 * renderers.
 */
using UnityEngine;
using System.Collections;

public class SCR_AdManager_OLD : MonoBehaviour
{
	public Texture[] Ads;
	public Texture m_DefaultAd;
	
	private int m_DevAdIndex;
	
	private static SCR_AdManager_OLD s_Instance = null;
	
	public Texture2D m_TestAd;
	public int m_AdsLoaded=0;
	private bool m_Initialized;
	
	/// <summary>
	/// Public, so a value set on the component replaces this one.
	/// </summary>
	public string URL = "http://www.adhost.example/deadcorpstest/upload/";
	
	private IEnumerator Start()
	{	
		// Until this wait ends, s_Instance stays null unless Instance finds or creates a manager.
		yield return new WaitForSeconds(3);
		
		Initialize();
	}
	
	
	public IEnumerator GetAds(string[] AdNames)
	{
		Debug.Log("GetAds Start");
		// AdNames must not be empty: its first entry is the probe, and any error from that one
		// request sends every ad to the cache instead.
		Ads=new Texture[AdNames.Length];
		
		WWW www=new WWW(URL+"/"+AdNames[0]);
		yield return www;
		if(www.error!=null)
		{
			Debug.Log("No Connection");
			Debug.Log(www.error);
			for(int i = 0; i < AdNames.Length; i++)
			{
				// Yielding on each coroutine loads the ads one after another, in index order.
				yield return StartCoroutine(LoadOldAd(i,AdNames[i]));
			}
		}
		else
		{
			Debug.Log("Connection");
			for(int i = 0; i < AdNames.Length; i++)
			{
				yield return StartCoroutine(DownloadNewAd(i,AdNames[i]));
			}
		}
		
		
		Debug.Log("GetAds End");
	}
	
	public Texture GetAd (int index)
	{
		if (Ads!=null && index>=0 && index < Ads.Length)
		{
			return Ads[index];
		}
		else return m_DefaultAd;
	}
	
	public void Initialize()
	{
		if (!m_Initialized)
		{
			s_Instance = this;
			m_Initialized = true;
		}	
	}
	
	public void SwitchAds(int newIndex, GameObject[] toChange)
	{
		//change the ad on one group of game objects with the same name
		m_DevAdIndex=Mathf.Clamp(newIndex,0,Ads.Length-1);
		for(int i = 0; i < toChange.Length; i++)
		{
			toChange[i].renderer.material.mainTexture = Ads[m_DevAdIndex];
		}
	}
	
	/// <summary>
	/// Chooses a range by x against z scale: equal gives slots 0-4, wider x gives 10-14 and deeper
	/// z gives 5-9, since Random.Range excludes its upper bound, so Ads needs at least 15 entries.
	/// Example: scale (2,1,1) draws from 10-14.
	/// </summary>
	public void GetRandomAds(GameObject[] toChange)
	{
		for(int i = 0; i < toChange.Length; i++)
		{
			Vector2 scaleVal = Vector2.zero;
			scaleVal.x = toChange[i].transform.localScale.x;
			scaleVal.y = toChange[i].transform.localScale.z;
			if(scaleVal.x == scaleVal.y)
			{
				toChange[i].renderer.material.mainTexture = Ads[Random.Range(0, 5)];
			}
			else if(scaleVal.x > scaleVal.y)
			{
				toChange[i].renderer.material.mainTexture = Ads[Random.Range(10, 15)];
			}
			else if(scaleVal.y > scaleVal.x)
			{
				toChange[i].renderer.material.mainTexture = Ads[Random.Range(5, 10)];
			}
			Debug.Log(toChange[i].name + " "+scaleVal+" "+toChange[i].renderer.material.mainTexture.name);
		}
	}
	
	
	public IEnumerator DownloadNewAd(int index, string adName)
	{
		Debug.Log("DownloadNewAd "+adName);
		adName+=".jpg";
		
		WWW www=new WWW(URL+adName);
		yield return www;
		// A failed download leaves its slot null and does not count toward m_AdsLoaded.
		if(www.isDone && www.error==null)
		{
			m_TestAd=new Texture2D(512,512);
			www.LoadImageIntoTexture(m_TestAd);
			
			string savepath;
			if(Application.platform==RuntimePlatform.IPhonePlayer)
			{
				savepath=Application.persistentDataPath;
				savepath=savepath+"/"+adName;
			}
			else
			{
				savepath=Application.persistentDataPath;
				savepath=savepath+"/"+adName;
			}
			
			// Writes PNG bytes under the ".jpg" name; LoadOldAd reads them back through LoadImage.
			System.IO.File.WriteAllBytes(savepath,m_TestAd.EncodeToPNG());
			Debug.Log ("ADMANAGER SAVING TEXTURE "+adName);
			Ads[index]=m_TestAd;
			m_AdsLoaded++;
		}	
	}	
	
	public IEnumerator LoadOldAd(int index, string adName)
	{
		Debug.Log ("LoadOldAd "+adName);
		adName+=".jpg";
			
		string savepath=string.Empty;
		if(Application.platform==RuntimePlatform.IPhonePlayer)
		{
			savepath=Application.persistentDataPath;
			savepath=savepath+"/"+adName;
		}
		else
		{
			savepath=Application.persistentDataPath;
			savepath=savepath+"/"+adName;
		}
			
		System.IO.FileInfo info=new System.IO.FileInfo(savepath);
		if(info!=null && info.Exists)
		{
			Texture2D adTexture=new Texture2D(512,512);
			WWW www=new WWW("file://"+savepath);
			yield return www;
			if(www.error!=null){
				Debug.Log("CANNOT FIND FILE "+savepath);
			}else if(www.isDone){
				adTexture.LoadImage(www.bytes);
				Ads[index]=adTexture;
				Debug.Log ("ADMANAGER LOADING TEXTURE "+adName);
			}
		}else
		{
			Debug.Log("CANNOT FIND FILE "+savepath);
		}
		// Counted even when the file was missing, so m_AdsLoaded tracks attempts rather than
		// textures.
		m_AdsLoaded++;
	}
	
	
	
	
	/// <summary>
	/// Uses the same GameObject name as SCR_AdManager.Instance and the same find-or-create steps.
	/// </summary>
	public static SCR_AdManager_OLD Instance()
	{
		if (s_Instance == null)
		{
			bool newObject = false;
			
			GameObject managerGO = GameObject.Find("MAN_AdManager");
			if (managerGO == null)
			{
				newObject = true;
			}
			else
			{
				 s_Instance = managerGO.GetComponent<SCR_AdManager_OLD>();
				 if (s_Instance == null)
				 {
					newObject = true;
				 }
			}
			
			if (newObject)
			{
				GameObject go = new GameObject("MAN_AdManager");
				s_Instance = go.AddComponent<SCR_AdManager_OLD>();
				s_Instance.Initialize();
			}
		}
		
		return s_Instance;
	}
}
