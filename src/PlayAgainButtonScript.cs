/*
 * Forwards press and release of the play-again button to the PauseScript found at Start, which
 * shows or hides the active image.
 */
using UnityEngine;

public class PlayAgainButtonScript : MonoBehaviour {


    private PauseScript PS;

	// Use this for initialization
	void Start () {
        PS = FindObjectOfType<PauseScript>();
	}

    void Update()
    {

    }

    public void PlayAgainButton()
    {
        PS.PlayAgainButtonn();
                
    }

    public void PlayAgainButtonReleased()
    {
        PS.PlayAgainButtonnReleased();
    }


}
