/*
 * Runs a side-scrolling level. Start collects checkpoints, objects and skies, sorts each list by x
 * and leaves only a leading window of them active. Every physics step, FixedUpdate compares the
 * player's x with the next item of each list and moves that list's index forward. This streams
 * objects and skies in and out and speeds the surfer up at each checkpoint. KillPlayer or
 * CallEndGameCoroutine starts one long real-time coroutine. It freezes time, shows a score panel
 * scaled by the star count, waits for zerohealthbuttonNOT to turn false, adds the stars to the
 * points and reloads the level.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using ChartboostSDK;

public class LevelManagerPLAYERSURFER : MonoBehaviour
{
    public EndGameDetectionScript EGDS;

    public BackGroundScript BGS;

	public ScoreMenuInfinityStarParticle smiSP;
	
	public Transform pozicijarespanovanja;

	/// <summary>
	/// Gate for the end of KillPlayerCoroutine: it holds at true while the score panel is shown,
	/// the coroutine waits until it becomes false, and the coroutine sets it back to true before
	/// loading.
	/// </summary>
	public bool zerohealthbuttonNOT = true;

    /// <summary>
    /// True while KillPlayerCoroutine runs after KillPlayer started it; KillPlayer checks it so a
    /// second kill does not start a second sequence.
    /// </summary>
    bool isrunning;

    public ContollerPLAYERSURFER cPS;

	public GameObject playersurfer;
	/// <summary>
	/// Filled and sorted by x in Start; the index fields below point into these lists and only ever
	/// increase.
	/// </summary>
	private List<CheckPointPLAYERSURFER> _checkpointsPS;
	private List<ObjectActivationScript> _objects;
	private List<SkyActivationScript> _skys;

	/// <summary>
	/// Counts checkpoints passed; reaching 40 shows the congratulation text.
	/// </summary>
	public int _currentCheckPointIndexPS = 0;
	private int _currentObjectIndexPS = 0;
	private int _currentSkyIndex = 0;

    void Start()
    {
        // Requests an interstitial ahead of time so the showInterstitial call near the end of the
        // death sequence has one to show.
        Chartboost.cacheInterstitial(CBLocation.Default);

        // The loading bar stays hidden until the level reload starts.
        image2.enabled = false;

        _currentObjectIndexPS = 0;
        _currentCheckPointIndexPS = 0;
        _currentSkyIndex = 0;

		// Sorting by x makes list order match the order in which the player, moving right, reaches
		// the items, which FixedUpdate relies on by only ever checking the next index.
		_checkpointsPS = (from t in FindObjectsOfType<CheckPointPLAYERSURFER>() orderby t.transform.position.x select t).ToList();
		_objects = (from t in FindObjectsOfType<ObjectActivationScript>() orderby t.transform.position.x select t).ToList();
		_skys = (from t in FindObjectsOfType<SkyActivationScript>() orderby t.transform.position.x select t).ToList();

        // Only the first ten objects (indices 0 to 9) stay active; FixedUpdate turns the rest on
        // one at a time as the player advances.
        for (int i = 0; i <= _objects.Count - 1; i++)
        {
            if (i >= 10)
            {
				_objects[i].gameObject.SetActive(false);
            }
        }

        // Only the first sky stays active at the start.
        for (int i = 0; i <= _skys.Count - 1; i++)
        {
            if (i >= 1)
            {
				_skys[i].gameObject.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Each list moves at most one step per physics tick, so if the player passes several items in
    /// one tick, the list takes that many ticks to catch up.
    /// </summary>
    void FixedUpdate()
    {
    // Reads index +1, the checkpoint after the last one passed; once the last checkpoint, object or
    // sky has been passed there is nothing ahead, and its distance stays positive.
    float nearestCheckPointDistance = _currentCheckPointIndexPS + 1 < _checkpointsPS.Count ? _checkpointsPS[_currentCheckPointIndexPS + 1].transform.position.x - playersurfer.transform.position.x : float.MaxValue;
    // A positive distance means the item is still ahead; zero or less means the player's x has
    // reached or passed it.
    float nearestObjectDistance = _currentObjectIndexPS < _objects.Count ? _objects[_currentObjectIndexPS].transform.position.x - playersurfer.transform.position.x : float.MaxValue;
    float nearestSkyDistance = _currentSkyIndex < _skys.Count ? _skys[_currentSkyIndex].transform.position.x - playersurfer.transform.position.x : float.MaxValue;

		if (nearestCheckPointDistance <= 0)
        {
            _currentCheckPointIndexPS++;

			// Fires once, when the counter first reaches exactly 40.
			if (_currentCheckPointIndexPS == 40) {
				LastCheckpointFunction ();
			}

			// Each checkpoint adds 0.5 to the surfer speed; after 4 checkpoints it is 2 higher
			// than at the start.
			cPS.brzinaSurfera += 0.5f;
        }

		if (nearestObjectDistance <= 0)
        {
			// Enables the object 10 ahead of the one just passed, which keeps the active window 10
			// wide; near the level's end no object is left that far ahead.
			if (_currentObjectIndexPS + 10 < _objects.Count)
			{
				_objects[_currentObjectIndexPS + 10].gameObject.SetActive(true);
			}


            // Destroys the object two behind the current one after 0.5 s. For example, at index 5
            // object 3 goes, so passed objects leave the scene while the list keeps their slots.
            if (_currentObjectIndexPS >= 2)
            {
                Destroy(_objects[_currentObjectIndexPS - 2].gameObject, 0.5f);
            }

            _currentObjectIndexPS++;
        }

		if (nearestSkyDistance <= 0)
        {
			// Activates the following sky, if there is one, and hides the one before the one just
			// reached, so at most two skies are visible.
			if (_currentSkyIndex + 1 < _skys.Count)
			{
				_skys[_currentSkyIndex + 1].gameObject.SetActive(true);
			}
            // At index 0 there is no earlier sky to hide.
            if (_currentSkyIndex >= 1)
            {
				_skys[_currentSkyIndex - 1].gameObject.SetActive(false);
            }
            _currentSkyIndex++;
        }
	}

    /// <summary>
    /// Entry point for death; ignored while a sequence is already running.
    /// </summary>
    public void KillPlayer()
    {
        if (!isrunning)
        {
            StartCoroutine(KillPlayerCoroutine());
        }
    }


    /// <summary>
    /// Every wait goes through WaitForRealTime because Time.timeScale is set to 0 partway through,
    /// and a wait in scaled time would never finish after that.
    /// </summary>
    public IEnumerator KillPlayerCoroutine()
    {
        isrunning = true;
        Debug.Log("ulaz u korutinu");
        PauseScript.instance.gamestarted = false;
        // Marks the game as stopped and raises drag to 3, so the surfer decelerates during the
        // 1.25 s wait.
        cPS.rb.drag = 3f;
        yield return StartCoroutine(CoroutineUtilities.WaitForRealTime(1.25f));
        // In the end-game case the fade starts after 3 s more.
        if (EGDS.EndGameFlag)
        {
            yield return StartCoroutine(CoroutineUtilities.WaitForRealTime(3f));
        }
        PauseScript.instance.blackPanel.enabled = true;
        // Setting alpha to 0 instantly first makes the following 1 s fade start from fully
        // transparent.
        PauseScript.instance.blackPanel.CrossFadeAlpha(0f, 0f, true);
        PauseScript.instance.blackPanel.CrossFadeAlpha(1f, 1f, true);
        yield return StartCoroutine(CoroutineUtilities.WaitForRealTime(0.5f));
        PauseScript.instance.anim4.Play("MenuPanelPlayedSlideOut");
        yield return StartCoroutine(CoroutineUtilities.WaitForRealTime(0.25f));
        // The end-game texts are hidden while the black panel covers the screen.
        if (EGDS.EndGameFlag)
        {
            EGDS.Congratulations.enabled = false;
            EGDS.EndOfTheGame.enabled = false;
        }
        PauseScript.instance.OptionsPanel.CrossFadeAlpha(1f, 1.5f, true);
        yield return StartCoroutine(CoroutineUtilities.WaitForRealTime(0.5f));
        yield return StartCoroutine(CoroutineUtilities.WaitForRealTime(1f));
        // Freezes game time from here on, so physics and FixedUpdate stop while this coroutine
        // keeps going on real time.
        Time.timeScale = 0.0f;
        BGS.BackGroundSoundPause();
        yield return StartCoroutine(CoroutineUtilities.WaitForRealTime(0.8f));
        PauseScript.instance.infinityStar.enabled = true;
        PauseScript.instance.infinityStarValue.enabled = true;
        PauseScript.instance.lightYears.enabled = true;
        PauseScript.instance.lightYearsValue.enabled = true;
        PauseScript.instance.youcollected.enabled = true;
        PauseScript.instance.gameLogo.enabled = true;
        PauseScript.instance.blackPanel.CrossFadeAlpha(0f, 1f, true);
        yield return StartCoroutine(CoroutineUtilities.WaitForRealTime(0.25f));
        yield return StartCoroutine(CoroutineUtilities.WaitForRealTime(0.25f));
        PauseScript.instance.zerohealthAnimator.enabled = true;
        PauseScript.instance.zerohealthAnimator.Play("zerohealthSlideIn");
        yield return StartCoroutine(CoroutineUtilities.WaitForRealTime(0.5f));
        PauseScript.instance.infinitystarpanel1ANIMATOR.enabled = true;
        PauseScript.instance.infinitystarpanel1ANIMATOR.Play("infinitystar1animatedpanelSlideIn");
        yield return StartCoroutine(CoroutineUtilities.WaitForRealTime(0.25f));
        // Panels unlock in steps of 20 stars: panel k shows when infinityStars is at least
        // 20*(k-1), and panel 1 always shows. For example, 45 stars shows panels 1 to 3.
        if (PauseScript.instance.infinityStars >= 20)
        {
            PauseScript.instance.infinitystarpanel2ANIMATOR.enabled = true;
            PauseScript.instance.infinitystarpanel2ANIMATOR.Play("infinitystar2animatedpanelSlideIn");
        }
        yield return StartCoroutine(CoroutineUtilities.WaitForRealTime(0.25f));
        if (PauseScript.instance.infinityStars >= 40)
        {
            PauseScript.instance.infinitystarpanel3ANIMATOR.enabled = true;
            PauseScript.instance.infinitystarpanel3ANIMATOR.Play("infinitystar3animatedpanelSlideIn");
        }
        yield return StartCoroutine(CoroutineUtilities.WaitForRealTime(0.25f));
        if (PauseScript.instance.infinityStars >= 60)
        {
            PauseScript.instance.infinitystarpanel4ANIMATOR.enabled = true;
            PauseScript.instance.infinitystarpanel4ANIMATOR.Play("infinitystar4animatedpanelSlideIn");
        }
        yield return StartCoroutine(CoroutineUtilities.WaitForRealTime(0.25f));
        // Each star image trigger uses the same threshold as its panel but fires a few 0.25 s
        // steps later, so 45 stars also activates images 1 to 3.
        PauseScript.instance.infinitystarimagel1ANIMATOR.SetTrigger("Activate");
        if (PauseScript.instance.infinityStars >= 80)
        {
            PauseScript.instance.infinitystarpanel5ANIMATOR.enabled = true;
            PauseScript.instance.infinitystarpanel5ANIMATOR.Play("infinitystar5animatedpanelSlideIn");
        }
        yield return StartCoroutine(CoroutineUtilities.WaitForRealTime(0.25f));
        if (PauseScript.instance.infinityStars >= 20)
        {
            PauseScript.instance.infinitystarimage2ANIMATOR.SetTrigger("Activate2");
        }
        if (PauseScript.instance.infinityStars >= 100)
        {
            PauseScript.instance.infinitystarpanel6ANIMATOR.enabled = true;
            PauseScript.instance.infinitystarpanel6ANIMATOR.Play("infinitystar6animatedpanelSlideIn");
        }
        yield return StartCoroutine(CoroutineUtilities.WaitForRealTime(0.25f));
        if (PauseScript.instance.infinityStars >= 40)
        {
            PauseScript.instance.infinitystarimage3ANIMATOR.SetTrigger("Activate3");
        }
        if (PauseScript.instance.infinityStars >= 120)
        {
            PauseScript.instance.infinitystarpanel7ANIMATOR.enabled = true;
            PauseScript.instance.infinitystarpanel7ANIMATOR.Play("infinitystar7animatedpanelSlideIn");
        }
        yield return StartCoroutine(CoroutineUtilities.WaitForRealTime(0.25f));
        if (PauseScript.instance.infinityStars >= 60)
        {
            PauseScript.instance.infinitystarimage4ANIMATOR.SetTrigger("Activate4");
        }
        if (PauseScript.instance.infinityStars >= 140)
        {
            PauseScript.instance.infinitystarpanel8ANIMATOR.enabled = true;
            PauseScript.instance.infinitystarpanel8ANIMATOR.Play("infinitystar8animatedpanelSlideIn");
        }
        yield return StartCoroutine(CoroutineUtilities.WaitForRealTime(0.25f));
        if (PauseScript.instance.infinityStars >= 80)
        {
            PauseScript.instance.infinitystarimage5ANIMATOR.SetTrigger("Activate5");
        }
        if (PauseScript.instance.infinityStars >= 160)
        {
            PauseScript.instance.infinitystarpanel9ANIMATOR.enabled = true;
            PauseScript.instance.infinitystarpanel9ANIMATOR.Play("infinitystar9animatedpanelSlideIn");
        }
        yield return StartCoroutine(CoroutineUtilities.WaitForRealTime(0.25f));
        if (PauseScript.instance.infinityStars >= 100)
        {
            PauseScript.instance.infinitystarimage6ANIMATOR.SetTrigger("Activate6");
        }
        if (PauseScript.instance.infinityStars >= 180)
        {
            PauseScript.instance.infinitystarpanel10ANIMATOR.enabled = true;
            PauseScript.instance.infinitystarpanel10ANIMATOR.Play("infinitystar10animatedpanelSlideIn");
        }
        yield return StartCoroutine(CoroutineUtilities.WaitForRealTime(0.25f));
        if (PauseScript.instance.infinityStars >= 120)
        {
            PauseScript.instance.infinitystarimage7ANIMATOR.SetTrigger("Activate7");
        }
        if (PauseScript.instance.infinityStars >= 200)
        {
            PauseScript.instance.infinitystarpanel11ANIMATOR.enabled = true;
            PauseScript.instance.infinitystarpanel11ANIMATOR.Play("infinitystar11animatedpanelSlideIn");
        }
        // From here each further image adds its own 0.25 s wait only when its threshold is met, so
        // fewer stars shorten the sequence.
        if (PauseScript.instance.infinityStars >= 140)
        {
            yield return StartCoroutine(CoroutineUtilities.WaitForRealTime(0.25f));
            PauseScript.instance.infinitystarimage8ANIMATOR.SetTrigger("Activate8");
        }
        if (PauseScript.instance.infinityStars >= 160)
        {
            yield return StartCoroutine(CoroutineUtilities.WaitForRealTime(0.25f));
            PauseScript.instance.infinitystarimage9ANIMATOR.SetTrigger("Activate9");
        }
        if (PauseScript.instance.infinityStars >= 180)
        {
            yield return StartCoroutine(CoroutineUtilities.WaitForRealTime(0.25f));
            PauseScript.instance.infinitystarimage10ANIMATOR.SetTrigger("Activate10");
        }
        if (PauseScript.instance.infinityStars >= 200)
        {
            yield return StartCoroutine(CoroutineUtilities.WaitForRealTime(0.25f));
            PauseScript.instance.infinitystarimage11ANIMATOR.SetTrigger("Activate11");
        }
        yield return StartCoroutine(CoroutineUtilities.WaitForRealTime(0.25f));
        // Shows the interstitial cached in Start.
        Chartboost.showInterstitial(CBLocation.Default);
        yield return StartCoroutine(CoroutineUtilities.WaitForRealTime(1f));
        // Polls every frame until zerohealthbuttonNOT turns false; yield return null still
        // advances each frame with timeScale at 0.
        while (true)
        {
            yield return null;
            if (zerohealthbuttonNOT == false)
            {
                break;
            }
        }
        // All eleven deactivate triggers are set regardless of which images were activated.
        PauseScript.instance.infinitystarimagel1ANIMATOR.SetTrigger("Deactivate");
        PauseScript.instance.infinitystarimage2ANIMATOR.SetTrigger("Deactivate2");
        PauseScript.instance.infinitystarimage3ANIMATOR.SetTrigger("Deactivate3");
        PauseScript.instance.infinitystarimage4ANIMATOR.SetTrigger("Deactivate4");
        PauseScript.instance.infinitystarimage5ANIMATOR.SetTrigger("Deactivate5");
        PauseScript.instance.infinitystarimage6ANIMATOR.SetTrigger("Deactivate6");
        PauseScript.instance.infinitystarimage7ANIMATOR.SetTrigger("Deactivate7");
        PauseScript.instance.infinitystarimage8ANIMATOR.SetTrigger("Deactivate8");
        PauseScript.instance.infinitystarimage9ANIMATOR.SetTrigger("Deactivate9");
        PauseScript.instance.infinitystarimage10ANIMATOR.SetTrigger("Deactivate10");
        PauseScript.instance.infinitystarimage11ANIMATOR.SetTrigger("Deactivate11");
        PauseScript.instance.webAnimator.Play("webpanelSlideOut");
        yield return StartCoroutine(CoroutineUtilities.WaitForRealTime(0.25f));
        PauseScript.instance.zerohealthAnimator.Play("zerohealthSlideOut");
        PauseScript.instance.youtubeAnimator.Play("youtubePanelSlideOut");
        yield return StartCoroutine(CoroutineUtilities.WaitForRealTime(0.5f));
        PauseScript.instance.facebookAnimator.Play("FaceBookPanelSlideOut");
        yield return StartCoroutine(CoroutineUtilities.WaitForRealTime(0.75f));
        PauseScript.instance.infinitystarpanel1ANIMATOR.Play("infinitystar1animatedpanelSlideOut");
        // Slides out only the panels that slid in, using the same 20-star thresholds.
        if (PauseScript.instance.infinityStars >= 20)
        {
            PauseScript.instance.infinitystarpanel2ANIMATOR.Play("infinitystar2animatedpanelSlideOut");
        }
        if (PauseScript.instance.infinityStars >= 40)
        {
            PauseScript.instance.infinitystarpanel3ANIMATOR.Play("infinitystar3animatedpanelSlideOut");
        }
        if (PauseScript.instance.infinityStars >= 60)
        {
            PauseScript.instance.infinitystarpanel4ANIMATOR.Play("infinitystar4animatedpanelSlideOut");
        }
        if (PauseScript.instance.infinityStars >= 80)
        {
            PauseScript.instance.infinitystarpanel5ANIMATOR.Play("infinitystar5animatedpanelSlideOut");
        }
        if (PauseScript.instance.infinityStars >= 100)
        {
            PauseScript.instance.infinitystarpanel6ANIMATOR.Play("infinitystar6animatedpanelSlideOut");
        }
        if (PauseScript.instance.infinityStars >= 120)
        {
            PauseScript.instance.infinitystarpanel7ANIMATOR.Play("infinitystar7animatedpanelSlideOut");
        }
        if (PauseScript.instance.infinityStars >= 140)
        {
            PauseScript.instance.infinitystarpanel8ANIMATOR.Play("infinitystar8animatedpanelSlideOut");
        }
        if (PauseScript.instance.infinityStars >= 160)
        {
            PauseScript.instance.infinitystarpanel9ANIMATOR.Play("infinitystar9animatedpanelSlideOut");
        }
        if (PauseScript.instance.infinityStars >= 180)
        {
            PauseScript.instance.infinitystarpanel10ANIMATOR.Play("infinitystar10animatedpanelSlideOut");
        }
        if (PauseScript.instance.infinityStars >= 200)
        {
            PauseScript.instance.infinitystarpanel11ANIMATOR.Play("infinitystar11animatedpanelSlideOut");
        }
        PauseScript.instance.infinityStar.enabled = false;
        PauseScript.instance.infinityStarValue.enabled = false;
        PauseScript.instance.lightYears.enabled = false;
        PauseScript.instance.lightYearsValue.enabled = false;
        PauseScript.instance.youcollected.enabled = false;
        PauseScript.instance.gameLogo.enabled = false;
        yield return StartCoroutine(CoroutineUtilities.WaitForRealTime(1f));
        // Re-arms the gate so a later run waits again.
        zerohealthbuttonNOT = true;
        // Adds the stars collected this run to the overall points.
        GameManager.Instance.Points += PauseScript.instance.infinityStars;
        // Loads the level asynchronously while image2 shows load progress as a fill from 0 to 1.
        AsyncOperation levelLoad = Application.LoadLevelAsync("GE_Level_1");
        image2.enabled = true;
        image2.fillAmount = 0;
        while (!levelLoad.isDone)
        {
            image2.fillAmount = levelLoad.progress;
            yield return null;
        }
        // Once the async load is done, a synchronous load of build index 1 follows.
        Application.LoadLevel(1);
        Debug.Log("izlaz iz korutine");
        isrunning = false;
    }

    #region RealTimeCoroutine

    public static class CoroutineUtilities
    {
        /// <summary>
        /// Yields each frame until delay seconds of real time have passed since the wait started.
        /// For example, started at 10.0 s with 0.25, it finishes on the first frame at or after
        /// 10.25 s. The outer loop runs only once.
        /// </summary>
        public static IEnumerator WaitForRealTime(float delay)
        {
            while (true)
            {
                float pauseEndTime = Time.realtimeSinceStartup + delay;
                while (Time.realtimeSinceStartup < pauseEndTime)
                {
                    yield return 0;
                }
                break;
            }
        }
    }

    #endregion
    #region winningpanel

    /// <summary>
    /// Loading bar filled during the reload; Start hides it.
    /// </summary>
    public Image image2;
    public Text congratulationText2;

    /// <summary>
    /// Shows the congratulation text for 2.5 s of real time.
    /// </summary>
    IEnumerator LastCheckPointCoroutine()
	{
        congratulationText2.enabled = true;
		yield return StartCoroutine(CoroutineUtilities.WaitForRealTime(2.5f));
        congratulationText2.enabled = false;

	}

	public void LastCheckpointFunction()
	{
		StartCoroutine (LastCheckPointCoroutine());
    }

    #endregion

    /// <summary>
    /// Starts the same sequence as KillPlayer, but without the isrunning check.
    /// </summary>
    public void CallEndGameCoroutine()
    {
        StartCoroutine(KillPlayerCoroutine());
    }
}
