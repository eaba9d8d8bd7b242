/*
 * Writes and reads one text file in the persistent data folder, whose path OnGUI also shows.
 * WriteStuff and GetStuff use the path built in Start, so they need Start to have run.
 */
using UnityEngine;
using System.IO;

public class FileIOTest : MonoBehaviour {

	string fileName;

	TextMesh m_ReadDisplay;

	string FILE_NAME = "TestFile.txt";

	// Use this for initialization
	void Start () {
		fileName = Application.persistentDataPath + "/" + FILE_NAME;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	public void WriteStuff(string stuff)
	{
		// Replaces any existing file, and WriteLine adds a line ending that GetStuff returns.
		StreamWriter sw = File.CreateText(fileName);
		sw.WriteLine(stuff);
		sw.Close();
		
	}
	
	public string GetStuff()
	{
		return File.ReadAllText(fileName);
	}
	
	void OnGUI()
	{
		GUI.Label(new Rect(0,0,400,50),Application.persistentDataPath);
	}
	
}
