// Stands in for the Unity engine's audio and legacy Animation: clips are plain text, one key a line,
// "<time> <field> <value>" (a public float of the object's components, linear between keys) or
// "<time> event <Method> [int]" (sent with SendMessage when passed). Nothing is heard.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;

namespace UnityEngine
{
	public class AudioClip : Object {}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;

		public bool isPlaying { get; private set; }

		public void Play()
		{
			isPlaying = true;
			Console.WriteLine("sound " + (clip ? clip.name : "(none)"));
		}

		public void Stop() { isPlaying = false; }
	}

	public class AnimationClip : Object
	{
		internal readonly Dictionary<string, List<Vector2>> curves = new Dictionary<string, List<Vector2>>();
		internal readonly List<KeyValuePair<float, string[]>> events = new List<KeyValuePair<float, string[]>>();
		internal float length;

		internal AnimationClip(string name, string text)
		{
			this.name = name;
			foreach (string line in text.Split('\n')) {
				string[] parts = line.Trim().Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
				if (parts.Length < 3 || parts[0].StartsWith("#")) continue;
				float time = float.Parse(parts[0], CultureInfo.InvariantCulture);
				length = Math.Max(length, time);
				if (parts[1] == "event") {
					events.Add(new KeyValuePair<float, string[]>(time, parts));
				} else {
					if (!curves.ContainsKey(parts[1])) curves[parts[1]] = new List<Vector2>();
					curves[parts[1]].Add(new Vector2(time, float.Parse(parts[2], CultureInfo.InvariantCulture)));
				}
			}
		}

		internal static float Evaluate(List<Vector2> keys, float time)
		{
			if (time <= keys[0].x) return keys[0].y;
			for (int i = 1; i < keys.Count; i++) {
				if (time <= keys[i].x) {
					return keys[i - 1].y + (keys[i].y - keys[i - 1].y) * (time - keys[i - 1].x) / (keys[i].x - keys[i - 1].x);
				}
			}
			return keys[keys.Count - 1].y;
		}
	}

	public class AnimationState
	{
		internal AnimationClip clip;
		internal float time;
		internal bool playing;

		public float speed = 1f;
	}

	public class Animation : Behaviour
	{
		readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();

		/// <summary>
		/// A name never added throws KeyNotFoundException here, where Unity's indexer gives null.
		/// </summary>
		public AnimationState this[string name] { get { return states[name]; } }

		public bool isPlaying {
			get {
				foreach (AnimationState s in states.Values) if (s.playing) return true;
				return false;
			}
		}

		public bool IsPlaying(string name) { return states[name].playing; }

		public void AddClip(AnimationClip clip, string newName) { states[newName] = new AnimationState { clip = clip }; }

		/// <summary>Plays the clip from its start, stopping any other.</summary>
		public void Play(string name)
		{
			// An unknown name throws KeyNotFoundException here. Unity's Play logs an error and
			// returns false, and it returns a bool where this one is void.
			Stop();
			states[name].playing = true;
			states[name].time = -1f;
		}

		public void Stop()
		{
			foreach (AnimationState s in states.Values) s.playing = false;
		}

		internal void Sample(float deltaTime)
		{
			foreach (AnimationState s in states.Values) {
				if (!s.playing) continue;
				float from = s.time;
				s.time = from < 0 ? 0 : from + deltaTime * s.speed;
				foreach (KeyValuePair<string, List<Vector2>> curve in s.clip.curves) {
					Set(curve.Key, AnimationClip.Evaluate(curve.Value, s.time));
				}
				if (s.time >= s.clip.length) s.playing = false;
				foreach (KeyValuePair<float, string[]> e in s.clip.events) {
					if (e.Key > from && (e.Key <= s.time || !s.playing)) {
						SendMessage(e.Value[2], e.Value.Length > 3 ? (object)int.Parse(e.Value[3]) : null);
					}
				}
			}
		}

		void Set(string field, float value)
		{
			foreach (Component c in gameObject.components) {
				FieldInfo f = c.GetType().GetField(field, BindingFlags.Instance | BindingFlags.Public);
				if (f != null && f.FieldType == typeof(float)) {
					f.SetValue(c, value);
					return;
				}
			}
		}
	}
}

namespace UnityEngine.SocialPlatforms
{
	public enum UserScope { Global, FriendsOnly }

	public enum TimeScope { AllTime }
}
