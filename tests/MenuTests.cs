using UnityEngine;
using Xunit;

public class MenuTests : GameTest {
	[Fact]
	public void RateDialogShowsOnEveryThirdStartUntilRated () {
		for (int start = 1; start <= 3; start++) {
			Engine.LoadLevel("MainMenu");
			Engine.Run(0.1f);
			Assert.Equal(start == 3, Find("Rate Dialog") != null);
			Assert.Equal(start != 3, Find("Play") != null);
		}
	}
}
