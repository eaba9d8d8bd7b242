// Helpers for the scene and prefab builders: objects, GUI elements, blank art.
using System;
using UnityEngine;

namespace Example
{
	public static class Build
	{
		public static GameObject Go(string name, Transform parent = null)
		{
			GameObject go = new GameObject(name);
			if (parent != null)
				go.transform.parent = parent;
			return go;
		}

		public static GameObject Go(string name, Transform parent, Vector3 localPosition)
		{
			GameObject go = Go(name, parent);
			go.transform.localPosition = localPosition;
			return go;
		}

		/// An object with a GUITexture holding a blank texture of the same name.
		public static GameObject Gui(string name, Transform parent = null)
		{
			GameObject go = Go(name, parent);
			go.AddComponent<GUITexture>().texture = Tex(name);
			return go;
		}

		/// An object with a GUITexture and the given component, which is returned.
		public static T Gui<T>(string name, Transform parent = null) where T : Component
		{
			return Gui(name, parent).AddComponent<T>();
		}

		public static GUIText Text(string name, Transform parent = null)
		{
			GUIText t = Go(name, parent).AddComponent<GUIText>();
			t.font = Font(name);
			return t;
		}

		/// GUIText objects named name0, name1...
		public static GUIText[] Texts(string name, int count, Transform parent = null)
		{
			GUIText[] t = new GUIText[count];
			for (int i = 0; i < count; i++)
				t[i] = Text(name + i, parent);
			return t;
		}

		/// The GUITexture of a new Gui object.
		public static GUITexture Picture(string name, Transform parent = null) { return Gui(name, parent).guiTexture; }

		/// GUITexture objects named name0, name1...
		public static GUITexture[] Pictures(string name, int count, Transform parent = null)
		{
			GUITexture[] t = new GUITexture[count];
			for (int i = 0; i < count; i++)
				t[i] = Picture(name + i, parent);
			return t;
		}

		public static Texture2D Tex(string name) { return EngineHost.BlankTexture(name); }

		public static Texture2D[] Texs(string name, int count)
		{
			Texture2D[] t = new Texture2D[count];
			for (int i = 0; i < count; i++)
				t[i] = Tex(name + i);
			return t;
		}

		public static Font Font(string name)
		{
			Font f = new Font();
			f.name = name;
			return f;
		}

		/// One font per screen size (SCR_Utils.GetScreenSize).
		public static Font[] Fonts(string name) { return new Font[] { Font(name + "_S"), Font(name + "_M"), Font(name + "_L") }; }

		public static AudioClip Clip(string name, float length = 1f) { return EngineHost.Clip(name, length); }

		public static AudioClip[] Clips(string name, int count, float length = 1f)
		{
			AudioClip[] c = new AudioClip[count];
			for (int i = 0; i < count; i++)
				c[i] = Clip(name + i, length);
			return c;
		}
	}
}
