/*
 * On contact with a PlayerA-tagged collider, the circle trigger disables itself so it fires only
 * once, then starts the parent LerpScript's routine.
 */
using UnityEngine;

public class StarDynamicActivationScript : MonoBehaviour {
	LerpScript LS;
	CircleCollider2D CC;
	// Use this for initialization
	void Start () {
		// Start must find both components before any trigger arrives, or the trigger handler hits
		// null references.
		LS = GetComponentInParent<LerpScript>();
		CC = GetComponent<CircleCollider2D>();
	}
	
	void OnTriggerEnter2D (Collider2D other) {
		if(other.gameObject.tag == "PlayerA")
		{
			CC.enabled = false;
			LS.PozivanjeKorutine();
		}
	}
}
