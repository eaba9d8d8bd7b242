// The host's part: registers the build's scenes and prefabs, loads scene 0 and runs the typed commands
// read from standard input, or from the file named as the first argument.
using System;
using System.IO;
using UnityEngine;

namespace Example
{
	public static class Program
	{
		public static int Main(string[] args)
		{
			TextReader input = args.Length > 0 ? new StreamReader(args[0]) : Console.In;
			EngineHost.Reset();
			Scenes.Register();
			Application.LoadLevel(0);
			Commands commands = new Commands(Console.Out);
			string line;
			while (!EngineHost.QuitRequested && (line = input.ReadLine()) != null)
				commands.Run(line);
			if (!EngineHost.QuitRequested)
				EngineHost.Quit();
			return 0;
		}
	}
}
