/*
 * Plays clips round-robin through child audio sources named sounds1 to sounds3, and mutes or
 * unmutes every child source, storing the state in PlayerPrefs so Awake restores it.
 */
using UnityEngine;

public class audioController : MonoBehaviour {

	public bool muted = false;
	public int lastSource = 1;

	public void playSound(AudioClip soundClip, float pitch, float volume) {
		AudioSource soundSource = transform.FindChild("sounds" + lastSource.ToString()).GetComponent<AudioSource>();
		soundSource.pitch = pitch;
		soundSource.volume = volume;
		soundSource.clip = soundClip;
		soundSource.Play();
		
		// Advance after playing so overlapping clips use different sources: 3 wraps back to 1.
		lastSource ++;
		
		if (lastSource > 3) {
			lastSource = 1;
		}
	}
	
	public void toggleMute() {
		muted = !muted;

		foreach ( Transform child in transform )  {
			AudioSource soundSource = child.GetComponent<AudioSource>();
			soundSource.mute = muted;
		}
		
		if (muted) {
			PlayerPrefs.SetInt ("muted", 1);
		} else {
			PlayerPrefs.SetInt ("muted", 0);
		}
	}

	void Awake() {
		int checkForMuted = PlayerPrefs.GetInt("muted");
		
		if (checkForMuted == 1) {
			toggleMute();
		}
	}
}
