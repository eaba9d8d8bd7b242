/*
 * Sends a blocking form POST that names a level and five image identifiers. It reads the reply as
 * two comma-separated lists divided by a colon, and logs them as images to add and images to
 * remove. It then lists an FTP directory with fixed credentials and logs each file name found.
 * Both network calls run inside Start, so the frame waits until each one returns.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;
using System;

public class POST_Method : MonoBehaviour {

    // Use this for initialization
    void Start () {
        Debug.Log(SystemInfo.deviceUniqueIdentifier);
        // The body is form-encoded by hand: Level and Images are joined by '&', and the image
        // names share one comma-separated field.
        string body = ""
            + "Level=1&"
            + "Images=L1-A-01_000-0004_1-3_1234,"
            + "L1-A-01_000-0004_2-3_1234,"
            + "L1-A-01_000-0004_3-3_1234,"
            + "L1-A-01_000-0003_1-1_1234,"
            + "L1-A-01_000-0001_1-1_1234";

        SCR_HTTP_Methods.MyWebRequest request = new SCR_HTTP_Methods.MyWebRequest("http://www.studio-sync.example/clients/ClientSync.php", "POST", body);


        // The reply must contain at least one ':'; with none, the list has a single element and
        // response[1] below throws.
        List<string> response = request.GetResponse().Split(':').ToList<string>();
         
        Debug.Log("Add:");
        List<string> imageNames = response[0].Split(',').ToList<string>();
        foreach (var str in imageNames)
            Debug.Log(str);

        Debug.Log("Remove:");
        imageNames = response[1].Split(',').ToList<string>();
        foreach (var str in imageNames)
            Debug.Log(str);

        List<string> testRes = GetFilenamesOfFTPDirectory();

        foreach (var str in testRes)
            Debug.Log(str);
    }
	
	// Update is called once per frame
	void Update () {
	
	}

    public List<string> GetFilenamesOfFTPDirectory()
    {
        List<string> fileNames = new List<string>();
        string url = "ftp://studio-sync.example/Ads/";
        System.Net.FtpWebRequest reqFTP;
        reqFTP = (System.Net.FtpWebRequest)System.Net.FtpWebRequest.Create(new Uri(url));
        reqFTP.Method = System.Net.WebRequestMethods.Ftp.ListDirectoryDetails;
        reqFTP.Credentials = new System.Net.NetworkCredential("FTP_USER_PLACEHOLDER", "FTP_PASSWORD_PLACEHOLDER");
        System.Net.FtpWebResponse response = (System.Net.FtpWebResponse)reqFTP.GetResponse();
        System.IO.Stream responseStream = response.GetResponseStream();
        System.IO.StreamReader reader = new System.IO.StreamReader(responseStream);

        string line;
        while ((line = reader.ReadLine())!=null){
            Debug.Log(line);
            // Detailed listing lines separate their columns with spaces, so the last token is kept
            // as the entry's name.
            string[] fileName = line.Split(' ');
            fileNames.Add(fileName.Last());
        }
        
        Debug.Log("Directory List Complete, status = " + response.StatusDescription);

        reader.Close();
        response.Close();

        return fileNames;
    }
}
