/*
 * On contact with PlayerA, the star spawns its particle effect, increments the shared star count,
 * and calls balon(1) on the PauseScript before deactivating itself.
 */
using UnityEngine;

public class StaticStarDestroyer : MonoBehaviour {
	public PauseScript PS;
	public GameObject particleeffect;

	public void OnTriggerEnter2D (Collider2D other) {
		if(other.gameObject.tag == "PlayerA")
		{
			Instantiate(particleeffect, transform.position, transform.rotation);
			// StarSingleton.instance must already be set by Awake, or this line throws.
			StarSingleton.instance.starCounter++;
			PS.balon(1);
			gameObject.SetActive(false);
		}
	}
}
