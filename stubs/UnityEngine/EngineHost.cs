// Stand-in for the Unity engine: the host-only controls that no script calls. The example program and the
// tests use them to register scenes and prefabs, step frames, set input, and read what the screen shows.
using System;
using System.Collections.Generic;
using System.Text;

namespace UnityEngine
{
	public static class EngineHost
	{
		internal static List<string> s_SceneNames = new List<string>();
		internal static List<Action> s_SceneBuilders = new List<Action>();
		internal static Dictionary<string, Object> s_Prefabs = new Dictionary<string, Object>();
		internal static iPhoneNetworkReachability s_Reachability = iPhoneNetworkReachability.NotReachable;
		internal static string s_DeviceId = "0123456789abcdef";
		internal static List<string> s_OpenedURLs = new List<string>();

		/// Exceptions thrown by scripts, caught as the engine catches them.
		public static readonly List<string> Errors = new List<string>();
		/// Debug.Log lines are printed as they come when Verbose is set.
		public static bool Verbose;
		public static bool QuitRequested;

		public static IList<string> OpenedURLs { get { return s_OpenedURLs; } }
		public static IList<string> SoundsPlayed { get { return AudioSource.s_Played; } }

		/// A clean world: no objects, scenes or prefabs; time, input, GUI and preferences start over.
		public static void Reset(int seed = 1)
		{
			World.Reset();
			Input.Reset();
			Time.Reset();
			GUI.Reset();
			PlayerPrefs.Reset();
			Physics.ClearContacts();
			s_SceneNames.Clear();
			s_SceneBuilders.Clear();
			s_Prefabs.Clear();
			s_OpenedURLs.Clear();
			AudioSource.s_Played.Clear();
			AudioListener.volume = 1f;
			AudioListener.pause = false;
			Application.s_LoadedLevel = -1;
			Application.s_LoadedLevelName = "";
			Application.s_Platform = RuntimePlatform.Android;
			Screen.s_Width = 1024;
			Screen.s_Height = 768;
			s_Reachability = iPhoneNetworkReachability.NotReachable;
			Errors.Clear();
			QuitRequested = false;
			Seed(seed);
		}

		public static void Seed(int seed) { Random.s_Random = new System.Random(seed); }
		public static void SetReachability(iPhoneNetworkReachability reachability) { s_Reachability = reachability; }

		// ---------------------------------------------------------------- scenes and prefabs

		/// Scenes get build indices in the order they are registered.
		public static void RegisterScene(string name, Action build)
		{
			s_SceneNames.Add(name);
			s_SceneBuilders.Add(build);
		}

		/// Builds an object outside the scene: it gets no messages and is not found, as a prefab asset.
		public static T Prefab<T>(Func<T> build) where T : Object
		{
			bool was = World.s_BuildingPrefab;
			World.s_BuildingPrefab = true;
			try
			{
				return build();
			}
			finally
			{
				World.s_BuildingPrefab = was;
			}
		}

		/// A prefab that Resources.Load finds under the path.
		public static T RegisterPrefab<T>(string path, Func<T> build) where T : Object
		{
			T prefab = Prefab(build);
			s_Prefabs[path] = prefab;
			return prefab;
		}

		public static AudioClip Clip(string name, float length)
		{
			AudioClip c = new AudioClip();
			c.name = name;
			c.length = length;
			return c;
		}

		public static AnimationClip AnimClip(string name, float length, WrapMode wrapMode)
		{
			AnimationClip c = new AnimationClip();
			c.name = name;
			c.length = length;
			c.wrapMode = wrapMode;
			return c;
		}

		public static Texture2D BlankTexture(string name, int width = 64, int height = 64)
		{
			Texture2D t = new Texture2D(width, height);
			t.name = name;
			return t;
		}

		// ---------------------------------------------------------------- frames

		public static void Frame() { World.Frame(); }

		public static void Frames(int count)
		{
			for (int i = 0; i < count; i++)
				World.Frame();
		}

		/// Runs frames for the given real seconds (30 frames a second).
		public static void Seconds(float seconds) { Frames(Math.Max(1, (int)Math.Ceiling(seconds / Time.c_Frame - 1e-3))); }

		public static void Quit()
		{
			foreach (MonoBehaviour mb in World.s_Behaviours.ToArray())
				if (!mb.m_Destroyed && mb.m_Awoken)
					World.Message(mb, "OnApplicationQuit", null, false);
			PlayerPrefs.Save();
			QuitRequested = true;
		}

		// ---------------------------------------------------------------- input

		/// A finger goes down (y counts up from the bottom). The first touch also drives the mouse.
		public static void TouchDown(float x, float y, int finger = 0)
		{
			Touch t = new Touch();
			t.m_FingerId = finger;
			t.m_Position = new Vector2(x, y);
			t.m_Phase = TouchPhase.Began;
			Input.s_Touches.Add(t);
			if (Input.s_Touches.Count == 1)
				MouseDown(x, y);
		}

		public static void TouchMove(float x, float y, int finger = 0)
		{
			for (int i = 0; i < Input.s_Touches.Count; i++)
			{
				Touch t = Input.s_Touches[i];
				if (t.m_FingerId != finger)
					continue;
				t.m_DeltaPosition = new Vector2(x, y) - t.m_Position;
				t.m_Position = new Vector2(x, y);
				t.m_Phase = TouchPhase.Moved;
				Input.s_Touches[i] = t;
				if (i == 0)
					Input.s_MousePosition = new Vector3(x, y, 0);
			}
		}

		public static void TouchUp(int finger = 0)
		{
			for (int i = 0; i < Input.s_Touches.Count; i++)
			{
				Touch t = Input.s_Touches[i];
				if (t.m_FingerId != finger)
					continue;
				t.m_Phase = TouchPhase.Ended;
				Input.s_Touches[i] = t;
				if (i == 0)
					MouseUp();
			}
		}

		public static void MouseDown(float x, float y)
		{
			Input.s_MousePosition = new Vector3(x, y, 0);
			Input.s_MouseHeld[0] = true;
			Input.s_MouseDown[0] = true;
		}

		public static void MouseUp()
		{
			Input.s_MouseHeld[0] = false;
			Input.s_MouseUp[0] = true;
		}

		public static void KeyDown(KeyCode key)
		{
			Input.s_Held.Add(key);
			Input.s_Down.Add(key);
		}

		public static void KeyUp(KeyCode key)
		{
			Input.s_Held.Remove(key);
		}

		public static KeyCode KeyFromName(string name) { return Input.KeyFromName(name); }

		/// Text typed during the next frame; the GUI text field with focus takes it.
		public static void Type(string text) { Input.s_InputString = text; }

		/// Sends a message to the named active object as a scene trigger would. To a method that takes
		/// a GameObject, a name stands for the scene object of that name, active or not, as a trigger
		/// holds it.
		public static bool Send(string objectName, string method, object arg)
		{
			GameObject go = GameObject.Find(objectName);
			if (go == null)
				return false;
			string named = arg as string;
			if (named != null && Array.Exists(go.GetComponents<MonoBehaviour>(), c => Array.Exists(World.Methods(c.GetType(), method), m => m.GetParameters().Length == 1 && m.GetParameters()[0].ParameterType == typeof(GameObject))))
				arg = World.s_Objects.Find(o => !o.m_Destroyed && o.m_InScene && o.name == named);
			if (arg == null)
				go.SendMessage(method);
			else
				go.SendMessage(method, arg);
			return true;
		}

		// ---------------------------------------------------------------- output

		internal static void AddLog(object message)
		{
			if (Verbose)
				Console.WriteLine("[log] " + (message == null ? "Null" : message.ToString()));
		}

		internal static void ReportException(Exception e, Component where, string message)
		{
			string line = e.GetType().Name + ": " + e.Message + " (in " + (where != null ? where.GetType().Name : "?") + "." + message + ")\n" + e.StackTrace;
			Errors.Add(line);
			Console.Error.WriteLine("[exception] " + line);
		}

		public static string DescribePrefs()
		{
			StringBuilder b = new StringBuilder();
			List<string> keys = new List<string>(PlayerPrefs.Values.Keys);
			keys.Sort(StringComparer.Ordinal);
			foreach (string k in keys)
				b.AppendLine("  " + k + " = " + Convert.ToString(PlayerPrefs.Values[k], System.Globalization.CultureInfo.InvariantCulture));
			return b.ToString();
		}

		static string Path(GameObject go)
		{
			return go.transform.parent != null ? Path(go.transform.parent.gameObject) + "/" + go.name : go.name;
		}

		/// What is visible: GUITexts, GUITextures (where their transform puts them, with their colour when not
		/// the default grey; left out when off the screen), TextMeshes of active objects, and the GUI calls
		/// of the last frame.
		public static string Describe()
		{
			StringBuilder b = new StringBuilder();
			b.AppendLine("scene " + Application.loadedLevelName + " (" + Application.loadedLevel + "), time scale " + Time.timeScale);
			foreach (GameObject go in World.s_Objects)
			{
				if (go.m_Destroyed || !go.activeInHierarchy)
					continue;
				// a GUI element's transform moves it by a part of the screen: (0, 1) is one screen up
				Vector3 shift = go.transform.position;
				shift = new Vector3(shift.x * Screen.width, shift.y * Screen.height, 0);
				foreach (Component c in go.m_Components)
				{
					GUITexture tex = c as GUITexture;
					Rect drawn = tex != null ? new Rect(tex.pixelInset.x + shift.x, tex.pixelInset.y + shift.y, tex.pixelInset.width, tex.pixelInset.height) : new Rect();
					if (tex != null && tex.enabled && drawn.xMax >= 0 && drawn.x <= Screen.width && drawn.yMax >= 0 && drawn.y <= Screen.height)
						b.AppendLine("  picture " + Path(go) + " " + drawn + (tex.texture != null ? " " + tex.texture.name : "") + (tex.color != new Color(0.5f, 0.5f, 0.5f, 0.5f) ? " " + tex.color : ""));
					GUIText text = c as GUIText;
					Vector2 at = text != null ? text.pixelOffset + new Vector2(shift.x, shift.y) : Vector2.zero;
					if (text != null && text.enabled && !string.IsNullOrEmpty(text.text) && at.x >= 0 && at.x <= Screen.width && at.y >= 0 && at.y <= Screen.height)
						b.AppendLine("  text    " + Path(go) + ": \"" + text.text.Replace("\n", "\\n") + "\"");
					TextMesh mesh = c as TextMesh;
					if (mesh != null && !string.IsNullOrEmpty(mesh.text))
					{
						Renderer r = go.GetComponent<Renderer>();
						if (r == null || r.enabled)
							b.AppendLine("  3d text " + Path(go) + ": \"" + mesh.text.Replace("\n", "\\n") + "\"");
					}
				}
			}
			foreach (string g in GUI.s_LastDrawn)
				b.AppendLine("  gui     " + g);
			return b.ToString();
		}
	}
}
