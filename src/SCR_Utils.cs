using UnityEngine;

/// <summary>
/// Screen helpers shared by the menus and the HUD, and the line wrapping used for descriptions.
/// </summary>
public static class SCR_Utils
{
	/// <summary>
	/// Widths are laid out for a 4:3 screen. On a wider screen the result narrows them to the 4:3
	/// part, e.g. 1366x768 gives 0.75 (1024 of 1366). A 4:3 or narrower screen gives 1.
	/// </summary>
	public static float GetAspectMod()
	{
		float aspectMod = (Screen.height * 4.0f) / (Screen.width * 3.0f);
		if(aspectMod > 1.0f)
		{
			aspectMod = 1.0f;
		}
		return aspectMod;
	}

	/// <summary>
	/// Index into every font array: 0 below 600 pixels high (phones), 1 below 1200 (tablets, e.g.
	/// 768), 2 for larger (retina tablets, e.g. 1536). Font arrays need three entries.
	/// </summary>
	public static int GetScreenSize()
	{
		if(Screen.height < 600)
		{
			return 0;
		}
		else if(Screen.height < 1200)
		{
			return 1;
		}
		return 2;
	}

	/// <summary>
	/// Breaks text into lines of at most maxLength characters at spaces. A line break already in
	/// the text is kept and starts the count again. A word longer than a line is cut at
	/// maxLength when breakWords is set, otherwise it stays whole on a line of its own.
	/// </summary>
	public static string lineWrap(string text, int maxLength, bool breakWords)
	{
		string result = string.Empty;
		string[] lines = text.Split('\n');

		for(int l = 0; l < lines.Length; l++)
		{
			if(l > 0)
			{
				result += "\n";
			}

			string line = string.Empty;
			string[] words = lines[l].Split(' ');

			for(int w = 0; w < words.Length; w++)
			{
				string word = words[w];
				if(word.Length == 0)
				{
					continue;
				}

				while(breakWords && word.Length > maxLength)
				{
					if(line.Length > 0)
					{
						result += line + "\n";
						line = string.Empty;
					}
					result += word.Substring(0, maxLength) + "\n";
					word = word.Substring(maxLength);
				}

				if(line.Length == 0)
				{
					line = word;
				}
				else if(line.Length + 1 + word.Length <= maxLength)
				{
					line += " " + word;
				}
				else
				{
					result += line + "\n";
					line = word;
				}
			}

			result += line;
		}

		return result;
	}
}
