using UnityEngine;

/// <summary>
/// Forwards the Play button's press and release to PauseScript to switch its text image.
/// </summary>
public class PlayButtonScript : MonoBehaviour {

    PauseScript PS;
	// Use this for initialization
	void Start () {

        PS = FindObjectOfType<PauseScript>();

	}

    //press i release metode za play button za animaciju teksta
    void Pressed()
    {
        PS.PressedPlayButton();
    }

    void Released()
    {
        PS.ReleasedPlayButton();
    }
}
