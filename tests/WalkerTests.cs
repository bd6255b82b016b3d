using UnityEngine;
using Xunit;

public class WalkerTests : GameTest {
	[Fact]
	public void ABusOverAPersonFailsTheLevelTwoSecondsLater () {
		Play("Level1");
		GameObject person = Scenes.Make("Person");
		person.AddComponent<Animator>();
		for (int i = 0; i < 4; i++) Scenes.Make("Person Part " + i, person);
		Bus_Went_Over_Failed runOver = person.AddComponent<Bus_Went_Over_Failed>();
		Engine.Frame(0.02f);
		Touch(runOver, "OnCollisionEnter", Tagged("Passenger", "Walker"));
		Touch(runOver, "OnCollisionEnter", Find("My_Passanger_Bus"));
		Assert.True(person.GetComponent<Animator>().GetBool("vehicle_over_the_person"));
		Engine.Run(1.9f);
		Assert.Null(Find("Level Fail Dialog"));
		Engine.Run(0.2f);
		Assert.NotNull(Find("Level Fail Dialog"));
	}
}
