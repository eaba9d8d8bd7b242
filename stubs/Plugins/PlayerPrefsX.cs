// Stand-in for the PlayerPrefsX helper script the game was built with: bools and arrays kept in
// PlayerPrefs. A bool is an int (1 or 0); an array is a string of its values separated by '|'
// under the array's key (an empty array is an empty string).
using UnityEngine;
using System.Globalization;

public class PlayerPrefsX
{
	public static bool SetBool(string name, bool value)
	{
		PlayerPrefs.SetInt(name, value ? 1 : 0);
		return true;
	}

	public static bool GetBool(string name)
	{
		return PlayerPrefs.GetInt(name) == 1;
	}

	public static bool GetBool(string name, bool defaultValue)
	{
		if (PlayerPrefs.HasKey(name))
		{
			return GetBool(name);
		}
		return defaultValue;
	}

	public static bool SetBoolArray(string key, bool[] boolArray)
	{
		string[] values = new string[boolArray.Length];
		for (int i = 0; i < boolArray.Length; i++)
		{
			values[i] = boolArray[i] ? "1" : "0";
		}
		PlayerPrefs.SetString(key, string.Join("|", values));
		return true;
	}

	/// <summary>
	/// An empty array when nothing is stored under key.
	/// </summary>
	public static bool[] GetBoolArray(string key)
	{
		string[] values = GetValues(key);
		bool[] result = new bool[values.Length];
		for (int i = 0; i < values.Length; i++)
		{
			result[i] = values[i] == "1";
		}
		return result;
	}

	/// <summary>
	/// The stored array, or defaultSize entries of defaultValue when nothing is stored under key.
	/// </summary>
	public static bool[] GetBoolArray(string key, bool defaultValue, int defaultSize)
	{
		if (PlayerPrefs.HasKey(key))
		{
			return GetBoolArray(key);
		}
		bool[] result = new bool[defaultSize];
		for (int i = 0; i < defaultSize; i++)
		{
			result[i] = defaultValue;
		}
		return result;
	}

	public static bool SetIntArray(string key, int[] intArray)
	{
		string[] values = new string[intArray.Length];
		for (int i = 0; i < intArray.Length; i++)
		{
			values[i] = intArray[i].ToString(CultureInfo.InvariantCulture);
		}
		PlayerPrefs.SetString(key, string.Join("|", values));
		return true;
	}

	/// <summary>
	/// An empty array when nothing is stored under key.
	/// </summary>
	public static int[] GetIntArray(string key)
	{
		string[] values = GetValues(key);
		int[] result = new int[values.Length];
		for (int i = 0; i < values.Length; i++)
		{
			result[i] = int.Parse(values[i], CultureInfo.InvariantCulture);
		}
		return result;
	}

	/// <summary>
	/// The stored array, or defaultSize entries of defaultValue when nothing is stored under key.
	/// </summary>
	public static int[] GetIntArray(string key, int defaultValue, int defaultSize)
	{
		if (PlayerPrefs.HasKey(key))
		{
			return GetIntArray(key);
		}
		int[] result = new int[defaultSize];
		for (int i = 0; i < defaultSize; i++)
		{
			result[i] = defaultValue;
		}
		return result;
	}

	private static string[] GetValues(string key)
	{
		if (!PlayerPrefs.HasKey(key))
		{
			return new string[0];
		}
		string stored = PlayerPrefs.GetString(key);
		if (stored == null || stored.Length == 0)
		{
			return new string[0];
		}
		return stored.Split('|');
	}
}
