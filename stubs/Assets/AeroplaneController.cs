// Stand-in for the engine maker's sample aeroplane: keeps the engine power the scripts set and the
// tilt zero that calibration sends it. It does not fly.
using UnityEngine;

namespace UnitySampleAssets.Vehicles.Aeroplane {
	public class AeroplaneController : MonoBehaviour {
		public float EnginePower;
		public float initialAccelValue;

		void SetInitialAccelValue (float value) {
			initialAccelValue = value;
		}
	}
}
