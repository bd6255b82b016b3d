/*
 * xUnit tests for the parking zones and the passenger movers. Each test loads a level or builds
 * bare objects, advances the engine clock, and then asserts which objects exist, are active or are
 * kinematic. The parking tests pin each threshold by asserting once just before it and once just
 * after it, so those timings are part of the contract with the gameplay scripts.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class BusTests : GameTest {
	GameObject Bus { get { return Find("My_Passanger_Bus"); } }

	[Fact]
	public void BusParksThenTwoBoardingPassengersReleaseIt () {
		Play("Level1");
		Bus_Parking_Mechanism_Script zone = Rig<Bus_Parking_Mechanism_Script>("Bus Parking");
		Scenes.Make("Parking Marker", zone.gameObject);
		// With 13.3 s in the zone the ring is still short of full, and 0.1 s more completes
		// parking, so the fill takes between 13.3 and 13.4 seconds.
		Stay(zone, Bus, 13.3f);
		Assert.True(Ring(zone).fillAmount < 1 && Find("Bus Door Button") == null);
		Stay(zone, Bus, 0.1f);
		Assert.Null(Find("bus_parking_radial_image"));
		Assert.True(Find("Bus Door Button") != null && Find("Controls") == null && Find("Parking Marker") == null);
		// Parking freezes the bus and switches off the zone's own box collider.
		Assert.True(Bus.rigidbody.isKinematic);
		Assert.False(zone.GetComponent<BoxCollider>().enabled);
		// The doors are opened through the gameplay button, and after 1.1 s each passenger is
		// expected to stand exactly on the boarding trigger.
		Click("Gameplay Script", "open_and_close_bus_doors");
		Engine.Run(1.1f);
		GameObject trigger = Find("Getting in The Bus Tigger");
		// Each boarding hides the walking passenger and shows its seated copy. plane_mech appears
		// one frame after the second boarding and never after the first.
		foreach (string name in new[] { "Passenger 1", "Passenger 2" }) {
			GameObject passenger = Find(name);
			Assert.Equal(trigger.transform.position, passenger.transform.position);
			Touch(trigger.transform, "OnTriggerEnter", passenger);
			Assert.False(passenger.activeSelf);
			Assert.NotNull(Find("Seated " + name));
			Engine.Frame(0.02f);
			Assert.Equal(name == "Passenger 2", Find("plane_mech") != null);
		}
		// Once both passengers are seated the bus can move again and the parking zone is gone.
		Assert.False(Bus.rigidbody.isKinematic);
		Assert.Null(Find("Bus Parking"));
	}

	[Fact]
	public void BusOnlyParkingPlaysItsCameraThenCompletes () {
		Play("Level8");
		Park_Only_The_Bus zone = Rig<Park_Only_The_Bus>();
		// After 5.8 s parked, the bus camera replaces the main camera. The completion dialog is
		// absent 7.9 s later and present 0.2 s after that, so the camera sequence ends between 7.9
		// and 8.1 seconds.
		Stay(zone, Bus, 5.8f);
		Assert.True(Find("anim_camera_bus") != null && Find("Main Camera") == null && Bus.rigidbody.isKinematic);
		Engine.Run(7.9f);
		Assert.Null(Find("Level Complete Dialog"));
		Engine.Run(0.2f);
		Assert.True(Find("Level Complete Dialog") != null && Find("anim_camera_bus") == null);
	}

	[Fact]
	public void MoversWalkTowardTheirTargets () {
		// Built without a level. At 1 unit per second the walker has 2 s to cover 1 unit, so it
		// must end within 0.02 of the destination.
		Move_Passengers_Now walker = Scenes.Make<Move_Passengers_Now>("Walker");
		walker.destination = Scenes.Make("Destination").transform;
		walker.destination.position = new Vector3(0, 0, 1);
		walker.speed = 1;
		SimpleMove_To_Destination mover = Scenes.Make<SimpleMove_To_Destination>("Mover");
		mover.speed = 1;
		Scenes.Make("Airplane_reached").transform.position = new Vector3(1, 0, 0);
		Engine.Run(2f);
		Assert.True(Vector3.Distance(walker.transform.position, walker.destination.position) <= 0.02f);
		Assert.Equal(new Vector3(1, 0, 0), mover.transform.position);
		// Moving from the origin toward +x means facing +x, which is a yaw of 90 degrees.
		Assert.Equal(90f, mover.transform.eulerAngles.y, 3);
	}

	[Fact]
	public void RingsFillOnlyForTheirVehicleAndResetOnLeaving () {
		Play("Level1");
		// Each zone is paired with the tag of the one vehicle it should react to.
		var zones = new (MonoBehaviour, string)[] { (Rig<Bus_Parking_Mechanism_Script>(), "bus"), (Rig<Park_Only_The_Bus>(), "bus"), (Rig<Push_Back_Parker>(), "HeavyTruck"),
			(Rig<Stop_Tanker_Fill_The_Plane>(), "Fuel_Tanker"), (Rig<Patient_Let_Go>(), "Ambulance"), (Rig<Fire_Truck_Parker>(), "Fire_Bragde") };
		foreach (var zone in zones) {
			Image ring = Ring(zone.Item1);
			// An object tagged Player in the zone must leave the ring hidden and empty. The
			// matching vehicle must show and start filling it, and leaving must reset both.
			Stay(zone.Item1, Tagged("Player"), 0.5f);
			Assert.False(ring.gameObject.activeSelf || ring.fillAmount > 0);
			GameObject vehicle = Tagged(zone.Item2);
			Stay(zone.Item1, vehicle, 0.5f);
			Assert.True(ring.gameObject.activeSelf && ring.fillAmount > 0);
			Touch(zone.Item1, "OnTriggerExit", vehicle);
			Assert.False(ring.gameObject.activeSelf || ring.fillAmount > 0);
		}
	}
}
