using System;
using System.IO;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts a fresh engine with its own PlayerPrefs file and the example's scene builders.
public abstract class GameTest : IDisposable {
	readonly string prefs = Path.GetTempFileName();

	protected GameTest () {
		Engine.quiet = true;
		Engine.Reset(prefs);
		Scenes.Register();
		StaticVariables.soundsEnabled = true;
		Application.platform = RuntimePlatform.LinuxPlayer;
	}

	public void Dispose () { File.Delete(prefs); }

	protected static GameObject Find (string name) { return GameObject.Find(name); }
	// Active or not, as a scene's reference to it would be.
	protected static GameObject Any (string name) {
		foreach (GameObject root in Engine.Roots) {
			GameObject found = Any(root.transform, name);
			if (found != null) return found;
		}
		return null;
	}
	static GameObject Any (Transform t, string name) {
		if (t.name == name) return t.gameObject;
		foreach (Transform child in t) {
			GameObject found = Any(child, name);
			if (found != null) return found;
		}
		return null;
	}
	protected static GamePlay_Script Gameplay { get { return Find("Gameplay Script").GetComponent<GamePlay_Script>(); } }
	protected static bool Logged (string line) { return Engine.log.Contains(line); }

	// What a UI button does: the method on the named object, within a frame.
	protected static void Click (string name, string method) {
		Find(name).SendMessage(method);
		Engine.Frame(0.02f);
	}

	// A level loaded, its loading screen over and its objective dialog answered.
	protected static GamePlay_Script Play (string level) {
		Engine.LoadLevel(level);
		Engine.Run(1.2f);
		Click("Gameplay Script", "Ok_dailoug_pressed");
		return Gameplay;
	}

	// What physics delivers: a message with a collider of the other object.
	protected static void Touch (Component receiver, string message, GameObject other) {
		Collider collider = other.GetComponent<Collider>() ?? other.AddComponent<BoxCollider>();
		object arg = message.StartsWith("OnCollision") ? (object)new Collision(collider) : collider;
		receiver.gameObject.SendMessage(message, arg, SendMessageOptions.DontRequireReceiver);
	}

	// Enter, then a stay each physics step for that long.
	protected static void Stay (Component receiver, GameObject other, float seconds) {
		Touch(receiver, "OnTriggerEnter", other);
		Engine.Run(seconds, () => Touch(receiver, "OnTriggerStay", other));
	}

	// The script on a new object with a box collider; its unset GameObject fields are handed new
	// inactive objects named after them (two for an array), the parking ring an empty Image.
	protected static T Rig<T> (string name = null, GameObject parent = null) where T : MonoBehaviour, new() {
		T script = Scenes.Make<T>(name ?? typeof(T).Name, parent);
		script.gameObject.AddComponent<BoxCollider>();
		foreach (FieldInfo f in typeof(T).GetFields()) {
			if (f.FieldType == typeof(GameObject) && f.GetValue(script) == null)
				f.SetValue(script, Scenes.Make(f.Name, null, false));
			if (f.FieldType == typeof(GameObject[]))
				f.SetValue(script, new[] { Scenes.Make(f.Name + "_0", null, false), Scenes.Make(f.Name + "_1", null, false) });
		}
		if (Ring(script) != null) Ring(script).fillAmount = 0;
		return script;
	}
	protected static Image Ring (MonoBehaviour zone) {
		FieldInfo f = zone.GetType().GetField("bus_parking_radial_image");
		if (f == null) return null;
		GameObject ring = (GameObject)f.GetValue(zone);
		return ring.GetComponent<Image>() ?? ring.AddComponent<Image>();
	}

	// The object is off until that much more game time has passed, then on.
	protected static void AppearsAfter (float seconds, string name) {
		Engine.Run(seconds - 0.1f);
		Assert.Null(Find(name));
		Engine.Run(0.2f);
		Assert.NotNull(Find(name));
	}

	protected static GameObject Tagged (string tag, string name = "Vehicle") {
		GameObject g = Scenes.Make(name);
		g.tag = tag;
		return g;
	}
}
