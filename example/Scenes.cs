// The build's scenes in the order the scripts assume, and the prefabs that Resources.Load finds.
using System.IO;
using UnityEngine;

namespace Example
{
	public static class Scenes
	{
		/// Registers scenes and prefabs in a clean world.
		public static void Register()
		{
			Install();
			Prefabs.Register();
			EngineHost.RegisterScene("MainMenu", MainMenuScene.Build);
			EngineHost.RegisterScene("LoadingScene", () => Build.Go("LoadingScene").AddComponent<SCR_LoadingScene>());
			for (int level = 1; level <= 12; level++)
			{
				int n = level;
				EngineHost.RegisterScene("Level" + n.ToString("000"), () => LevelScene.BuildLevel(n));
			}
		}

		/// What installing the game leaves in its data folder: the coupon folder the ad manager reads.
		static void Install()
		{
			Directory.CreateDirectory(Path.Combine(Application.persistentDataPath, "Coupons"));
		}
	}
}
