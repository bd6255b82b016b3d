using UnityEngine;
using Xunit;

public class CharacterTests : GameTest {
	readonly Transform player;
	readonly Animation clips;

	public CharacterTests () {
		Scenes.Make<AudioScript>("HudCamera");
		Scenes.Sound("Dog_woof");
		player = Scenes.Make<CharacterController>("Player").transform;
		clips = player.gameObject.AddComponent<Animation>();
		// Every clip the sticks switch between must exist on the Animation before a test runs.
		foreach (string clip in new[] { "idle", "walk", "run", "walk2", "Jump", "attack" }) clips.AddClip(clip, 1);
	}

	// The stick's texture is 100 px square around 0.1, 0.2 of the screen (102.4, 153.6 px).
	T Stick<T> () where T : MonoBehaviour, new() {
		T stick = Scenes.Make<T>("Joystick");
		stick.gameObject.AddComponent<GUITexture>().pixelInset = new Rect(-50, -50, 100, 100);
		stick.transform.position = new Vector3(0.1f, 0.2f, 0);
		// Type.GetField finds public fields only, so this works for any stick type that declares a
		// public field named player.
		typeof(T).GetField("player").SetValue(stick, player);
		Engine.Frame(0.02f);
		return stick;
	}
	/// <summary>
	/// Replaces every touch with one at the stick's height, then runs one frame.
	/// </summary>
	static void Finger (float x, TouchPhase phase = TouchPhase.Moved) {
		Input.touches.Clear();
		Input.touches.Add(new Touch { position = new Vector2(x, 153.6f), phase = phase, fingerId = 3 });
		Engine.Frame(0.02f);
	}

	[Fact]
	public void TouchOnTheStickMovesAndTurnsThePlayerAndReleaseSnapsBack () {
		PlayerJoyStick stick = Stick<PlayerJoyStick>();
		// The stick area spans 52.4 to 152.4 px, so a touch at 300 px does not take it, while one
		// at 150 px does.
		Finger(300);
		Assert.False(stick.isJoyStickTouched);
		Finger(150);
		Assert.True(stick.isJoyStickTouched && StaticVariables.isTouchPressed && clips.IsPlaying("walk"));
		// The stick follows a touch inside its limit: 150 / 1024 is about 0.1465 of the screen,
		// which is 0.0465 from its rest position of 0.1.
		Assert.Equal(150 / 1024f, stick.transform.position.x, 4);
		Assert.True(player.position.x > 0.009f && player.eulerAngles.y > 1.3f);
		Finger(250);
		// A touch at 250 px is clamped to 0.15 of the width, so the stick moves at most 0.05 from
		// rest.
		Assert.Equal(0.15f, stick.transform.position.x, 4);
		Input.touches.Clear();
		Engine.Frame(0.02f);
		Assert.True(!stick.isJoyStickTouched && clips.IsPlaying("idle"));
		Assert.Equal(new Vector3(0.1f, 0.2f, 0), stick.transform.position);
		// The stick taken by a second finger, then the first lifts.
		Input.touches.Add(new Touch { position = new Vector2(20, 153.6f) });
		Input.touches.Add(new Touch { position = new Vector2(150, 153.6f) });
		Engine.Frame(0.02f);
		Input.touches.RemoveAt(0);
		Input.touches[0] = new Touch { position = new Vector2(120, 153.6f) };
		Engine.Frame(0.02f);
		Assert.Equal(120 / 1024f, stick.transform.position.x, 4);
	}

	[Fact]
	public void StickDistanceChoosesTheClipAndLeavingTheLeftQuarterReleases () {
		foreach (bool mouse in new[] { false, true }) {
			MonoBehaviour stick = mouse ? Stick<PlayerJoyStickMouse>() : (MonoBehaviour)Stick<PlayerJoyStick>();
			// Raising maxJoyDelta to 0.1 lets the 200 px touch, 97.6 px from the centre, stay
			// within reach, so the distance bands can be told apart.
			stick.GetType().GetField("maxJoyDelta").SetValue(stick, 0.1f);
			// Offsets from the 102.4 px centre are 7.6, 47.6 and 97.6 px. The smallest band plays
			// walk2 on the mouse stick but walk on the touch stick.
			foreach (var band in new[] { (110f, mouse ? "walk2" : "walk"), (150f, "walk"), (200f, "run") }) {
				Input.mouseDown = true;
				Input.mousePosition = new Vector3(band.Item1, 153.6f, 0);
				Finger(band.Item1);
				Assert.True(clips.IsPlaying(band.Item2), band.Item2);
			}
			// At 300 px the input leaves the left quarter of the screen (256 px), which releases
			// the stick to idle and snaps it back to rest.
			Input.mousePosition = new Vector3(300, 153.6f, 0);
			Finger(300);
			Assert.True(clips.IsPlaying("idle"));
			Assert.Equal(new Vector3(0.1f, 0.2f, 0), stick.transform.position);
			Input.touches.Clear();
			// The first pass's stick is destroyed so that only one stick reads input in the mouse
			// pass.
			Object.Destroy(stick.gameObject);
		}
	}

	[Fact]
	public void JumpAndAttackPlayThenReturnToTheLastState () {
		PlayerJoyStick stick = Stick<PlayerJoyStick>();
		stick.isJumping_call_anim();
		Engine.Frame(0.02f);
		Assert.True(clips.IsPlaying("Jump") && Find("Dog_woof").GetComponent<AudioSource>().isPlaying);
		Engine.Run(0.12f);
		// The jump lifts the player to a height of exactly 1 within 0.12 s.
		Assert.Equal(1f, player.position.y);
		Engine.Run(1f);
		Assert.True(clips.IsPlaying("idle"));
		stick.isAttacking_call_anim();
		Engine.Frame(0.02f);
		Assert.True(clips.IsPlaying("attack"));
		Engine.Run(1.02f);
		Assert.True(clips.IsPlaying("idle"));
	}

	[Fact]
	public void MouseStickFollowsTheMouseOffThePhoneAndTheTrackedFingerOnIt () {
		PlayerJoyStickMouse stick = Stick<PlayerJoyStickMouse>();
		Input.mouseDown = true;
		Input.mousePosition = new Vector3(150, 153.6f, 0);
		Engine.Frame(0.02f);
		Assert.True(stick.isJoyStickTouched && clips.IsPlaying("walk") && player.position.z > 0);
		Input.mouseUp = true;
		Engine.Frame(0.02f);
		Assert.True(!stick.isJoyStickTouched && clips.IsPlaying("idle"));
		// Space is added to both sets: pressed starts the jump, and held keeps it going for the
		// 0.6 s, which gives a height of 0.67.
		Input.pressed.Add(KeyCode.Space);
		Input.held.Add(KeyCode.Space);
		Engine.Run(0.6f);
		Assert.True(clips.IsPlaying("Jump"));
		Assert.Equal(0.67f, player.position.y, 3);
		Input.held.Clear();
		Engine.Run(1f);
		Input.pressed.Add(KeyCode.D);
		Engine.Frame(0.02f);
		Assert.True(clips.IsPlaying("attack"));
		Engine.Run(1.1f);
		// On Android the stick reads touches instead of the mouse. The mouse is moved to 0,0 so
		// only the Began and Ended phases of the touch drive it.
		Application.platform = RuntimePlatform.Android;
		Input.mousePosition = Vector3.zero;
		Finger(150, TouchPhase.Began);
		Assert.True(stick.isJoyStickTouched && clips.IsPlaying("walk"));
		Finger(150, TouchPhase.Ended);
		Assert.True(!stick.isJoyStickTouched && clips.IsPlaying("idle"));
	}

	[Fact]
	public void CameraSwaysTowardTheTouchAndHelpersFaceAndTurn () {
		PanWithMouse pan = Scenes.Make<PanWithMouse>("Camera");
		Engine.Frame(0.02f);
		// With no touch the camera keeps its rest rotation.
		Assert.Equal(Quaternion.identity, pan.transform.localRotation);
		Simple_Look_At look = Scenes.Make<Simple_Look_At>("Looker");
		look.target = Scenes.Make("Target").transform;
		look.target.position = new Vector3(1, 0, 0);
		Scenes.Make<WheelRotation>("Wheel").Wheel = Scenes.Make<WheelCollider>("Axle");
		Find("Axle").GetComponent<WheelCollider>().rpm = 60;
		Scenes.Make<Wheel_Rotation_Script>("Wheel 2").gameObject.AddComponent<WheelCollider>().rpm = 30;
		// A touch in the top-right corner sways the camera to a yaw of 0.5 and a pitch of -0.3
		// (359.7) in one frame, and to a yaw of 5 after 2 s more.
		Input.touches.Add(new Touch { position = new Vector2(1024, 768) });
		Engine.Frame(0.02f);
		Assert.Equal(0.5f, pan.transform.eulerAngles.y, 3);
		Assert.Equal(359.7f, pan.transform.eulerAngles.x, 3);
		Assert.Equal(90f, look.transform.eulerAngles.y, 3);
		// At 60 rpm a wheel turns 360 degrees per second, which is 7.2 degrees in a 0.02 s frame.
		// At 30 rpm it turns 3.6 degrees.
		Assert.Equal(7.2f, Find("Wheel").transform.eulerAngles.x, 3);
		Assert.Equal(3.6f, Find("Wheel 2").transform.eulerAngles.x, 3);
		Engine.Run(2f);
		Assert.Equal(5f, pan.transform.eulerAngles.y, 2);
	}
}
