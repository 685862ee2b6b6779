using UnityEngine;

/// <summary>
/// The surfer ("PlayerA"). While the game runs it flies right at brzinaSurfera; each obstacle costs
/// one Health, and at zero the level manager ends the run.
/// </summary>
public class ContollerPLAYERSURFER : MonoBehaviour {
	public float brzinaSurfera;
	public Rigidbody2D rb;
	//animacija slijetanja, ugasena dok je intro ne upali
	public Animator anim;
	public int Health;

	LevelManagerPLAYERSURFER lmPS;

	void Start () {
		lmPS = FindObjectOfType<LevelManagerPLAYERSURFER>();
	}

	void FixedUpdate () {
		// Once the run ends the surfer is no longer driven, and the drag slows it down.
		if (PauseScript.instance.gamestarted)
		{
			rb.velocity = new Vector2(brzinaSurfera, 0f);
		}
	}

	void OnTriggerEnter2D (Collider2D other) {
		if (other.gameObject.tag == "Obstacle")
		{
			Health--;
			if (Health <= 0)
			{
				lmPS.KillPlayer();
			}
		}
	}
}
