/*
 * Builds a lone HUD camera with the audio script and gives each public AudioClip field a clip
 * named after that field. It then checks which of the script's sources each numeric sound code
 * starts. Sources are found by clip name, so every assertion ties a code to a field. The tests
 * cover the code table, codes without a branch, which sounds restart while already playing, and
 * the sounds-off switch.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class SoundTests : GameTest {
	readonly AudioScript audio;
	readonly GameObject hud;

	public SoundTests () {
		Engine.Build(() => {
			AudioScript a = Scenes.Make<AudioScript>("HudCamera");
			foreach (var field in typeof(AudioScript).GetFields().Where(f => f.FieldType == typeof(AudioClip)))
				field.SetValue(a, new AudioClip(field.Name, 1));
		});
		hud = Find("HudCamera");
		audio = hud.GetComponent<AudioScript>();
	}

	/// <summary>
	/// Single throws when no source, or more than one, carries that clip name.
	/// </summary>
	AudioSource Source (string clip) { return hud.GetComponents<AudioSource>().Single(s => s.clip.name == clip); }
	bool AnyPlaying { get { return hud.GetComponents<AudioSource>().Any(s => s.isPlaying); } }

	[Fact]
	public void SoundCodesPlayTheirOwnSources () {
		Assert.Equal(17, hud.GetComponents<AudioSource>().Length);
		Assert.True(Source("bgMusic").loop);
		// Codes 9 and 10 are left out here and checked in the next test.
		var codes = new[] { (-1, "bgMusic"), (0, "tigerAttackClip"), (1, "CrocodileAttackClip"), (2, "eatingClip"), (3, "LevelCompleteClip"), (4, "LevelFailClip"),
			(5, "tigerDeathClip"), (6, "smallAttackClip"), (7, "runClip"), (8, "waterSplashClip"), (11, "HowlingClip"), (12, "DeerDeathClip"), (13, "ElephantClip"), (14, "HorseDeathClip"), (15, "ZebraDeathClip") };
		foreach (var code in codes) {
			audio.playMusic(code.Item1);
			Assert.True(Source(code.Item2).isPlaying, code.Item2);
		}
		audio.playButtonClickSound();
		Assert.True(Source("buttonClick").isPlaying);
		// Stopping the walking sound is expected to stop the attack and run sources while eating
		// keeps playing.
		audio.stopWalkingSound();
		Assert.False(Source("tigerAttackClip").isPlaying || Source("runClip").isPlaying);
		Assert.True(Source("eatingClip").isPlaying);
	}

	[Fact]
	public void CrashCodePlaysTheCrashSourceAndCodesWithoutABranchDoNothing () {
		audio.playMusic(10);
		Assert.False(AnyPlaying);
		audio.playMusic(9);
		Assert.True(Source("crashClip").isPlaying);
	}

	[Fact]
	public void OnlyEatingAndMusicRestartWhilePlaying () {
		// After 0.5 s, replaying codes -1 and 2 rewinds them to 0, while code 0 keeps running past
		// 0.4 s.
		foreach (int code in new[] { -1, 2, 0 }) audio.playMusic(code);
		Engine.Run(0.5f);
		foreach (int code in new[] { -1, 2, 0 }) audio.playMusic(code);
		Assert.Equal(0f, Source("bgMusic").time);
		Assert.Equal(0f, Source("eatingClip").time);
		Assert.True(Source("tigerAttackClip").time > 0.4f);
	}

	[Fact]
	public void WithSoundsOffOnlyMinusTwoActsAndStopsTheMusic () {
		// With sounds on, -2 leaves the music playing. With sounds off, code 0 and the click play
		// nothing and -2 stops the music.
		audio.playMusic(-1);
		audio.playMusic(-2);
		Assert.True(Source("bgMusic").isPlaying);
		StaticVariables.soundsEnabled = false;
		audio.playMusic(0);
		audio.playButtonClickSound();
		audio.playMusic(-2);
		Assert.False(AnyPlaying);
	}
}
