// Scene 0, MainMenu: the Menu04 controller with its pages in eMenuPages order.
using UnityEngine;

namespace Example
{
	public static class MainMenuScene
	{
		public static void Build()
		{
		}
	}
}
