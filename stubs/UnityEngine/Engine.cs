// Stand-in for the game engine that loads the scripts: the frame loop, the object lifecycle
// (Awake, Start, Update), coroutines on game time and scene loads. Engine is the host's side of
// it: it registers the scene builders, presses keys and runs the clock.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		public const float Frame = 1f / 64;
		public static Dictionary<string, Action> Scenes = new Dictionary<string, Action>();
		internal const BindingFlags Any = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance;
		internal static double now;
		static long frames;
		internal static string pending;
		internal static HashSet<string> down = new HashSet<string>();
		static List<Routine> routines = new List<Routine>();

		class Routine {
			public MonoBehaviour owner;
			public IEnumerator it;
			public double at;
			public long frame;
		}

		/// <summary>A key (KeyCode name) or button down for the next frame.</summary>
		public static void Press(string name) {
			down.Add(name);
		}

		public static void Reset() {
			Load(null);
			PlayerPrefs.DeleteAll();
			now = 0;
			Time.timeScale = 1;
			Application.quitting = false;
		}

		/// <summary>Clears the live objects and runs the builder registered for the scene.</summary>
		public static void Load(string scene) {
			foreach (var g in GameObject.all.ToList())
				Object.Destroy(g);
			routines.Clear();
			pending = null;
			if (scene == null)
				return;
			Application.loadedLevelName = scene;
			Debug.Log("Scene: " + scene);
			if (Scenes.TryGetValue(scene, out var build))
				build();
			else
				Debug.Log("No scene is registered as " + scene);
		}

		public static void Run(float seconds) {
			for (int i = (int)Math.Ceiling(seconds / Frame); i > 0 && !Application.quitting; i--)
				Tick();
		}

		static void Tick() {
			if (pending != null)
				Load(pending);
			frames++;
			now += Frame * Time.timeScale;
			foreach (var b in Behaviours())
				if (b && !b.awoken && b.gameObject.activeInHierarchy) {
					b.awoken = true;
					Invoke(b, "Awake");
				}
			foreach (var b in Behaviours())
				if (b && b.awoken && !b.started && b.enabled && b.gameObject.activeInHierarchy) {
					b.started = true;
					if (Invoke(b, "Start") is IEnumerator e)
						StartCoroutine(b, e);
				}
			foreach (var b in Behaviours())
				if (b && b.started && b.enabled && b.gameObject.activeInHierarchy)
					Invoke(b, "Update");
			foreach (var r in routines.ToList())
				if (!r.owner || !r.owner.gameObject.activeInHierarchy)
					routines.Remove(r);
				else if (frames > r.frame && now >= r.at && routines.Contains(r))
					Step(r);
			down.Clear();
		}

		static List<MonoBehaviour> Behaviours() {
			return GameObject.all.SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList();
		}

		internal static object Invoke(MonoBehaviour b, string method, params object[] args) {
			var m = b.GetType().GetMethod(method, Any);
			object result = null;
			if (m != null)
				Call(() => result = m.Invoke(b, m.GetParameters().Length == 0 ? null : args));
			return result;
		}

		/// <summary>An exception from a script is logged and the frame goes on.</summary>
		static void Call(Action action) {
			try {
				action();
			} catch (Exception e) {
				var error = e is TargetInvocationException t ? t.InnerException : e;
				Debug.Log(error.GetType().Name + ": " + error.Message);
			}
		}

		internal static void StartCoroutine(MonoBehaviour owner, IEnumerator it) {
			var r = new Routine { owner = owner, it = it };
			routines.Add(r);
			Step(r);
		}

		static void Step(Routine r) {
			bool more = false;
			Call(() => more = r.it.MoveNext());
			if (!more)
				routines.Remove(r);
			else {
				r.at = r.it.Current is WaitForSeconds w ? now + w.seconds : now;
				r.frame = frames;
			}
		}
	}
}
