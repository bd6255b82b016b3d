// Stand-in engine: the built-in components with the members the scripts use. Nothing is rendered,
// simulated or heard; each keeps the state that the scripts set and read.
using System.Collections.Generic;

namespace UnityEngine {
	public class Camera : Behaviour {
		public float farClipPlane = 1000;
	}

	public class AudioListener : Behaviour { }

	public class AudioClip : Object {
		public readonly float length;
		public AudioClip (string name, float length) { this.name = name; this.length = length; }
	}

	// Playing from Play until Stop, or until its clip's length has passed unless it loops.
	public class AudioSource : Behaviour {
		public AudioClip clip;
		public bool loop;
		public bool playOnAwake = true;
		public float volume = 1;
		bool playing;
		float startedAt;

		public void Play () { playing = true; startedAt = Time.unscaledTime; }
		public void Stop () { playing = false; }
		public float time { get { return isPlaying ? Time.unscaledTime - startedAt : 0; } }
		public bool isPlaying { get { return playing && clip != null && (loop || Time.unscaledTime - startedAt < clip.length); } }
	}

	public class Rigidbody : Component {
		public bool isKinematic;
		public Vector3 velocity;
	}

	public class Collider : Behaviour { }

	public class BoxCollider : Collider {
		public Vector3 center;
		public Vector3 size = Vector3.one;
	}

	public class WheelCollider : Collider {
		public float rpm;
	}

	public class CharacterController : Collider {
		public void Move (Vector3 motion) { transform.position += motion; }
	}

	public class Collision {
		public readonly Collider collider;
		public Collision (Collider collider) { this.collider = collider; }
		public Transform transform { get { return collider.transform; } }
		public GameObject gameObject { get { return collider.gameObject; } }
	}

	public class Animator : Behaviour {
		readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();
		public void SetBool (string name, bool value) { bools[name] = value; }
		public bool GetBool (string name) { bool v; return bools.TryGetValue(name, out v) && v; }
	}

	public class AnimationState {
		public float length;
	}

	// Holds the clips the host gave it and the one last played.
	public class Animation : Behaviour {
		readonly Dictionary<string, AnimationState> clips = new Dictionary<string, AnimationState>();
		string current;
		public void AddClip (string name, float length) { clips[name] = new AnimationState { length = length }; }
		public AnimationState this[string name] { get { AnimationState s; return clips.TryGetValue(name, out s) ? s : null; } }
		public bool Play (string name) {
			if (!clips.ContainsKey(name)) return false;
			current = name;
			return true;
		}
		public bool IsPlaying (string name) { return current == name; }
	}

	public class ParticleSystem : Component {
		public float emissionRate = 10;
	}

	// Its rectangle on screen is the transform's position as a share of the screen plus its pixel inset.
	public class GUITexture : Behaviour {
		public Rect pixelInset;
		public bool HitTest (Vector3 screenPosition) {
			Vector3 p = transform.position;
			return new Rect(p.x * Screen.width + pixelInset.x, p.y * Screen.height + pixelInset.y, pixelInset.width, pixelInset.height).Contains(screenPosition);
		}
	}

	public class Sprite : Object {
		public Sprite (string name) { this.name = name; }
	}
}
