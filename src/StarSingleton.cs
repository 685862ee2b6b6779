/*
 * Holds a shared star count reachable through a static instance, which each Awake overwrites with
 * itself.
 */
using UnityEngine;

public class StarSingleton : MonoBehaviour {
	public int starCounter=0;

	public static StarSingleton instance {get; private set;}
	// Use this for initialization
	void Awake () {
		instance = this;
	
	}

}
