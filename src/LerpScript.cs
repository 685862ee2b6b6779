using UnityEngine;
using System.Collections;

/// <summary>
/// On a dynamic star's parent: once the player is near, the star (the child with
/// StarDynamicDestructionScript) flies to the player, and when it is reached it is collected as a
/// static star is.
/// </summary>
public class LerpScript : MonoBehaviour {
	public GameObject particleeffect;

	public void PozivanjeKorutine () {
		StartCoroutine(LerpCoroutine());
	}

	IEnumerator LerpCoroutine () {
		Transform star = GetComponentInChildren<StarDynamicDestructionScript>().transform;
		Transform player = FindObjectOfType<ContollerPLAYERSURFER>().transform;
		while (true)
		{
			star.position = Vector3.Lerp(star.position, player.position, 10f * Time.deltaTime);
			yield return null;
		}
	}

	public void DisableStar () {
		Transform star = GetComponentInChildren<StarDynamicDestructionScript>().transform;
		Instantiate(particleeffect, star.position, star.rotation);
		StarSingleton.instance.starCounter++;
		PauseScript.instance.balon(1);
		// The whole dynamic star is switched off, so it counts once.
		gameObject.SetActive(false);
	}
}
