/*
 * Tests for putting out fires with the hose nozzle and the hose drag. Each test builds Fire-tagged
 * parents with a Flames particle system, and then checks emission rates, the slider and which
 * fires remain after timed steps.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class FireTests : GameTest {
	static ParticleSystem Fire (Vector3 position) {
		ParticleSystem flames = Scenes.Make<ParticleSystem>("Flames", Tagged("Fire", "Fire"));
		flames.transform.parent.position = position;
		return flames;
	}

	[Fact]
	public void HoseOnPutsOutTheFireAndCompletes () {
		Play("Level6");
		Engine.Run(10f);
		Any("Fire_Hose_Button").SetActive(true);
		Click("Gameplay Script", "fire_hose_on");
		MoveAround hose = Find("Hose Nozzle").GetComponent<MoveAround>();
		hose.fire_out_rate = 0.5f;
		Slider slider = hose.fire_slider.GetComponent<Slider>();
		slider.maxValue = 10;
		ParticleSystem flames = Fire(Vector3.zero);
		Stay(hose, flames.transform.parent.gameObject, 0.2f);
		// After 0.2 s on the fire the emission rate and the slider both read 5, and 0.24 s more
		// puts the fire out.
		Assert.True(flames.emissionRate == 5 && slider.value == 5);
		Stay(hose, flames.transform.parent.gameObject, 0.24f);
		Assert.Null(Find("Fire"));
		AppearsAfter(2f, "Level Complete Dialog");
	}

	[Fact]
	public void HoseTurnsWithATouchDragStartedInsideItsArea () {
		MoveAround hose = Scenes.Make<MoveAround>("Hose Nozzle");
		foreach (float y in new[] { 700f, 400f }) {
			Input.touches.Add(new Touch { position = new Vector2(500, y), deltaPosition = new Vector2(10, 0), phase = TouchPhase.Began });
			Engine.Frame(0.02f);
			Input.touches[0] = new Touch { position = new Vector2(510, y), deltaPosition = new Vector2(10, 0), phase = TouchPhase.Moved };
			Engine.Frame(0.02f);
			Input.touches.Clear();
			// The same 10 px drag leaves the nozzle unturned when it starts at y 700, and turns it
			// 8 degrees when it starts at y 400.
			Assert.Equal(y == 400 ? 8f : 0f, hose.transform.eulerAngles.y, 3);
		}
	}

	[Fact]
	public void HoseDragRayLowersTheFireAndTheMouseTurnsIt () {
		Fire_Hose_Drag drag = Scenes.Make<Fire_Hose_Drag>("Hose Drag");
		drag.eye_sight_factor = 10;
		drag.fire_out_rate = 0.5f;
		drag.transform.position = new Vector3(100, 0, 0);
		// Two fires straight ahead, at 5 and at 11 units. With eye_sight_factor 10 only the nearer
		// one is lowered, from the far fire's untouched 10 down to 5.
		ParticleSystem flames = Fire(new Vector3(100, 0, 5));
		flames.gameObject.AddComponent<BoxCollider>();
		ParticleSystem farFire = Fire(new Vector3(100, 0, 11));
		farFire.gameObject.AddComponent<BoxCollider>();
		Engine.Run(0.2f);
		Assert.Equal((5f, 10f), (flames.emissionRate, farFire.emissionRate));
		Engine.Run(0.22f);
		Assert.False(flames.transform.parent.gameObject.activeSelf);
		drag.SendMessage("OnMouseDown");
		Input.mousePosition = new Vector3(10, 5, 0);
		Engine.Frame(0.02f);
		drag.SendMessage("OnMouseUp");
		Input.mousePosition = new Vector3(50, 5, 0);
		Engine.Frame(0.02f);
		// Between mouse down and mouse up the x position moves from 10 to 50, which turns the drag
		// to 354 degrees, that is -6.
		Assert.Equal(354f, drag.transform.eulerAngles.y, 3);
	}
}
