/*
 * Loads the scene named GE_level_1 as soon as its object starts.
 */
using UnityEngine;

public class LoadLevelPS : MonoBehaviour
{
	void Start ()
	{
		Application.LoadLevel ("GE_level_1");
	}
}
