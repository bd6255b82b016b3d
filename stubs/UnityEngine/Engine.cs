// Stand-in engine: the player's side that the host drives. It keeps the objects, runs the life
// cycle, coroutines and frames, loads scenes through the host's builders and prints the log.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public static class Engine {
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
		public static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		public static readonly List<string> log = new List<string>();
		public static bool quiet;
		static string pendingLevel;
		static int building;

		// Starts afresh: no objects, no scene, the given PlayerPrefs file.
		public static void Reset (string prefsFile) {
			foreach (GameObject g in objects.ToList()) Destroy(g);
			objects.Clear();
			coroutines.Clear();
			scenes.Clear();
			log.Clear();
			pendingLevel = null;
			Application.loadedLevelName = "";
			Time.timeScale = 1;
			Time.now = 0;
			Input.Clear();
			PlayerPrefs.Open(prefsFile);
		}

		public static void Print (string line) {
			log.Add(line);
			if (!quiet) Console.WriteLine(line);
		}

		// Objects made inside are awoken together at the end, once their fields are set, as a scene is.
		public static void Build (Action make) {
			building++;
			try { make(); }
			finally { building--; }
			foreach (GameObject g in objects.ToList()) Awaken(g);
		}

		public static void LoadLevel (string name) {
			foreach (GameObject g in objects.Where(o => o.transform.parent == null && !o.keptOnLoad).ToList()) Destroy(g);
			Application.loadedLevelName = name;
			Print("Loaded scene " + name);
			Action builder;
			if (scenes.TryGetValue(name, out builder)) Build(builder);
			else Debug.LogError("No scene " + name);
		}
		internal static void RequestLevel (string name) { pendingLevel = name; }

		internal static void Awaken (GameObject g) {
			if (building > 0 || !g.activeInHierarchy) return;
			foreach (Component c in g.components.ToList()) {
				MonoBehaviour b = c as MonoBehaviour;
				if (b == null || b.awoken) continue;
				b.awoken = true;
				Invoke(b, "Awake");
			}
			foreach (Transform child in g.transform) Awaken(child.gameObject);
		}

		internal static void Destroy (GameObject g) {
			foreach (Transform child in g.transform) Destroy(child.gameObject);
			g.transform.Detach();
			g.destroyed = true;
			foreach (Component c in g.components) c.destroyed = true;
			objects.Remove(g);
			StopInactiveCoroutines();
		}

		// Coroutines end when their object is deactivated or destroyed, not when the script is disabled.
		internal static void StopInactiveCoroutines () {
			foreach (Coroutine c in coroutines)
				if (c.owner.destroyed || !c.owner.gameObject.activeInHierarchy) c.done = true;
			coroutines.RemoveAll(c => c.done);
		}

		internal static void Step (Coroutine c) {
			bool more;
			try { more = c.routine.MoveNext(); }
			catch (Exception e) { Report(e); more = false; }
			if (c.done) return;
			if (!more) { c.done = true; coroutines.Remove(c); return; }
			WaitForSeconds wait = c.routine.Current as WaitForSeconds;
			c.resumeAt = wait == null ? Time.now : Time.now + wait.seconds;
			c.resumeFrame = Time.frameCount + 1;
		}

		internal static MethodInfo Method (Type type, string name) {
			for (; type != null && type != typeof(MonoBehaviour); type = type.BaseType) {
				MethodInfo m = type.GetMethod(name, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly);
				if (m != null) return m;
			}
			return null;
		}
		// A coroutine that the method returns is started.
		internal static void Call (MonoBehaviour target, MethodInfo m, object[] args) {
			object result;
			try { result = m.Invoke(target, args); }
			catch (TargetInvocationException e) { Report(e.InnerException); return; }
			if (result is IEnumerator) target.StartCoroutine((IEnumerator)result);
		}
		static void Invoke (MonoBehaviour b, string name) {
			MethodInfo m = Method(b.GetType(), name);
			if (m != null) Call(b, m, null);
		}
		// As the engine does, an exception in a script is logged and the frame goes on.
		static void Report (Exception e) { Debug.LogError(e.GetType().Name + ": " + e.Message + "\n" + e.StackTrace); }

		// One frame: Start where due, Update, then coroutines whose wait is over, then a pending scene load.
		public static void Frame (float dt) {
			Time.deltaTime = dt * Time.timeScale;
			Time.now += Time.deltaTime;
			Time.unscaledTime += dt;
			Time.frameCount++;
			List<MonoBehaviour> scripts = objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components).OfType<MonoBehaviour>().ToList();
			foreach (MonoBehaviour b in scripts)
				if (!b.started && b.isActiveAndEnabled && !b.destroyed) { b.started = true; Invoke(b, "Start"); }
			foreach (MonoBehaviour b in scripts)
				if (b.started && b.isActiveAndEnabled && !b.destroyed) Invoke(b, "Update");
			foreach (Coroutine c in coroutines.ToList())
				if (!c.done && Time.frameCount >= c.resumeFrame && Time.now >= c.resumeAt - 1e-6) Step(c);
			Input.EndFrame();
			if (pendingLevel != null) {
				string level = pendingLevel;
				pendingLevel = null;
				LoadLevel(level);
			}
		}

		// Frames of a fixed 1/50 s for that much game time.
		public static void Run (float seconds, Action eachFrame = null) {
			for (int i = (int)Math.Round(seconds * 50); i > 0; i--) {
				if (eachFrame != null) eachFrame();
				Frame(0.02f);
			}
		}

		public static IEnumerable<GameObject> Roots { get { return objects.Where(g => g.transform.parent == null).ToList(); } }
	}
}
