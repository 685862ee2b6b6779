/*
 * Relays press and release of the score-menu exit button to PauseScript.instance, which shows or
 * hides the active exit-text image.
 */
using UnityEngine;

public class ScoreMenuExitButtonScript : MonoBehaviour {


    public void ScoreMenuExitButtonPressed()
    {
        PauseScript.instance.ExitGameTextActivated();
    }

    public void ScoreMenuExitButtonReleased()
    {
        PauseScript.instance.ExitGameTextDeactivated();
    }
}
