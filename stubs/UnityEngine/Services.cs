// Stand-in engine: time, scenes, input, screen, saved preferences, log, physics queries and the
// device's Java bridge. The host sets what a device would (input, screen, platform).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine {
	/// <summary>
	/// Host-driven imitations of Unity's static services; device actions such as opening links,
	/// vibrating and Java calls are only printed through Engine.Print.
	/// </summary>
	public static class Time {
		internal static double now;
		public static float time { get { return (float)now; } }
		public static float deltaTime { get; internal set; }
		public static float unscaledTime { get; internal set; }
		public static int frameCount { get; internal set; }
		public static float timeScale = 1;
	}

	public enum RuntimePlatform { LinuxPlayer, Android, IPhonePlayer }

	public static class Application {
		public static string loadedLevelName { get; internal set; }
		public static RuntimePlatform platform = RuntimePlatform.LinuxPlayer;
		// Takes effect at the end of the frame.
		public static void LoadLevel (string name) { Engine.RequestLevel(name); }
		/// <summary>
		/// Only prints the address, whereas Unity opens it in the system browser.
		/// </summary>
		public static void OpenURL (string url) { Engine.Print("Open URL " + url); }
	}

	public static class Handheld {
		/// <summary>
		/// Only prints, whereas Unity vibrates the device.
		/// </summary>
		public static void Vibrate () { Engine.Print("Vibrate"); }
	}

	public static class Screen {
		public static int width = 1024;
		public static int height = 768;
	}

	public enum KeyCode { None, Space, Escape, D }
	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch {
		public Vector2 position;
		public Vector2 deltaPosition;
		public TouchPhase phase;
		public int fingerId;
	}

	// Set by the host: keys pressed this frame stay down for one frame, held keys until released.
	public static class Input {
		public static readonly HashSet<KeyCode> pressed = new HashSet<KeyCode>();
		public static readonly HashSet<KeyCode> held = new HashSet<KeyCode>();
		public static readonly List<Touch> touches = new List<Touch>();
		public static Vector3 mousePosition;
		public static Vector3 acceleration;
		public static bool mouseDown, mouseUp;

		public static bool GetKeyDown (KeyCode key) { return pressed.Contains(key); }
		public static bool GetKey (KeyCode key) { return held.Contains(key) || pressed.Contains(key); }
		/// <summary>
		/// Only button 0 is ever reported here, whereas Unity also reports buttons 1 and 2.
		/// </summary>
		public static bool GetMouseButtonDown (int button) { return button == 0 && mouseDown; }
		public static bool GetMouseButtonUp (int button) { return button == 0 && mouseUp; }
		public static int touchCount { get { return touches.Count; } }
		public static Touch GetTouch (int index) { return touches[index]; }

		internal static void EndFrame () { pressed.Clear(); mouseDown = mouseUp = false; }
		internal static void Clear () { EndFrame(); held.Clear(); touches.Clear(); mousePosition = acceleration = Vector3.zero; }
	}

	// Kept in a file, so that they last from one start to the next.
	public static class PlayerPrefs {
		static readonly Dictionary<string, string> values = new Dictionary<string, string>();
		static string file;

		public static void Open (string path) {
			file = path;
			values.Clear();
			if (File.Exists(path))
				foreach (string line in File.ReadAllLines(path)) {
					int tab = line.IndexOf('\t');
					if (tab > 0) values[line.Substring(0, tab)] = line.Substring(tab + 1);
				}
		}
		static void Save () {
			if (file != null) File.WriteAllLines(file, values.Select(p => p.Key + "\t" + p.Value));
		}
		/// <summary>
		/// Every change rewrites the whole file at once, whereas Unity writes preferences to disk
		/// only on PlayerPrefs.Save or at quit.
		/// </summary>
		static void Set (string key, string value) { values[key] = value; Save(); }
		static string Get (string key) { string v; return values.TryGetValue(key, out v) ? v : null; }

		public static void SetInt (string key, int value) { Set(key, value.ToString()); }
		public static void SetFloat (string key, float value) { Set(key, value.ToString(System.Globalization.CultureInfo.InvariantCulture)); }
		public static void SetString (string key, string value) { Set(key, value); }
		public static int GetInt (string key, int defaultValue = 0) { int v; return int.TryParse(Get(key), out v) ? v : defaultValue; }
		public static float GetFloat (string key, float defaultValue = 0) {
			float v;
			return float.TryParse(Get(key), System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out v) ? v : defaultValue;
		}
		public static string GetString (string key, string defaultValue = "") { return Get(key) ?? defaultValue; }
		public static bool HasKey (string key) { return values.ContainsKey(key); }
		public static void DeleteKey (string key) { if (values.Remove(key)) Save(); }
	}

	public static class Debug {
		public static void Log (object message) { Engine.Print(Convert.ToString(message)); }
		public static void LogError (object message) { Engine.Print("Error: " + message); }
		/// <summary>
		/// Draws nothing, unlike Unity, which draws the ray in the Scene view.
		/// </summary>
		public static void DrawRay (Vector3 start, Vector3 dir, Color color) { }
	}

	public struct RaycastHit {
		public Collider collider;
		public float distance;
		public Transform transform { get { return collider == null ? null : collider.transform; } }
	}

	public static class Physics {
		// The nearest enabled collider box on an active object that the ray enters within the distance.
		public static bool Raycast (Vector3 origin, Vector3 direction, out RaycastHit hit, float maxDistance) {
			hit = new RaycastHit { distance = float.MaxValue };
			Vector3 dir = direction.normalized;
			foreach (BoxCollider box in Object.FindObjectsOfType(typeof(BoxCollider))) {
				if (!box.enabled) continue;
				Quaternion inv = Quaternion.Inverse(box.transform.rotation);
				Vector3 o = inv * (origin - box.transform.position) - box.center, d = inv * dir;
				float near = float.MinValue, far = maxDistance;
				float[] os = { o.x, o.y, o.z }, ds = { d.x, d.y, d.z }, hs = { box.size.x / 2, box.size.y / 2, box.size.z / 2 };
				for (int i = 0; i < 3 && near <= far; i++) {
					if (Math.Abs(ds[i]) < 1e-8f) {
						if (Math.Abs(os[i]) > hs[i]) near = far + 1;
						continue;
					}
					float t1 = (-hs[i] - os[i]) / ds[i], t2 = (hs[i] - os[i]) / ds[i];
					near = Math.Max(near, Math.Min(t1, t2));
					far = Math.Min(far, Math.Max(t1, t2));
				}
				if (near <= far && near >= 0 && near < hit.distance) hit = new RaycastHit { collider = box, distance = near };
			}
			return hit.collider != null;
		}
	}

	// The device's Java bridge: prints the call it gets, class, method and arguments.
	public class AndroidJavaObject {
		protected readonly string className;
		public AndroidJavaObject (string className) { this.className = className; }
		/// <summary>
		/// Prints the call instead of invoking Java as Unity does.
		/// </summary>
		public void Call (string methodName, params object[] args) {
			Engine.Print("Java " + className + "." + methodName + "(" + string.Join(", ", args) + ")");
		}
	}
	public class AndroidJavaClass : AndroidJavaObject {
		public AndroidJavaClass (string className) : base(className) { }
		public T CallStatic<T> (string methodName, params object[] args) {
			Call(methodName, args);
			return typeof(T) == typeof(AndroidJavaObject) ? (T)(object)new AndroidJavaObject(className) : default(T);
		}
	}

	[AttributeUsage(AttributeTargets.Class)]
	public class AddComponentMenu : Attribute { public AddComponentMenu (string menuName) { } }
	[AttributeUsage(AttributeTargets.All)]
	public class HideInInspector : Attribute { }
}
