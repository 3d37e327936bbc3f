/*
 * Scene-wide sound player reached through the Singleton base. One-shot clips play at the main
 * camera's position, while the walk sound runs on its own AudioSource.
 */
using UnityEngine;

public class SoundsEffect : Singleton<SoundsEffect> {

	public AudioClip CoinCollect;
	public AudioClip[] DeadEffect;
	public AudioClip ButtonTap;
	public AudioClip HurdleClear;

	public AudioSource WalkSound;

	public static SoundsEffect Instance
	{
		get{ return (SoundsEffect) mInstance;}
		set{ mInstance = value;}
	}

	public void PlayCoinCollectSound(){

		AudioSource.PlayClipAtPoint (CoinCollect, Camera.main.transform.position,0.6f);

	}

	public void PlayDeadEffect(){

		// The int Random.Range excludes its upper bound, so any clip can play; DeadEffect needs at
		// least one entry.
		AudioSource.PlayClipAtPoint (DeadEffect [Random.Range (0, DeadEffect.Length)], Camera.main.transform.position);

	}

	public void PlayButtonTapEffect(){

		AudioSource.PlayClipAtPoint (ButtonTap, Camera.main.transform.position);

	}

	public void PlayHurdleClearEffect(){

		AudioSource.PlayClipAtPoint (HurdleClear, Camera.main.transform.position);

	}

	public void PlayWalkSound(){

		// Skipping Play while the clip is already playing stops repeated presses from restarting
		// it.
		if(!WalkSound.isPlaying)
		WalkSound.Play ();

	}

	public void StopWalkSound(){

		WalkSound.Stop ();

	}
}
