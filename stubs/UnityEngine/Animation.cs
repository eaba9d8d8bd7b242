// Stand-in for the Unity engine: legacy animation and audio. Clips are blank placeholders with a name and
// a length; states advance by scaled time and send their events; no sound is made.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum WrapMode { Default = 0, Once = 1, Clamp = 1, Loop = 2, PingPong = 4, ClampForever = 8 }

	public sealed class AnimationEvent
	{
		public float time;
		public string functionName;
	}

	public class AnimationClip : Object
	{
		public float length = 1f;
		public WrapMode wrapMode;
		internal List<AnimationEvent> m_Events = new List<AnimationEvent>();

		public AnimationClip() { }

		public void AddEvent(AnimationEvent evt) { m_Events.Add(evt); }
	}

	public class AnimationState
	{
		internal Animation m_Owner;
		internal bool m_Playing;
		// Seconds left while the state fades out after a CrossFade to another; it plays on until then.
		internal float m_FadeOut;
		public string name;
		public AnimationClip clip;
		public float time;
		public float speed = 1f;
		public WrapMode wrapMode;

		public float length { get { return clip.length; } }

		internal WrapMode Effective
		{
			get
			{
				if (wrapMode != WrapMode.Default)
					return wrapMode;
				if (clip.wrapMode != WrapMode.Default)
					return clip.wrapMode;
				return m_Owner.wrapMode;
			}
		}
	}

	public class Animation : Behaviour
	{
		public WrapMode wrapMode;
		internal List<AnimationState> m_States = new List<AnimationState>();

		public void AddClip(AnimationClip clip, string newName)
		{
			AnimationState s = Find(newName);
			if (s == null)
			{
				s = new AnimationState();
				s.m_Owner = this;
				s.name = newName;
				m_States.Add(s);
			}
			s.clip = clip;
		}

		AnimationState Find(string name)
		{
			foreach (AnimationState s in m_States)
				if (s.name == name)
					return s;
			return null;
		}

		public AnimationState this[string name] { get { return Find(name); } }

		public AnimationClip GetClip(string name)
		{
			AnimationState s = Find(name);
			return s != null ? s.clip : null;
		}

		public bool IsPlaying(string name)
		{
			AnimationState s = Find(name);
			return s != null && s.m_Playing;
		}

		public bool Play(string animation)
		{
			AnimationState s = Find(animation);
			if (s == null)
				return false;
			foreach (AnimationState o in m_States)
				if (o != s)
					o.m_Playing = false;
			if (!s.m_Playing)
				s.time = 0f;
			s.m_Playing = true;
			s.m_FadeOut = 0f;
			return true;
		}

		public void CrossFade(string animation) { CrossFade(animation, 0.3f); }

		/// The others fade out over fadeLength, playing on meanwhile; a state still playing (or
		/// fading out) goes on from its time instead of starting over.
		public void CrossFade(string animation, float fadeLength)
		{
			AnimationState s = Find(animation);
			if (s == null)
				return;
			foreach (AnimationState o in m_States)
			{
				if (o == s || !o.m_Playing)
					continue;
				if (fadeLength <= 0f)
					o.m_Playing = false;
				else if (o.m_FadeOut <= 0f)
					o.m_FadeOut = fadeLength;
			}
			if (!s.m_Playing)
				s.time = 0f;
			s.m_Playing = true;
			s.m_FadeOut = 0f;
		}

		public void Stop()
		{
			foreach (AnimationState s in m_States)
			{
				s.m_Playing = false;
				s.time = 0f;
			}
		}

		/// Advances the playing states of every active animation; events passed on the way are sent.
		internal static void AdvanceAll(float dt)
		{
			foreach (GameObject go in World.s_Objects.ToArray())
			{
				if (go.m_Destroyed || !go.activeInHierarchy)
					continue;
				Animation a = go.GetComponent<Animation>();
				if (a != null && a.enabled)
					a.Advance(dt);
			}
		}

		void Advance(float dt)
		{
			foreach (AnimationState s in m_States.ToArray())
			{
				if (!s.m_Playing || s.clip == null)
					continue;
				float from = s.time;
				float to = from + dt * s.speed;
				float len = s.clip.length;
				WrapMode mode = s.Effective;
				bool loops = mode == WrapMode.Loop || mode == WrapMode.PingPong;
				foreach (AnimationEvent e in s.clip.m_Events.ToArray())
				{
					float at = e.time;
					bool passed = from <= at && at < to;
					if (loops && len > 0)
						passed = Crosses(from, to, at, len);
					if (passed && !m_Destroyed && gameObject.activeInHierarchy)
						World.MessageObject(gameObject, e.functionName, e);
				}
				if (!loops && to >= len)
				{
					s.time = len;
					if (mode != WrapMode.ClampForever)
						s.m_Playing = false;
				}
				else
					s.time = to;
				if (s.m_FadeOut > 0f && (s.m_FadeOut -= dt) <= 0f)
				{
					s.m_FadeOut = 0f;
					s.m_Playing = false;
				}
			}
		}

		static bool Crosses(float from, float to, float at, float len)
		{
			for (float baseT = (float)Math.Floor(from / len) * len; baseT <= to; baseT += len)
			{
				float t = baseT + at;
				if (from <= t && t < to)
					return true;
			}
			return false;
		}

		internal override Component CloneEngineState()
		{
			Animation a = (Animation)MemberwiseClone();
			a.m_States = new List<AnimationState>();
			foreach (AnimationState s in m_States)
			{
				AnimationState n = new AnimationState();
				n.m_Owner = a;
				n.name = s.name;
				n.clip = s.clip;
				n.speed = s.speed;
				n.wrapMode = s.wrapMode;
				a.m_States.Add(n);
			}
			return a;
		}
	}

	public class AudioClip : Object
	{
		public float length = 1f;
	}

	/// Plays for the clip's length (in unscaled time) from Play; nothing is heard.
	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool loop;
		public float pitch = 1f;
		public float volume = 1f;
		public int priority = 128;
		public bool mute;
		internal bool m_Playing;
		internal float m_StartedAt;
		internal float m_PausedAt = -1f;
		internal static List<string> s_Played = new List<string>();

		public bool isPlaying
		{
			get
			{
				if (!m_Playing || m_PausedAt >= 0f || clip == null)
					return false;
				if (loop)
					return true;
				return Time.realtimeSinceStartup - m_StartedAt < clip.length / Math.Max(0.01f, Math.Abs(pitch));
			}
		}

		public void Play()
		{
			if (m_PausedAt >= 0f && m_Playing)
				m_StartedAt += Time.realtimeSinceStartup - m_PausedAt;
			else
				m_StartedAt = Time.realtimeSinceStartup;
			m_PausedAt = -1f;
			m_Playing = true;
			Heard(clip);
		}

		public void Stop()
		{
			m_Playing = false;
			m_PausedAt = -1f;
		}

		public void Pause()
		{
			if (isPlaying)
				m_PausedAt = Time.realtimeSinceStartup;
		}

		public void PlayOneShot(AudioClip clip) { Heard(clip); }

		void Heard(AudioClip c)
		{
			if (c != null && !mute && volume > 0f && AudioListener.volume > 0f && !AudioListener.pause)
				s_Played.Add(c.name);
		}
	}

	public class AudioListener : Behaviour
	{
		public static float volume = 1f;
		public static bool pause;
	}
}
