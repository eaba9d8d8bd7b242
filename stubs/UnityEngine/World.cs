// Stand-in for the Unity engine: the scene world, the message lifecycle, coroutines, Instantiate and Destroy.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	internal static class World
	{
		internal static List<GameObject> s_Objects = new List<GameObject>();
		internal static List<MonoBehaviour> s_Behaviours = new List<MonoBehaviour>();
		internal static List<Coroutine> s_Coroutines = new List<Coroutine>();
		internal static List<KeyValuePair<Object, float>> s_Destroy = new List<KeyValuePair<Object, float>>();
		internal static List<Component> s_PendingAwake = new List<Component>();
		internal static int s_Loading;
		internal static bool s_BuildingPrefab;
		internal static bool s_InFrame;
		internal static int s_Frame;
		internal static object s_PendingLevel;

		static readonly Dictionary<Type, Dictionary<string, MethodInfo[]>> s_Methods = new Dictionary<Type, Dictionary<string, MethodInfo[]>>();

		/// Every object of the old world reads as destroyed, so static references to it compare to null.
		internal static void Reset()
		{
			foreach (GameObject go in s_Objects)
				MarkDestroyed(go);
			s_Objects.Clear();
			s_Behaviours.Clear();
			s_Coroutines.Clear();
			s_Destroy.Clear();
			s_PendingAwake.Clear();
			s_Loading = 0;
			s_BuildingPrefab = false;
			s_InFrame = false;
			s_Frame = 0;
			s_PendingLevel = null;
		}

		// ---------------------------------------------------------------- messages

		internal static MethodInfo[] Methods(Type type, string name)
		{
			Dictionary<string, MethodInfo[]> byName;
			if (!s_Methods.TryGetValue(type, out byName))
			{
				byName = new Dictionary<string, MethodInfo[]>();
				s_Methods[type] = byName;
			}
			MethodInfo[] found;
			if (!byName.TryGetValue(name, out found))
			{
				List<MethodInfo> list = new List<MethodInfo>();
				for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
				{
					foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
						if (m.Name == name && m.GetParameters().Length <= 1 && !m.IsAbstract)
							list.Add(m);
					if (list.Count > 0)
						break;
				}
				found = list.ToArray();
				byName[name] = found;
			}
			return found;
		}

		internal static bool Has(Component c, string name) { return Methods(c.GetType(), name).Length > 0; }

		/// Calls a method by name as the engine's messages do: private and inherited included. Returns its result.
		internal static object Call(Component c, string name, object arg, bool hasArg)
		{
			MethodInfo[] ms = Methods(c.GetType(), name);
			if (ms.Length == 0)
				return null;
			MethodInfo pick = null;
			foreach (MethodInfo m in ms)
			{
				ParameterInfo[] ps = m.GetParameters();
				if (hasArg && ps.Length == 1 && (arg == null ? !ps[0].ParameterType.IsValueType : ps[0].ParameterType.IsInstanceOfType(arg)))
				{
					pick = m;
					break;
				}
				if (ps.Length == 0 && (pick == null || !hasArg))
					pick = m;
			}
			if (pick == null)
				pick = ms[0];
			object[] args = pick.GetParameters().Length == 1 ? new object[] { arg } : null;
			try
			{
				return pick.Invoke(c, args);
			}
			catch (TargetInvocationException e)
			{
				EngineHost.ReportException(e.InnerException ?? e, c, name);
				return null;
			}
			catch (ArgumentException e)
			{
				EngineHost.ReportException(e, c, name);
				return null;
			}
		}

		/// An engine message: a method that returns IEnumerator runs as a coroutine.
		internal static void Message(Component c, string name, object arg, bool hasArg)
		{
			object r = Call(c, name, arg, hasArg);
			if (r is IEnumerator && c is MonoBehaviour)
				StartCoroutine((MonoBehaviour)c, (IEnumerator)r, name);
		}

		internal static void MessageObject(GameObject go, string name, object arg)
		{
			foreach (Component c in go.m_Components.ToArray())
				if (c is MonoBehaviour && !c.m_Destroyed && ((MonoBehaviour)c).m_Awoken)
					Message(c, name, arg, true);
		}

		static bool Runs(MonoBehaviour mb)
		{
			return !mb.m_Destroyed && mb.m_Awoken && mb.m_Enabled && mb.m_GameObject.activeInHierarchy;
		}

		// ---------------------------------------------------------------- activation

		internal static void ComponentAdded(Component c)
		{
			if (c is MonoBehaviour)
				s_Behaviours.Add((MonoBehaviour)c);
			if (c.m_GameObject.m_InScene && c.m_GameObject.activeInHierarchy)
				WakeOrQueue(c);
		}

		static void WakeOrQueue(Component c)
		{
			if (s_Loading > 0)
				s_PendingAwake.Add(c);
			else
				Wake(c);
		}

		static void Wake(Component c)
		{
			MonoBehaviour mb = c as MonoBehaviour;
			if (mb == null || mb.m_Destroyed || !mb.m_GameObject.activeInHierarchy)
				return;
			if (!mb.m_Awoken)
			{
				mb.m_Awoken = true;
				Message(mb, "Awake", null, false);
			}
			else if (!mb.m_Enabled)
				return;
			if (mb.m_Enabled && !mb.m_Destroyed && mb.m_GameObject.activeInHierarchy)
				Message(mb, "OnEnable", null, false);
		}

		static void CollectComponents(GameObject go, List<Component> list, bool activeOnly)
		{
			if (activeOnly && !go.m_ActiveSelf)
				return;
			list.AddRange(go.m_Components);
			foreach (Transform child in go.m_Transform.m_Children.ToArray())
				CollectComponents(child.gameObject, list, activeOnly);
		}

		internal static void ActiveChanged(GameObject go, bool was)
		{
			bool now = go.activeInHierarchy;
			if (!go.m_InScene || was == now)
				return;
			List<Component> list = new List<Component>();
			CollectComponents(go, list, now);
			foreach (Component c in list)
			{
				MonoBehaviour mb = c as MonoBehaviour;
				if (mb == null)
					continue;
				if (now)
					WakeOrQueue(mb);
				else if (mb.m_Awoken && mb.m_Enabled)
				{
					Message(mb, "OnDisable", null, false);
					StopCoroutines(mb, null);
				}
			}
		}

		internal static void EnabledChanged(Behaviour b)
		{
			MonoBehaviour mb = b as MonoBehaviour;
			if (mb == null || !mb.m_Awoken || !mb.m_GameObject.m_InScene || !mb.m_GameObject.activeInHierarchy)
				return;
			Message(mb, mb.m_Enabled ? "OnEnable" : "OnDisable", null, false);
		}

		internal static void BeginLoading() { s_Loading++; }

		internal static void EndLoading()
		{
			if (--s_Loading > 0)
				return;
			while (s_PendingAwake.Count > 0)
			{
				Component[] pending = s_PendingAwake.ToArray();
				s_PendingAwake.Clear();
				foreach (Component c in pending)
					Wake(c);
			}
		}

		// ---------------------------------------------------------------- the frame

		internal static void Frame()
		{
			s_InFrame = true;
			s_Frame++;
			Time.Advance();

			RunStarts();
			if (Time.timeScale > 0)
			{
				// FixedUpdate and the physics step run exactly once per frame with Time.deltaTime.
				// Unity runs them zero or more times per frame at Time.fixedDeltaTime, so the
				// counts differ at low or high frame rates. Rigidbody.AddForce here still scales
				// by fixedDeltaTime.
				Each("FixedUpdate");
				Physics.Step(Time.deltaTime);
			}
			RunStarts();
			Each("Update");
			RunCoroutines();
			Animation.AdvanceAll(Time.deltaTime);
			Each("LateUpdate");
			GUI.BeginFrame();
			// OnGUI is called once per frame here, while Unity calls it at least twice, for the
			// layout and repaint events, and again for input events.
			Each("OnGUI");
			GUI.EndFrame();
			Input.EndFrame();
			EndOfFrame();
			s_InFrame = false;
		}

		static void RunStarts()
		{
			bool any = true;
			while (any)
			{
				any = false;
				foreach (MonoBehaviour mb in s_Behaviours.ToArray())
					if (!mb.m_Started && Runs(mb))
					{
						mb.m_Started = true;
						any = true;
						Message(mb, "Start", null, false);
					}
			}
		}

		static void Each(string message)
		{
			foreach (MonoBehaviour mb in s_Behaviours.ToArray())
				if (mb.m_Started && Runs(mb) && Has(mb, message))
					Message(mb, message, null, false);
		}

		static void EndOfFrame()
		{
			bool any = true;
			while (any)
			{
				any = false;
				foreach (KeyValuePair<Object, float> d in s_Destroy.ToArray())
					if (d.Value <= Time.time)
					{
						s_Destroy.Remove(d);
						DestroyNow(d.Key);
						any = true;
					}
			}
			s_Behaviours.RemoveAll(b => b.m_Destroyed);
			s_Objects.RemoveAll(o => o.m_Destroyed);
			s_Coroutines.RemoveAll(c => c.m_Done);
			if (s_PendingLevel != null)
			{
				object level = s_PendingLevel;
				s_PendingLevel = null;
				LoadLevelNow(level);
			}
		}

		// ---------------------------------------------------------------- coroutines

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine, string name)
		{
			Coroutine co = new Coroutine();
			co.m_Owner = owner;
			co.m_Routine = routine;
			co.m_Name = name;
			if (routine == null)
			{
				co.m_Done = true;
				return co;
			}
			s_Coroutines.Add(co);
			Resume(co);
			return co;
		}

		static void Resume(Coroutine co)
		{
			bool more;
			try
			{
				more = co.m_Routine.MoveNext();
			}
			catch (Exception e)
			{
				EngineHost.ReportException(e, co.m_Owner, co.m_Name ?? "coroutine");
				more = false;
			}
			if (!more)
			{
				co.m_Done = true;
				return;
			}
			co.m_Wait = co.m_Routine.Current;
			co.m_WaitFrame = s_Frame;
			WaitForSeconds w = co.m_Wait as WaitForSeconds;
			co.m_WaitUntil = w != null ? Time.time + w.m_Seconds : 0f;
		}

		static bool Ready(Coroutine co)
		{
			if (co.m_WaitFrame >= s_Frame)
				return false;
			if (co.m_Wait is WaitForSeconds)
				return Time.time >= co.m_WaitUntil - 1e-5f;
			if (co.m_Wait is WWW)
				return ((WWW)co.m_Wait).isDone;
			if (co.m_Wait is Coroutine)
				return ((Coroutine)co.m_Wait).m_Done;
			// Any other yielded value, null included, resumes on the next frame after Update. In
			// Unity a yielded WaitForEndOfFrame resumes later in the same frame, and
			// WaitForFixedUpdate resumes after the physics step.
			return true;
		}

		static void RunCoroutines()
		{
			foreach (Coroutine co in s_Coroutines.ToArray())
			{
				if (co.m_Done)
					continue;
				if (co.m_Owner.m_Destroyed || !co.m_Owner.m_GameObject.activeInHierarchy)
				{
					co.m_Done = true;
					continue;
				}
				if (Ready(co))
					Resume(co);
			}
		}

		internal static void StopCoroutines(MonoBehaviour owner, string name)
		{
			foreach (Coroutine co in s_Coroutines)
				if (co.m_Owner == owner && (name == null || co.m_Name == name))
					co.m_Done = true;
		}

		// ---------------------------------------------------------------- instantiate

		internal static Object Instantiate(Object original, Vector3? position, Quaternion? rotation)
		{
			if (original == null)
				throw new ArgumentException("The thing you want to instantiate is null.");
			GameObject src = original as GameObject ?? (original is Component ? ((Component)original).gameObject : null);
			// An Object that is neither a GameObject nor a Component comes back as the same
			// instance, uncopied, while Unity returns a new clone of it.
			if (src == null)
				return original;
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			List<KeyValuePair<Component, Component>> pairs = new List<KeyValuePair<Component, Component>>();
			GameObject copy = CloneHierarchy(src, map, pairs);
			foreach (KeyValuePair<Component, Component> p in pairs)
				CopyFields(p.Key, p.Value, map);
			copy.name = src.name + "(Clone)";
			copy.transform.m_LocalPosition = position ?? src.transform.position;
			copy.transform.m_LocalRotation = rotation ?? src.transform.rotation;
			copy.transform.m_LocalScale = src.transform.lossyScale;
			if (copy.m_InScene && copy.activeInHierarchy)
			{
				List<Component> list = new List<Component>();
				CollectComponents(copy, list, true);
				foreach (Component c in list)
					WakeOrQueue(c);
			}
			return map[original];
		}

		static GameObject CloneHierarchy(GameObject src, Dictionary<Object, Object> map, List<KeyValuePair<Component, Component>> pairs)
		{
			GameObject go = new GameObject(src.name);
			go.tag = src.tag;
			go.layer = src.layer;
			go.m_ActiveSelf = src.m_ActiveSelf;
			go.hideFlags = src.hideFlags;
			map[src] = go;
			map[src.transform] = go.transform;
			go.transform.m_LocalPosition = src.transform.m_LocalPosition;
			go.transform.m_LocalRotation = src.transform.m_LocalRotation;
			go.transform.m_LocalScale = src.transform.m_LocalScale;
			foreach (Component c in src.m_Components)
			{
				if (c is Transform || c.m_Destroyed)
					continue;
				Component n;
				if (c.GetType().Assembly == typeof(World).Assembly)
					n = c.CloneEngineState();
				else
					n = (Component)Activator.CreateInstance(c.GetType(), true);
				n.m_Destroyed = false;
				n.m_DestroyQueued = false;
				n.m_InstanceID = Object.NextID();
				if (n is Behaviour)
					((Behaviour)n).m_Enabled = ((Behaviour)c).m_Enabled;
				if (n is MonoBehaviour)
				{
					((MonoBehaviour)n).m_Awoken = false;
					((MonoBehaviour)n).m_Started = false;
					s_Behaviours.Add((MonoBehaviour)n);
				}
				go.Attach(n);
				map[c] = n;
				pairs.Add(new KeyValuePair<Component, Component>(c, n));
			}
			foreach (Transform child in src.transform.m_Children)
			{
				if (child.m_Destroyed)
					continue;
				GameObject cc = CloneHierarchy(child.gameObject, map, pairs);
				cc.transform.SetParentRaw(go.transform);
			}
			return go;
		}

		static bool Serialized(FieldInfo f)
		{
			if (f.IsStatic || f.IsInitOnly || f.IsNotSerialized)
				return false;
			// Only public fields are copied, so private fields marked with SerializeField keep the
			// values the constructor gave them. Unity copies those fields too.
			return f.IsPublic;
		}

		static void CopyFields(Component src, Component dst, Dictionary<Object, Object> map)
		{
			bool engine = src.GetType().Assembly == typeof(World).Assembly;
			for (Type t = src.GetType(); t != null && t != typeof(MonoBehaviour) && t != typeof(Component); t = t.BaseType)
			{
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (engine)
					{
						// engine state was copied whole; only references into the copied hierarchy move
						if (typeof(Object).IsAssignableFrom(f.FieldType) && !f.IsInitOnly)
						{
							Object o = f.GetValue(dst) as Object;
							Object m;
							if ((object)o != null && map.TryGetValue(o, out m))
								f.SetValue(dst, m);
						}
						continue;
					}
					if (!Serialized(f))
						continue;
					object v;
					if (TryCopyValue(f.GetValue(src), f.FieldType, map, 0, out v))
						f.SetValue(dst, v);
				}
			}
		}

		static bool TryCopyValue(object value, Type type, Dictionary<Object, Object> map, int depth, out object result)
		{
			result = value;
			if (value == null)
				return typeof(Object).IsAssignableFrom(type) || type.IsArray || type == typeof(string);
			if (value is Object)
			{
				Object m;
				if (map.TryGetValue((Object)value, out m))
					result = m;
				return true;
			}
			Type vt = value.GetType();
			if (vt.IsPrimitive || vt.IsEnum || vt == typeof(string) || vt.IsValueType)
				return true;
			if (depth > 8)
				return false;
			if (vt.IsArray)
			{
				Array a = (Array)value;
				Array n = Array.CreateInstance(vt.GetElementType(), a.Length);
				for (int i = 0; i < a.Length; i++)
				{
					object e;
					if (TryCopyValue(a.GetValue(i), vt.GetElementType(), map, depth + 1, out e))
						n.SetValue(e, i);
				}
				result = n;
				return true;
			}
			if (vt.IsGenericType && vt.GetGenericTypeDefinition() == typeof(List<>))
			{
				IList a = (IList)value;
				IList n = (IList)Activator.CreateInstance(vt);
				Type et = vt.GetGenericArguments()[0];
				foreach (object item in a)
				{
					object e;
					TryCopyValue(item, et, map, depth + 1, out e);
					n.Add(e);
				}
				result = n;
				return true;
			}
			if (vt.IsSerializable && !typeof(Delegate).IsAssignableFrom(vt) && !(value is IDictionary))
			{
				object n = System.Runtime.CompilerServices.RuntimeHelpers.GetUninitializedObject(vt);
				for (Type t = vt; t != null && t != typeof(object); t = t.BaseType)
					foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					{
						object e;
						if (!f.IsStatic && TryCopyValue(f.GetValue(value), f.FieldType, map, depth + 1, out e))
							f.SetValue(n, e);
					}
				result = n;
				return true;
			}
			return false;
		}

		// ---------------------------------------------------------------- destroy

		internal static void QueueDestroy(Object obj, float delay)
		{
			if ((object)obj == null || obj.m_Destroyed || obj.m_DestroyQueued)
				return;
			if (delay <= 0)
				obj.m_DestroyQueued = true;
			s_Destroy.Add(new KeyValuePair<Object, float>(obj, delay > 0 ? Time.time + delay : float.MinValue));
		}

		internal static void DestroyNow(Object obj)
		{
			if ((object)obj == null || obj.m_Destroyed)
				return;
			GameObject go = obj as GameObject;
			if (go != null)
			{
				List<Component> list = new List<Component>();
				CollectComponents(go, list, false);
				// Only OnDestroy is sent. Unity first sends OnDisable to each enabled behaviour on
				// an active object, then OnDestroy.
				foreach (Component c in list)
					if (c is MonoBehaviour && ((MonoBehaviour)c).m_Awoken && !c.m_Destroyed)
						Message(c, "OnDestroy", null, false);
				go.transform.SetParentRaw(null);
				MarkDestroyed(go);
				return;
			}
			Component comp = obj as Component;
			if (comp != null && !(comp is Transform))
			{
				// A destroyed component gets no OnDisable first here either, unlike in Unity.
				if (comp is MonoBehaviour && ((MonoBehaviour)comp).m_Awoken)
					Message(comp, "OnDestroy", null, false);
				comp.m_Destroyed = true;
				comp.m_GameObject.m_Components.Remove(comp);
				return;
			}
			obj.m_Destroyed = true;
		}

		static void MarkDestroyed(GameObject go)
		{
			go.m_Destroyed = true;
			foreach (Component c in go.m_Components)
			{
				c.m_Destroyed = true;
				if (c is MonoBehaviour)
					StopCoroutines((MonoBehaviour)c, null);
			}
			foreach (Transform child in go.m_Transform.m_Children)
				MarkDestroyed(child.gameObject);
		}

		// ---------------------------------------------------------------- find

		internal static Object[] FindObjectsOfType(Type type)
		{
			List<Object> list = new List<Object>();
			foreach (GameObject go in s_Objects)
			{
				if (go.m_Destroyed || !go.activeInHierarchy)
					continue;
				if (type.IsInstanceOfType(go))
					list.Add(go);
				foreach (Component c in go.m_Components)
					if (!c.m_Destroyed && type.IsInstanceOfType(c))
						list.Add(c);
			}
			Array result = Array.CreateInstance(type, list.Count);
			for (int i = 0; i < list.Count; i++)
				result.SetValue(list[i], i);
			return (Object[])result;
		}

		// ---------------------------------------------------------------- levels

		internal static void LoadLevel(object level)
		{
			if (s_InFrame)
				s_PendingLevel = level;
			else
				LoadLevelNow(level);
		}

		static void LoadLevelNow(object level)
		{
			int index = level is int ? (int)level : EngineHost.s_SceneNames.IndexOf((string)level);
			if (index < 0 || index >= EngineHost.s_SceneNames.Count)
			{
				Debug.Log("Level '" + level + "' (-1) couldn't be loaded because it has not been added to the build settings.");
				return;
			}
			// every OnDestroy of the old scene runs while its objects still exist, then they all go
			List<GameObject> roots = s_Objects.FindAll(go => !go.m_Destroyed && go.transform.m_Parent == null && !go.m_DontDestroy);
			List<Component> leaving = new List<Component>();
			foreach (GameObject go in roots)
				CollectComponents(go, leaving, false);
			foreach (Component c in leaving)
				if (c is MonoBehaviour && ((MonoBehaviour)c).m_Awoken && !c.m_Destroyed)
					Message(c, "OnDestroy", null, false);
			foreach (GameObject go in roots)
				MarkDestroyed(go);
			s_Destroy.RemoveAll(d => d.Key.m_Destroyed);
			s_Behaviours.RemoveAll(b => b.m_Destroyed);
			s_Objects.RemoveAll(o => o.m_Destroyed);
			s_Coroutines.RemoveAll(c => c.m_Done);
			Physics.ClearContacts();
			Application.s_LoadedLevel = index;
			Application.s_LoadedLevelName = EngineHost.s_SceneNames[index];
			Time.LevelLoaded();
			BeginLoading();
			try
			{
				EngineHost.s_SceneBuilders[index]();
			}
			finally
			{
				EndLoading();
			}
		}
	}
}
