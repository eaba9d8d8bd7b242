// Stand-in for the Facebook plugin the game was built with (sign-in and share dialogs). Nothing
// is sent anywhere: it records the last dialog asked for.
using UnityEngine;
using System.Collections.Generic;

public class FacebookCombo
{
	public static string s_LastDialog = null;
	public static Dictionary<string, string> s_LastDialogParameters = null;

	public static void init()
	{
		Debug.Log("FacebookCombo stand-in: init");
	}

	public static void showDialog(string dialogType, Dictionary<string, string> options)
	{
		s_LastDialog = dialogType;
		s_LastDialogParameters = options;
		Debug.Log("FacebookCombo stand-in: dialog " + dialogType);
	}
}
