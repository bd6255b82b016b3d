// Stand-in for the engine maker's sample on-screen throttle: keeps the value set on it.
using UnityEngine;

namespace UnitySampleAssets.CrossPlatformInput {
	public class InputAxisScrollbar : MonoBehaviour {
		public float value;
	}
}
