/*
 * Awake adds one AudioSource per clip to this object through getAudioSource. Background music is
 * looped and flagged play-on-awake at half volume; every other source is non-looping. playMusic
 * maps an integer code to a source and plays it only while StaticVariables.soundsEnabled is true.
 * Most codes skip playback when their source is already playing, so repeated calls don't restart
 * those sounds. playButtonClickSound and stopWalkingSound give direct access to the button-click,
 * tiger-attack and run sources.
 */
using UnityEngine;

public class AudioScript : MonoBehaviour {

	public AudioClip HowlingClip;
	public AudioClip DeerDeathClip;
	public AudioClip bgMusic;
	public AudioClip tigerAttackClip;
	public AudioClip CrocodileAttackClip;
	public AudioClip LevelCompleteClip;
	public AudioClip LevelFailClip;
	public AudioClip eatingClip;
	public AudioClip buttonClick;
	public AudioClip tigerDeathClip;
	public AudioClip smallAttackClip;
	public AudioClip runClip;
	public AudioClip waterSplashClip;
	public AudioClip HorseDeathClip;
	public AudioClip ZebraDeathClip;
	public AudioClip ElephantClip;
	public AudioClip crashClip;
	private AudioSource HowlingSource;
	private AudioSource DeerDeathSource;
	private AudioSource HorseDeathSource;
	private AudioSource ZebraDeathSource;
	AudioSource bgMusicAudioSource;
	AudioSource tigerAttackSource;
	AudioSource CrocodileAttackSource;
	AudioSource LevelCompleteSource;
	AudioSource LevelFailSource;
	AudioSource eatingSource;
	AudioSource buttonClickSource;
	AudioSource tigerDeathSource;
	AudioSource smallAttackSource;
	AudioSource runSource;
	AudioSource crashSource;
	AudioSource waterSplashSource;
	AudioSource ElephantSource;

	// Use this for initialization
	void Start () {
		// Time.timeScale is reset to 1 whenever this object starts, undoing a pause left at 0.
		Time.timeScale = 1;
	}

	AudioSource getAudioSource(AudioClip clip, bool loop, bool playAwake, float vol){
		// Each call adds a separate AudioSource to this same GameObject, so different clips can
		// sound at once; a null clip still gets a source.
		AudioSource source = (AudioSource)gameObject.AddComponent ("AudioSource");
		source.clip = clip;
		source.loop = loop;
		source.playOnAwake = playAwake;
		source.volume = vol;
		return source;
	}

	void Awake () {
		// The order of these calls doesn't matter because each source is kept in its own field.
		bgMusicAudioSource = getAudioSource (bgMusic,true,true,0.5f);
		tigerAttackSource = getAudioSource (tigerAttackClip ,false ,false,1.0f);
		CrocodileAttackSource = getAudioSource (CrocodileAttackClip, false ,false,3.0f);
		LevelCompleteSource = getAudioSource (LevelCompleteClip ,false ,false,1.0f);
		LevelFailSource = getAudioSource (LevelFailClip,false ,false,1.0f);
		eatingSource = getAudioSource (eatingClip, false, false, 0.5f);
		tigerDeathSource = getAudioSource (tigerDeathClip, false, false, 1.0f);
		smallAttackSource = getAudioSource (smallAttackClip, false, false, 1.0f);
		runSource = getAudioSource (runClip, false, false, 0.1f);
		waterSplashSource =  getAudioSource (waterSplashClip, false, false, 1.0f);
		crashSource = getAudioSource (crashClip, false, false, 1.0f);
		HowlingSource = getAudioSource (HowlingClip, false, false, 1.0f);
		ElephantSource = getAudioSource (ElephantClip, false, false, 1.0f);
		DeerDeathSource = getAudioSource (DeerDeathClip, false, false, 1.0f);
		HorseDeathSource = getAudioSource (HorseDeathClip, false, false, 1.0f);
		ZebraDeathSource = getAudioSource (ZebraDeathClip, false, false, 1.0f);
		buttonClickSource = getAudioSource (buttonClick, false, false, 1.0f);
	}

	/// <summary>
	/// Codes: -1 music, 0 tiger attack, 1 crocodile, 2 eating, 3 level complete, 4 level fail, 5
	/// tiger death, 6 small attack, 7 run, 8 water splash, 9 crash, 11 howling, 12 deer, 13
	/// elephant, 14 horse, 15 zebra. Code 10 and any other unlisted value do nothing.
	/// </summary>
	public void playMusic(int animation){
		if(StaticVariables.soundsEnabled){
			if(animation == 0)
			{
				if (!tigerAttackSource.isPlaying) {
					tigerAttackSource.Play ();
				}
			} else if(animation == 1)
			{
				if(!CrocodileAttackSource.isPlaying)
					CrocodileAttackSource.Play();
			} else if(animation == 3)
			{
				if(!LevelCompleteSource.isPlaying)
					LevelCompleteSource.Play();
			} else if(animation == 4)
			{
				if(!LevelFailSource.isPlaying)
					LevelFailSource.Play ();
			} else if(animation == 2)
			{
				// Eating has no isPlaying check, so each call restarts the clip from its
				// beginning.
				eatingSource.Play ();
			}
			else if(animation == -1)//bgMusic
			{
				// Play restarts the music even when it is already playing.
				bgMusicAudioSource.Play();
			} else if(animation == 5){
				if(!tigerDeathSource.isPlaying)
				{
					tigerDeathSource.Play();
				}
			} else if(animation == 6){
				if(!smallAttackSource.isPlaying)
				{
					smallAttackSource.Play();
				}
			} else if(animation == 7){
				if(!runSource.isPlaying)
				{
					runSource.Play();
				}
			}else if(animation == 8){
				if(!waterSplashSource.isPlaying)
					waterSplashSource.Play();
				
			} else if(animation == 9){
				if(!crashSource.isPlaying)
				{
					crashSource.Play();
				}
			}else if(animation == 11){
				if(!HowlingSource.isPlaying)
					HowlingSource.Play();
			} else if(animation == 12){
				if(!DeerDeathSource.isPlaying)
				{
					DeerDeathSource.Play();
				}
			}else if(animation == 14){
				if(!HorseDeathSource.isPlaying)
				{
					HorseDeathSource.Play();
				}
			}else if(animation == 15){
				if(!ZebraDeathSource.isPlaying)
				{
					ZebraDeathSource.Play();
				}
			}else if(animation == 13){
				if(!ElephantSource.isPlaying)
				{
					ElephantSource.Play();
				}
			}
		} else {
			// While sounds are disabled, only -2 has an effect, and it stops the music. With
			// sounds enabled, -2 matches no branch, so the music can only be stopped after
			// disabling sounds.
			if (animation == -2) {
				bgMusicAudioSource.Stop ();
			}
		}
	}

	/// <summary>
	/// This follows the same sound flag, and each click restarts the clip.
	/// </summary>
	public void playButtonClickSound(){
		if (StaticVariables.soundsEnabled) {
			buttonClickSource.Play ();
		}
	}

	/// <summary>
	/// This ignores soundsEnabled and stops the tiger-attack and run sources whatever their state.
	/// </summary>
	public void stopWalkingSound(){
		tigerAttackSource.Stop ();
		runSource.Stop ();
	}

}
