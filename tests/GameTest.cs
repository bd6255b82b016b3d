using System;
using System.IO;
using UnityEngine;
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

	protected static GameObject Tagged (string tag, string name = "Vehicle") {
		GameObject g = Scenes.Make(name);
		g.tag = tag;
		return g;
	}
}
