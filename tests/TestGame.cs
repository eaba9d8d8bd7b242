// Each test starts from a clean world: its own data folder, a fixed seed, the build's scenes registered
// by the example's builders and scene 0 loaded. Commands are the example's typed commands.
using System;
using System.IO;
using Example;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
	public class TestGame : IDisposable
	{
		public readonly string DataPath;
		readonly Commands m_Commands = new Commands(TextWriter.Null);

		public TestGame() : this(Path.Combine(Path.GetTempPath(), "game-test-" + Guid.NewGuid().ToString("N"))) { }

		/// A game on an existing data folder: a second start of the program.
		public TestGame(string dataPath)
		{
			DataPath = dataPath;
			Environment.SetEnvironmentVariable("PERSISTENT_DATA_PATH", DataPath);
			EngineHost.Reset();
			Scenes.Register();
			Application.LoadLevel(0);
			EngineHost.Frames(2);
		}

		public void Run(params string[] lines)
		{
			foreach (string line in lines)
				m_Commands.Run(line);
		}

		public string Screen() { return Commands.Describe(); }

		/// A tap at the centre of a shown menu button's touch rect.
		public void Tap(SCR_Menu04_Button button)
		{
			Vector2 c = button.m_ButtonRect.center;
			Run(FormattableString.Invariant($"tap {c.x} {c.y}"));
		}

		public static T Find<T>() where T : Component
		{
			return (T)UnityEngine.Object.FindObjectOfType(typeof(T));
		}

		public void Dispose()
		{
			Assert.True(EngineHost.Errors.Count == 0, string.Join("\n", EngineHost.Errors));
		}
	}
}
