// Stand-in for the UniRate rating plug-in, which cannot be had here: it counts the events logged
// and, where the call lets it prompt, logs that the player is asked to rate the game.
using UnityEngine;

public class UniRate {
	public static UniRate Instance { get; } = new UniRate();
	public int eventCount;

	public void LogEvent (bool canPromptForRating) {
		eventCount++;
		if (canPromptForRating)
			Debug.Log("UniRate: the player is asked to rate the game");
	}
}
