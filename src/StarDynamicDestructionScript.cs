/*
 * When a PlayerA-tagged collider enters this trigger, the star is disabled through the parent
 * LerpScript found in Start.
 */
using UnityEngine;

public class StarDynamicDestructionScript : MonoBehaviour {
	LerpScript LS;
	// Use this for initialization
	void Start () {
		LS = GetComponentInParent<LerpScript>();
	}
	
	void OnTriggerEnter2D (Collider2D other) {
		if(other.gameObject.tag == "PlayerA")
		{
			LS.DisableStar();
		}
	}
}
