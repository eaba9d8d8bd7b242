/*
 * Loads ad and coupon images from folders under the persistent data path into textures, and keeps
 * one scene-wide manager reached through Instance. Awake sets the ad folder, marks a connection
 * only for local-network reachability, and starts one coroutine per coupon file. GetAds, when
 * connected, posts the list of cached ad files to a sync script, downloads the additions and
 * deletes the removals it returns, then loads the cached files for the current level into slots
 * matched by name. GetAd and SwitchAds hand those textures out, with a default texture for
 * out-of-range indices.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

public class SCR_AdManager : MonoBehaviour
{
	public Texture[] Ads;
	public Texture m_DefaultAd;

	/// <summary>
	/// Last index chosen by SwitchAds, always clamped into the Ads range first.
	/// </summary>
	private int m_DevAdIndex;


	private static SCR_AdManager s_Instance = null;
	
	public Texture2D m_TestAd;
	/// <summary>
	/// Counts ads loaded so far; GetAds stops starting downloads once it reaches the number of ad
	/// names, and LoadOldAd adds one even when the file is missing.
	/// </summary>
	public int m_AdsLoaded=0;
	private bool m_Initialized;
	
	/// <summary>
	/// Read from the AD_FTP environment variable when the component is constructed, with a built-in
	/// fallback when the variable is unset.
	/// </summary>
	private string URL=System.Environment.GetEnvironmentVariable("AD_FTP") ?? "ftp://adserver.example/";
	
	/// <summary>
	/// True only for local-area-network reachability; any other state leaves it false, so GetAds
	/// skips syncing and loads only what is already cached.
	/// </summary>
	private bool hasConnection;
	public string SavePath=string.Empty;

	private string[] couponFileNames;
	public bool hasClientCoupons;

	/// <summary>
	/// Starts with three slots; Awake enlarges it when there are more coupon files but never
	/// shrinks it, so unused slots stay null, which SCR_Ad_Drop checks for.
	/// </summary>
	public Texture[] m_CouponTextures=new Texture[3];

	public void Initialize()
	{
		// The first call sets s_Instance; later calls on this object do nothing.
		if (!m_Initialized)
		{
			s_Instance = this;
			m_Initialized = true;
		}	
	}
	
	public void Awake()
	{
		
		// Ends with a slash, because every other method builds a file path by appending a bare
		// name to it.
		SavePath=Application.persistentDataPath+"/Ads/";
		Debug.Log(SavePath);
		if(iPhoneSettings.internetReachability == iPhoneNetworkReachability.ReachableViaLocalAreaNetwork)
			hasConnection=true;
		
		
		string couponFilePath = Application.persistentDataPath +"/Coupons/";
		// The Coupons folder must exist: Directory.GetFiles throws when it does not, which stops
		// Awake before Initialize runs.
		couponFileNames = System.IO.Directory.GetFiles(couponFilePath,"*");

		if(couponFileNames.Length > 0){
			if(m_CouponTextures.Length < couponFileNames.Length){
				m_CouponTextures= new Texture[couponFileNames.Length];
			}
			// Each coroutine writes only its own slot i, so the order in which loads finish does
			// not matter.
			for(int i=0; i<couponFileNames.Length; ++i){
				StartCoroutine(LoadCoupon(i));
			}
		}

		
		Initialize();
	}
	
	private IEnumerator LoadCoupon(int i){
		
		// LoadImage replaces the 512x512 size with the image's own dimensions.
		Texture2D couponTexture=new Texture2D(512,512);
		WWW www=new WWW("file://"+couponFileNames[i]);
		yield return www;
		if(www.error!=null){
			Debug.Log("CANNOT FIND FILE "+couponFileNames[i]);
		}else if(www.isDone){
			couponTexture.LoadImage(www.bytes);
			// Keeps the text after the last '/', e.g. ".../Coupons/c1.png" becomes "c1.png"; this
			// name is what SCR_Ad_Drop logs for a coupon drop.
			couponTexture.name=couponFileNames[i].ToString().Substring(couponFileNames[i].LastIndexOf('/')+1);
			m_CouponTextures[i]=couponTexture;
			Debug.Log ("LOADING TEXTURE "+couponFileNames[i]);
			hasClientCoupons = true;
		}
	}
	
	
	public IEnumerator GetAds()
	{
		Debug.Log("GetAds Start");

		// Needs a GameObject named "Ads" with SCR_AdDemo; the names of its m_Ads set the number
		// and order of the slots in Ads.
		SCR_AdDemo adDemo = GameObject.Find("Ads").GetComponent<SCR_AdDemo>();

		string[] names = new string[adDemo.m_Ads.Length];
		for(int i = 0; i < names.Length; i++)
		{
			names[i] = adDemo.m_Ads[i].name;
		}

		// Replaced on every call, so earlier textures are dropped; slots with no matching file
		// stay null, and GetAd returns that null rather than the default.
		Ads=new Texture[names.Length];

		if(hasConnection){
			string currentFiles;
			if(System.IO.Directory.Exists(SavePath)){
				string[] currentFileList = System.IO.Directory.GetFiles(SavePath);
				for(int i=0; i<currentFileList.Length; i++){
					currentFileList[i]=currentFileList[i].Split('/').Last();
				}
				// Example: with loadedLevel 3 and cached files "L2_a.jpg" and "L2_b.jpg", the body
				// is "Level=2&Images=L2_a.jpg,L2_b.jpg".
				currentFiles="Level="+(Application.loadedLevel-1)+"&Images="+string.Join(",",currentFileList);
			}else{
				System.IO.Directory.CreateDirectory(SavePath);
				currentFiles="Level="+(Application.loadedLevel-1)+"&Images=";
			}
			SCR_HTTP_Methods.MyWebRequest myRequest=new SCR_HTTP_Methods.MyWebRequest("http://www.adserver.example/clients/ClientSync.php","POST",currentFiles);
			// The response is read as "additions:deletions", each a comma-separated list, so it
			// must contain a ':' for keyvalues[1] to exist.
			List<string> keyvalues=myRequest.GetResponse().Split(':').ToList();
			List<string> Adds =keyvalues[0].Split(',').ToList();
			foreach(var add in Adds){
				// Entries one character or shorter are skipped, which drops empty parts left by
				// stray commas.
				if(add.Length>1&&m_AdsLoaded<names.Length){
					Debug.Log("Adding: "+add);
					// StartCoroutine runs DownloadNewAd up to its first yield, and the download
					// and file write happen before that yield, so the file is on disk before the
					// loading loop below runs.
					StartCoroutine("DownloadNewAd",add);
				}
			}
			List<string> Deletes =keyvalues[1].Split(',').ToList();
			foreach(var delete in Deletes){
				// Names that resolve outside SavePath, such as "../x.jpg", are never deleted.
				if(delete.Length>1&&IsInSaveFolder(delete)){
					Debug.Log("Deleting: "+delete);
					System.IO.File.Delete(SavePath+delete);
				}
			}
		}
		
		if(System.IO.Directory.Exists(SavePath)){
			string[] fileList = System.IO.Directory.GetFiles(SavePath);
			for(int i=0; i<fileList.Length;i++){
				// Keeps only the current level's files: with loadedLevel 3 the prefix is SavePath
				// + "L2".
				if(fileList[i].StartsWith(SavePath+"L"+(Application.loadedLevel-1))){
					System.IO.FileInfo info=new System.IO.FileInfo(fileList[i]);
					if(info!=null && info.Exists)
					{
						// The slot is chosen by the text before the first underscore, e.g.
						// "L2_banner.jpg" gives "L2", which must equal one of the names.
						List<string> strList=info.Name.Split('_').ToList();
						Texture2D adTexture=new Texture2D(512,512);
						WWW www=new WWW("file://"+fileList[i]);
						yield return www;
						int j = 0;
						if(www.error!=null){
							Debug.Log("CANNOT FIND FILE "+fileList[i]);
						}else if(www.isDone){
							// When nothing matches, j ends at names.Length, which the check below
							// rejects, so the file is decoded but stored nowhere.
							for(j=0; j<names.Length; ++j){
								if(names[j] == strList[0])
								{
									break;
								}
							}
							adTexture.LoadImage(www.bytes);
							if(j <= names.Length-1)
							{
								adTexture.name=fileList[i].ToString().Substring(fileList[i].LastIndexOf('/')+1);
								Ads[j]=adTexture;
								// Two files matching the same name fill one slot twice yet count
								// twice, so m_AdsLoaded can exceed the filled slots.
								m_AdsLoaded++;
								Debug.Log("Loading ad: "+fileList[i]);
								Debug.Log ("Number of loaded ads: "+m_AdsLoaded);
							}
						}
					}
				}
			}
		}
		
		yield return new WaitForSeconds(0.0f);		
		Debug.Log("GetAds End");
	}
	
	
	/// <summary>
	/// Resolves both the folder and the candidate to full paths and gives the folder exactly one
	/// trailing separator, so a sibling such as "Ads2" does not match "Ads"; the extra length check
	/// rejects the folder itself. An empty SavePath falls back to the current directory.
	/// </summary>
	private bool IsInSaveFolder(string fileName)
	{
		char sep = System.IO.Path.DirectorySeparatorChar;
		string baseDir = System.IO.Path.GetFullPath(string.IsNullOrEmpty(SavePath) ? "." : SavePath);
		baseDir = baseDir.TrimEnd(sep, System.IO.Path.AltDirectorySeparatorChar) + sep;
		string fullPath = System.IO.Path.GetFullPath(SavePath+fileName);
		return fullPath.StartsWith(baseDir, System.StringComparison.Ordinal) && fullPath.Length > baseDir.Length;
	}

	public IEnumerator DownloadNewAd(string adName)
	{
		if(!IsInSaveFolder(adName)){
			Debug.Log("Skipping ad: "+adName);
			yield break;
		}
		// DownloadData blocks until the whole file arrives; if it throws, the coroutine ends and
		// no file is created.
		System.Net.WebClient client=new System.Net.WebClient();
		client.Credentials = new System.Net.NetworkCredential("<ftp-user>","<ftp-password>");
		byte[] fileData=client.DownloadData(URL+"Ads/"+adName);	
		using(System.IO.FileStream file=System.IO.File.Create(SavePath+adName)){
			file.Write(fileData,0,fileData.Length);
			file.Close();
		}
		
		yield return new WaitForSeconds(0.0f);
	}
	/// <summary>
	/// Blocks while the FTP server returns the listing and keeps the last space-separated word of
	/// each line as a file name.
	/// </summary>
	public List<string> GetFilenamesOfFTPDirectory ()
	{
		List<string> directoryFiles = new List<string> ();
		System.Net.FtpWebRequest request = (System.Net.FtpWebRequest)System.Net.FtpWebRequest.Create ("ftp://adserver.example/Ads/");
		request.Method = "LIST";

		request.Credentials = new System.Net.NetworkCredential ("<ftp-user>", "<ftp-password>");
		System.Net.FtpWebResponse response = (System.Net.FtpWebResponse)request.GetResponse ();
		
		System.IO.Stream responseStream = response.GetResponseStream ();
		System.IO.StreamReader reader = new System.IO.StreamReader (responseStream);
		 string detailLine;
		while ((detailLine = reader.ReadLine ()) != null) {
				Debug.Log(detailLine);
				// A name containing spaces keeps only its final word.
				string[] splitline = detailLine.Split(' ');
				directoryFiles.Add(splitline.Last());
					
			}
		Debug.Log ("Directory List Complete, status = " + response.StatusDescription);
		
		reader.Close ();
		response.Close ();
		
		return directoryFiles;
	}


	/// <summary>
	/// Ads must already be allocated with index in range; ".jpg" is appended to the name before the
	/// lookup.
	/// </summary>
	public IEnumerator LoadOldAd(int index, string adName)
	{
		Debug.Log ("LoadOldAd "+adName);
		adName+=".jpg";
			
		string savepath=SavePath+adName;
			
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
		m_AdsLoaded++;
	}
	
	public Texture GetAd (int index)
	{
		// The default is returned only for a null array or an out-of-range index.
		if (Ads!=null && index>=0 && index < Ads.Length)
		{
			return Ads[index];
		}
		else return m_DefaultAd;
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
	/// Looks for a GameObject named "MAN_AdManager" and uses its component; if either is missing, a
	/// new GameObject with that name is created.
	/// </summary>
	public static SCR_AdManager Instance()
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
				 s_Instance = managerGO.GetComponent<SCR_AdManager>();
				 if (s_Instance == null)
				 {
					newObject = true;
				 }
			}
			
			if (newObject)
			{
				GameObject go = new GameObject("MAN_AdManager");
				// AddComponent runs the new component's Awake right away, which already sets
				// s_Instance through Initialize.
				s_Instance = go.AddComponent<SCR_AdManager>();
				s_Instance.Initialize();
			}
		}
		
		return s_Instance;
	}
}
