using UnityEngine;

/// <summary>
/// Forwards the resume button's press and release to PauseScript to switch its text image.
/// </summary>
public class ResumeGameButtonScript : MonoBehaviour {
    PauseScript PS;

	// Use this for initialization
	void Start () {
        PS = FindObjectOfType<PauseScript>();


    }
    //press i release metode za resume game button za animaciju teksta
    void PressedResumeButton()
    {
       PS.PressedResumeButton();
    }

    void ReleasedResumeButton()
    {
        PS.ReleasedResumeButton();
    }
}
