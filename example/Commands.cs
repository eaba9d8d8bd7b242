// The typed commands of the example host. Screen points count from the bottom left, as touches do;
// `click` takes GUI points, counted from the top left as the GUI rects that `screen` prints.
using System;
using System.Globalization;
using System.IO;
using System.Text;
using UnityEngine;

namespace Example
{
	public class Commands
	{
		readonly TextWriter m_Out;

		public Commands(TextWriter output) { m_Out = output; }

		/// <summary>
		/// Parses with the invariant culture, so "1.5" reads the same on any machine locale.
		/// </summary>
		static float F(string s) { return float.Parse(s, CultureInfo.InvariantCulture); }

		public void Run(string line)
		{
			line = line.Trim();
			// Blank lines and lines starting with "#" are skipped, so command scripts can hold
			// comments.
			if (line.Length == 0 || line.StartsWith("#"))
				return;
			// Runs of spaces yield no empty words, and the trimmed line is non-empty here, so p[0]
			// always exists.
			string[] p = line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
			// The finger index defaults to 0; touch and drag read it from the fourth word, release
			// from the second.
			int finger = 0;
			switch (p[0].ToLowerInvariant())
			{
			case "tap":
				// The touch is held for one frame, then released, then two more frames run before
				// the next command.
				EngineHost.TouchDown(F(p[1]), F(p[2]));
				EngineHost.Frame();
				EngineHost.TouchUp();
				EngineHost.Frames(2);
				break;
			case "touch":
				if (p.Length > 3)
					finger = int.Parse(p[3]);
				EngineHost.TouchDown(F(p[1]), F(p[2]), finger);
				EngineHost.Frame();
				break;
			case "drag":
				if (p.Length > 3)
					finger = int.Parse(p[3]);
				EngineHost.TouchMove(F(p[1]), F(p[2]), finger);
				EngineHost.Frame();
				break;
			case "release":
				if (p.Length > 1)
					finger = int.Parse(p[1]);
				EngineHost.TouchUp(finger);
				EngineHost.Frames(2);
				break;
			case "click":
				// GUI y counts from the top, touches from the bottom: on a 480-high screen, "click
				// 10 100" presses at y 380.
				EngineHost.MouseDown(F(p[1]), Screen.height - F(p[2]));
				EngineHost.Frame();
				EngineHost.MouseUp();
				EngineHost.Frames(2);
				break;
			case "key":
				EngineHost.KeyDown(EngineHost.KeyFromName(p[1]));
				EngineHost.Frame();
				EngineHost.KeyUp(EngineHost.KeyFromName(p[1]));
				EngineHost.Frames(2);
				break;
			case "hold":
				EngineHost.KeyDown(EngineHost.KeyFromName(p[1]));
				EngineHost.Frame();
				break;
			case "up":
				EngineHost.KeyUp(EngineHost.KeyFromName(p[1]));
				EngineHost.Frame();
				break;
			case "type":
				// Takes everything after the command word, so "type hello world" types "hello
				// world" with its inner space kept.
				EngineHost.Type(line.Substring(p[0].Length).Trim());
				EngineHost.Frame();
				break;
			case "wait":
				EngineHost.Seconds(F(p[1]));
				break;
			case "frames":
				EngineHost.Frames(int.Parse(p[1]));
				break;
			case "screen":
				m_Out.Write(Describe());
				break;
			case "prefs":
				m_Out.Write(EngineHost.DescribePrefs());
				break;
			case "send":
				object arg = null;
				if (p.Length > 3)
				{
					int n;
					// A numeric fourth word is sent as an int, any other as a string; "send Player
					// Heal 25" passes 25, and with no fourth word the argument is null.
					arg = int.TryParse(p[3], out n) ? (object)n : p[3];
				}
				if (!EngineHost.Send(p[1], p[2], arg))
					m_Out.WriteLine("no active object named " + p[1]);
				EngineHost.Frame();
				break;
			case "load":
				Application.LoadLevel(p[1]);
				EngineHost.Frame();
				break;
			case "online":
				EngineHost.SetReachability(iPhoneNetworkReachability.ReachableViaWiFiNetwork);
				break;
			case "offline":
				EngineHost.SetReachability(iPhoneNetworkReachability.NotReachable);
				break;
			case "log":
				// Only an exact "off" turns logging off; "log" alone or any other word turns it
				// on.
				EngineHost.Verbose = p.Length < 2 || p[1] != "off";
				break;
			case "quit":
				EngineHost.Quit();
				break;
			default:
				m_Out.WriteLine("unknown command: " + p[0]);
				break;
			}
		}

		/// The engine's screen, then the touch rects of the buttons on the shown menu pages.
		public static string Describe()
		{
			StringBuilder b = new StringBuilder(EngineHost.Describe());
			// Pages with no button array are left out; each button line shows its index in that
			// array, and inactive buttons are skipped.
			foreach (SCR_Menu04_Page page in (SCR_Menu04_Page[])UnityEngine.Object.FindObjectsOfType(typeof(SCR_Menu04_Page)))
			{
				if (page.m_Buttons == null)
					continue;
				b.AppendLine("  page    " + page.name);
				for (int i = 0; i < page.m_Buttons.Length; i++)
					if (page.m_Buttons[i] != null && page.m_Buttons[i].gameObject.active)
						b.AppendLine("  button  " + i + " " + page.m_Buttons[i].name + " " + page.m_Buttons[i].m_ButtonRect);
			}
			// Every entry of each end-level splash's button array is listed, active or not.
			foreach (SCR_EndLevelSplash splash in (SCR_EndLevelSplash[])UnityEngine.Object.FindObjectsOfType(typeof(SCR_EndLevelSplash)))
				for (int i = 0; i < splash.m_Buttons.Length; i++)
					b.AppendLine("  button  " + i + " " + splash.m_Buttons[i].name + " " + splash.m_Buttons[i].m_ButtonRect);
			return b.ToString();
		}
	}
}
