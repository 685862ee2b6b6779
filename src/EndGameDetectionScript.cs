using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The trigger at the end of the level: it shows both texts and starts the end sequence, which
/// waits 3 s more and then hides them.
/// </summary>
public class EndGameDetectionScript : MonoBehaviour {
	public bool EndGameFlag;
	public Text Congratulations;
	public Text EndOfTheGame;

	LevelManagerPLAYERSURFER lmPS;

	void Start () {
		lmPS = FindObjectOfType<LevelManagerPLAYERSURFER>();
	}

	void OnTriggerEnter2D (Collider2D other) {
		if (other.gameObject.tag == "PlayerA")
		{
			EndGameFlag = true;
			Congratulations.enabled = true;
			EndOfTheGame.enabled = true;
			lmPS.CallEndGameCoroutine();
		}
	}
}
