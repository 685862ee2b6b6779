using UnityEngine;

/// <summary>
/// Lives in the loader scene and is kept across level loads, so flag survives the reload after a
/// run: it is 0 on the first launch, and PauseScript.Play counts the runs in it.
/// </summary>
public class DontDestroyOnLoad : MonoBehaviour {
	public int flag = 0;

	void Awake () {
		DontDestroyOnLoad(gameObject);
	}
}
