// Stands in for the Unity engine's player loop: the small driver a host calls to register scenes, set the
// screen, platform and touches, and run frames (Start, Update, coroutines, invokes, animations, then Time).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		internal class Routine
		{
			public MonoBehaviour owner;
			public Stack<IEnumerator> stack = new Stack<IEnumerator>();
			public float wakeTime;
			public int wakeFrame;
		}

		internal class Invocation
		{
			public MonoBehaviour owner;
			public string method;
			public float due;
		}

		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Object> pendingDestroy = new List<Object>();
		internal static readonly List<Routine> routines = new List<Routine>();
		internal static readonly List<Invocation> invokes = new List<Invocation>();
		static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		static readonly Dictionary<KeyValuePair<Type, string>, MethodInfo> methods = new Dictionary<KeyValuePair<Type, string>, MethodInfo>();
		internal static string pendingLevel;
		static int frameCount;
		static Touch? touch;
		static KeyCode? keyUp;

		/// <summary>The live game objects, in creation order.</summary>
		public static GameObject[] Objects { get { return objects.ToArray(); } }

		public static void RegisterScene(string name, Action build) { scenes[name] = build; }

		public static void SetScreen(int width, int height, float dpi)
		{
			Screen.width = width;
			Screen.height = height;
			Screen.dpi = dpi;
		}

		public static void SetPlatform(RuntimePlatform platform) { Application.platform = platform; }

		public static void Seed(int seed) { Random.generator = new System.Random(seed); }

		/// <summary>A finger goes down (or moves) at a screen pixel, y up from the bottom.</summary>
		public static void TouchDown(Vector2 position)
		{
			TouchPhase phase = touch.HasValue && touch.Value.phase != TouchPhase.Ended ? TouchPhase.Moved : TouchPhase.Began;
			touch = new Touch { phase = phase, position = position };
		}

		public static void TouchUp()
		{
			if (touch.HasValue) touch = new Touch { phase = TouchPhase.Ended, position = touch.Value.position };
		}

		/// <summary>The key is reported released during the next frame.</summary>
		public static void KeyUp(KeyCode key) { keyUp = key; }

		/// <summary>Destroys every object and forgets all state, as a fresh start of the player.</summary>
		public static void Reset()
		{
			foreach (GameObject o in Objects) o.DestroyNow();
			pendingDestroy.Clear();
			routines.Clear();
			invokes.Clear();
			scenes.Clear();
			pendingLevel = null;
			touch = null;
			keyUp = null;
			frameCount = 0;
			Time.time = 0;
			Time.deltaTime = 0;
			PlayerPrefs.values.Clear();
			Input.mousePosition = new Vector3();
			Seed(0);
		}

		/// <summary>Runs one frame that lasts deltaTime seconds.</summary>
		public static void Step(float deltaTime)
		{
			Time.deltaTime = deltaTime;
			Input.touches = touch.HasValue ? new Touch[] { touch.Value } : new Touch[0];
			if (touch.HasValue) Input.mousePosition = touch.Value.position;
			Input.keyUp = keyUp;

			List<MonoBehaviour> live = LiveBehaviours();
			foreach (MonoBehaviour b in live) {
				if (!b.started && Runs(b)) {
					b.started = true;
					Send(b, "Start", null);
				}
			}
			// Only Start and Update are sent. Unity also calls FixedUpdate and LateUpdate each
			// frame, and these never run here.
			foreach (MonoBehaviour b in live) {
				if (b.started && Runs(b)) Send(b, "Update", null);
			}
			foreach (Routine r in routines.ToArray()) {
				if (routines.Contains(r) && r.wakeFrame <= frameCount && r.wakeTime <= Time.time) {
					// A routine whose behaviour is disabled, or whose object is inactive, waits
					// here and resumes later. In Unity, disabling the behaviour does not pause its
					// coroutines, and deactivating the object stops them for good.
					if (Runs(r.owner)) Advance(r);
					else if (r.owner.destroyed) routines.Remove(r);
				}
			}
			foreach (Invocation i in invokes.ToArray()) {
				if (i.due <= Time.time && invokes.Remove(i) && Runs(i.owner)) Send(i.owner, i.method, null);
			}
			foreach (GameObject o in Objects) {
				Animation animation = o.activeInHierarchy ? o.GetComponent<Animation>() : null;
				if (animation && animation.enabled) animation.Sample(deltaTime);
			}

			foreach (Object o in pendingDestroy.ToArray()) Object.DestroyImmediate(o);
			pendingDestroy.Clear();
			if (pendingLevel != null) {
				string level = pendingLevel;
				pendingLevel = null;
				foreach (GameObject o in Objects) o.DestroyNow();
				routines.Clear();
				invokes.Clear();
				// A scene name that was never registered throws KeyNotFoundException here, where
				// Unity logs an error for a scene it cannot load.
				scenes[level]();
			}
			if (touch.HasValue) {
				if (touch.Value.phase == TouchPhase.Ended) touch = null;
				else touch = new Touch { phase = TouchPhase.Stationary, position = touch.Value.position };
			}
			keyUp = null;
			Time.time += deltaTime;
			frameCount++;
		}

		static List<MonoBehaviour> LiveBehaviours()
		{
			List<MonoBehaviour> list = new List<MonoBehaviour>();
			foreach (GameObject o in objects) {
				foreach (Component c in o.components) {
					if (c is MonoBehaviour) list.Add((MonoBehaviour)c);
				}
			}
			return list;
		}

		static bool Runs(MonoBehaviour b)
		{
			return !b.destroyed && b.enabled && b.awoken && b.gameObject.activeInHierarchy;
		}

		internal static void Awake(Component c)
		{
			c.awoken = true;
			Send(c, "Awake", null);
		}

		internal static void SendOnDisable(Component c)
		{
			if (!(c is Behaviour) || ((Behaviour)c).enabled) Send(c, "OnDisable", null);
		}

		/// <summary>Calls a message by name, found on the most derived type first, private or public.</summary>
		internal static object Send(Component c, string name, object value)
		{
			MethodInfo method = Find(c.GetType(), name);
			if (method == null) return null;
			// An exception from a message leaves Step with its original stack trace and ends the
			// frame. Unity logs the exception and goes on with the frame.
			try {
				return method.Invoke(c, method.GetParameters().Length == 0 ? null : new object[] { value });
			} catch (TargetInvocationException e) {
				System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw();
				throw;
			}
		}

		static MethodInfo Find(Type type, string name)
		{
			KeyValuePair<Type, string> key = new KeyValuePair<Type, string>(type, name);
			MethodInfo method;
			if (!methods.TryGetValue(key, out method)) {
				for (Type t = type; t != null && method == null; t = t.BaseType) {
					foreach (MethodInfo m in t.GetMethods(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)) {
						if (m.Name == name && m.GetParameters().Length <= 1) {
							method = m;
							break;
						}
					}
				}
				methods[key] = method;
			}
			return method;
		}

		internal static void StartCoroutine(MonoBehaviour owner, IEnumerator routine)
		{
			Routine r = new Routine { owner = owner };
			r.stack.Push(routine);
			routines.Add(r);
			Advance(r);
		}

		/// <summary>Runs a coroutine to its next yield: null waits a frame, WaitForSeconds waits its time, an
		/// IEnumerator runs nested until it ends.</summary>
		static void Advance(Routine r)
		{
			while (r.stack.Count > 0) {
				IEnumerator top = r.stack.Peek();
				if (!top.MoveNext()) {
					r.stack.Pop();
					continue;
				}
				if (top.Current is IEnumerator) {
					r.stack.Push((IEnumerator)top.Current);
					continue;
				}
				WaitForSeconds wait = top.Current as WaitForSeconds;
				r.wakeTime = wait != null ? Time.time + wait.seconds : 0;
				r.wakeFrame = frameCount + 1;
				return;
			}
			routines.Remove(r);
		}
	}

	public sealed class WaitForSeconds
	{
		internal readonly float seconds;

		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}
}
