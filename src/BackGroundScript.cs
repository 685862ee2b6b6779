using UnityEngine;

/// <summary>
/// The level's background music: the AudioSource on this object plays from the level's start.
/// </summary>
public class BackGroundScript : MonoBehaviour {
	AudioSource AS;

	void Start () {
		AS = GetComponent<AudioSource>();
		AS.Play();
	}

	public void BackGroundSoundPause () {
		AS.Pause();
	}

	public void BackGroudSoundContinue () {
		AS.UnPause();
	}
}
