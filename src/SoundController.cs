/*
 * Routes each sound request to one of two paths: short cues go through PlayOneShot on a single
 * shared AudioSource, and continuous sounds go through PlayLoop and StopLoop, which keep one
 * looping AudioSource per clip in a dictionary. A continuous sound's source is added to this game
 * object the first time its clip is played, then reused for every later Play and Stop of that
 * clip.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Plays the game's sounds. Taps and effects are one-shots; the continuous sounds loop until their
/// own Stop, and a Play called every frame while its sound already plays does not restart it.
/// </summary>
public class SoundController : MonoBehaviour
{
	public AudioClip bgMusic;
	public AudioClip buttonTap;
	public AudioClip collander;
	public AudioClip doneEffect;
	public AudioClip sugarDrop;
	public AudioClip liquidTransfer;
	public AudioClip stoveOn;
	public AudioClip sauceBlender;
	public AudioClip ovenDoor;
	public AudioClip baking;
	public AudioClip sidebar;
	public AudioClip sidebarSelectItem;
	public AudioClip toolEnd;
	public AudioClip goodJob;
	public AudioClip manualMixer;
	public AudioClip pastryFillToCup;
	public AudioClip mixtureTransfer;
	public AudioClip cameraCapture;

	/// <summary>
	/// Created in Awake and null until then, so a one-shot call made before Awake fails.
	/// </summary>
	AudioSource effectSource;
	// One looping source a clip, so several continuous sounds can play at once.
	Dictionary<AudioClip, AudioSource> loopSources = new Dictionary<AudioClip, AudioSource>();

	void Awake()
	{
		effectSource = gameObject.AddComponent<AudioSource>();
	}

	/// <summary>
	/// The music takes the loop path, so it has its own source and keeps playing while effects
	/// play.
	/// </summary>
	public void PlayBgMusic() { PlayLoop(bgMusic); }
	public void PlayButtonTapSound() { effectSource.PlayOneShot(buttonTap); }
	public void PlayCollanderSound() { PlayLoop(collander); }
	public void StopCollanderSound() { StopLoop(collander); }
	public void PlayDoneEffectSound() { effectSource.PlayOneShot(doneEffect); }
	public void PlaySugarDropSound() { PlayLoop(sugarDrop); }
	public void StopSugarDropSound() { StopLoop(sugarDrop); }
	public void PlayLiquidTransfer() { PlayLoop(liquidTransfer); }
	public void StopLiquidTransferSound() { StopLoop(liquidTransfer); }
	public void PlayStoveOnSound() { PlayLoop(stoveOn); }
	public void StopStoveOnSound() { StopLoop(stoveOn); }
	public void PlaySauceBlenderSound() { PlayLoop(sauceBlender); }
	public void StopSauceBlenderSound() { StopLoop(sauceBlender); }
	public void PlayOvenDoorSound() { effectSource.PlayOneShot(ovenDoor); }
	public void PlayBakingSound() { PlayLoop(baking); }
	public void StopBakingSound() { StopLoop(baking); }
	public void PlaySidebarSound() { effectSource.PlayOneShot(sidebar); }
	public void PlaySidebarSelectItemSound() { effectSource.PlayOneShot(sidebarSelectItem); }
	public void PlayToolEndSound() { effectSource.PlayOneShot(toolEnd); }
	public void PlayGoodJobSound() { effectSource.PlayOneShot(goodJob); }
	public void PlayManualMixerSound() { PlayLoop(manualMixer); }
	public void StopManualMixerSound() { StopLoop(manualMixer); }
	public void PlayPastryFillToCupSound() { PlayLoop(pastryFillToCup); }
	public void StopPastryFillToCupSound() { StopLoop(pastryFillToCup); }
	public void PlayMixtureTransferSound() { PlayLoop(mixtureTransfer); }
	public void StopMixtureTransferSound() { StopLoop(mixtureTransfer); }
	public void PlayCameraCaptureSound() { effectSource.PlayOneShot(cameraCapture); }

	/// <summary>
	/// The clip itself is the dictionary key, so a null clip throws here. The isPlaying test makes
	/// repeated calls harmless. For example, calling PlayBakingSound on three frames in a row
	/// starts the sound once. A call after StopBakingSound starts it again.
	/// </summary>
	void PlayLoop(AudioClip clip)
	{
		AudioSource source;
		if (!loopSources.TryGetValue(clip, out source))
		{
			source = gameObject.AddComponent<AudioSource>();
			source.clip = clip;
			source.loop = true;
			loopSources[clip] = source;
		}
		if (!source.isPlaying)
			source.Play();
	}

	/// <summary>
	/// A clip that was never played has no source yet, so this does nothing instead of adding one.
	/// </summary>
	void StopLoop(AudioClip clip)
	{
		AudioSource source;
		if (loopSources.TryGetValue(clip, out source))
			source.Stop();
	}
}
