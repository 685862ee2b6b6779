/*
 * Plays the example's game as a player would. Each test calls Scenes.Start, which resets the
 * static engine state, then runs frames with Host.Run or Host.Frame and presses buttons with
 * Host.Broadcast by method name. Launch starts the sample level from level.txt plus any extra
 * lines and lets 4 s of intro pass; Play also presses Play. Assertions read fields of PauseScript,
 * the level manager and the surfer, and console output caught by Output. GameManager.Points is a
 * plain static that Reset does not clear, so a test that checks it compares against its value at
 * the start.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

// The engine stand-in keeps its state in statics.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// What a player does, through the example's scenes and its sample level, as the presses reach
/// the scripts.
/// </summary>
public class GameTests
{
	/// <summary>
	/// Read once, when the class is first used, from the test's output folder.
	/// </summary>
	static readonly string[] sample = File.ReadAllLines(Path.Combine(AppContext.BaseDirectory, "level.txt"));

	/// <summary>
	/// Found anew on each use, so after a reload these give the new scene's objects.
	/// </summary>
	static ContollerPLAYERSURFER Surfer => Object.FindObjectOfType<ContollerPLAYERSURFER>();
	static LevelManagerPLAYERSURFER Manager => Object.FindObjectOfType<LevelManagerPLAYERSURFER>();

	// Starts the game on the sample level, with extra items, and lets the intro finish.
	static PauseScript Launch (params string[] extra)
	{
		Scenes.Start(sample.Concat(extra).ToArray());
		// 240 frames of 1/60 s.
		Host.Run(4f);
		return PauseScript.instance;
	}

	static PauseScript Play (params string[] extra)
	{
		var ps = Launch(extra);
		Host.Broadcast("Play");
		return ps;
	}

	static void RunUntil (Func<bool> done)
	{
		// At most 3600 frames, or 60 s of real time. Frames advance even at time scale 0, though
		// game time then stands still. The assert fails the test if the condition never came true.
		for (int frame = 0; frame < 3600 && !done(); frame++)
			Host.Frame();
		Assert.True(done());
	}

	/// <summary>
	/// Debug.Log writes to the console, so swapping Console.Out catches the engine's logs and the
	/// exceptions Host prints. The finally block restores the console even if the action throws.
	/// </summary>
	static string Output (Action action)
	{
		var console = Console.Out;
		var output = new StringWriter();
		Console.SetOut(output);
		try { action(); }
		finally { Console.SetOut(console); }
		return output.ToString();
	}

	/// <summary>
	/// Sorted x of every T on an active object. Deactivated or destroyed items drop out, which is
	/// how the tests see items come and go.
	/// </summary>
	static float[] Active<T> () where T : Component =>
		Object.FindObjectsOfType<T>().Select(c => c.transform.position.x).OrderBy(x => x).ToArray();

	[Fact]
	public void FirstLaunchPlaysTheIntroAndShowsThePlayButton ()
	{
		Scenes.Start(sample);
		Host.Run(1f);
		var ps = PauseScript.instance;
		Assert.False(ps.PlayButton.enabled);
		Assert.True(Surfer.anim.enabled);
		Host.Run(3f);
		Assert.Equal(0, Object.FindObjectOfType<DontDestroyOnLoad>().flag);
		Assert.Equal(0f, Time.timeScale);
		Assert.All(Object.FindObjectOfType<HealthBar>().GetComponentsInChildren<SpriteRenderer>(), s => Assert.False(s.enabled));
		Assert.Equal("webpanelSlideIn", ps.webAnimator.state);
		Assert.Equal("youtubePanelSlideIn", ps.youtubeAnimator.state);
		Assert.Equal("FaceBookPanelSlideIn", ps.facebookAnimator.state);
		Assert.True(ps.PlayButton.enabled && ps.PlayButtonTextImage.enabled);
	}

	[Fact]
	public void PlayCountsTheRunAndShowsTheHud ()
	{
		var ps = Launch();
		Host.Broadcast("Pressed");
		Assert.True(ps.PlayButtonTextActiveImage.enabled && !ps.PlayButtonTextImage.enabled);
		Host.Broadcast("Released");
		Assert.True(!ps.PlayButtonTextActiveImage.enabled && ps.PlayButtonTextImage.enabled);
		Host.Broadcast("Play");
		Assert.Equal(1, Object.FindObjectOfType<DontDestroyOnLoad>().flag);
		Assert.Equal(1f, Time.timeScale);
		Assert.True(ps.distancetext.enabled && ps.distancevaluetext.enabled && ps.starrImage.enabled && ps.starrText.enabled);
		Assert.All(Object.FindObjectOfType<HealthBar>().GetComponentsInChildren<SpriteRenderer>(), s => Assert.True(s.enabled));
		Host.Run(1f);
		// About 50 fixed steps of 0.02 s at speed 5 move the player some 5 units, with no drag
		// set.
		Assert.True(Surfer.transform.position.x > 4f);
	}

	[Fact]
	public void TheRunPassesCheckpointsObjectsAndSkies ()
	{
		var ps = Play();
		// Object 2 (x 13) passed: object 12 comes on, and object 0 goes 0.5 s later.
		RunUntil(() => Active<ObjectActivationScript>().Max() == 63f);
		Assert.Equal(3f, Active<ObjectActivationScript>().Min());
		Assert.Equal("2", ps.distancevaluetext.text);
		Assert.Equal(6f, Surfer.brzinaSurfera);
		Host.Run(0.6f);
		Assert.Equal(8f, Active<ObjectActivationScript>().Min());
		Assert.Equal(63f, Active<ObjectActivationScript>().Max());

		RunUntil(() => Active<SkyActivationScript>().Contains(80f));
		Assert.Equal(new[] { 40f, 80f }, Active<SkyActivationScript>());
		Assert.InRange(Surfer.transform.position.x, 40f, 41f);

		RunUntil(() => ps.distancevaluetext.text == "40");
		Assert.Equal(25f, Surfer.brzinaSurfera);
		Assert.True(Manager.congratulationText2.enabled);
		Host.Run(2.6f);
		Assert.False(Manager.congratulationText2.enabled);

		// Past the last checkpoint, object and sky the run goes on: nothing is left ahead to reach.
		Scenes.Start(new[] { "checkpoint 0", "checkpoint 5", "sky 0", "sky 10", "end 100 0" }
			.Concat(Enumerable.Range(1, 12).Select(i => "object " + 2 * i + " 4")).ToArray());
		Host.Run(4f);
		Host.Broadcast("Play");
		// Host.Send prints a thrown exception and goes on, so only the caught log shows one.
		var log = Output(() => RunUntil(() => Surfer.transform.position.x > 30f));
		Assert.DoesNotContain("Exception", log);
		Assert.Equal(new[] { 10f }, Active<SkyActivationScript>());
		Assert.Equal(new[] { 22f, 24f }, Active<ObjectActivationScript>());
	}

	[Fact]
	public void StaticAndDynamicStarsCountOnce ()
	{
		var ps = Play();
		RunUntil(() => StarSingleton.instance.starCounter == 1);
		Assert.Equal("1", ps.privremeniBrojZvjezdica.text);
		Host.Run(0.4f);
		Assert.Equal("", ps.privremeniBrojZvjezdica.text);
		// The dynamic star at (20, 2) lies off the path: it flies in once the player is near.
		RunUntil(() => StarSingleton.instance.starCounter == 2);
		Host.Run(3f);
		Assert.Equal(2, StarSingleton.instance.starCounter);
		Assert.Equal("2", ps.starrText.text);
		Assert.Equal(60f, Active<StaticStarDestroyer>().Min());
		Assert.Equal(80f, Active<LerpScript>().Min());
	}

	[Fact]
	public void PauseFreezesTheRunAndResumeGoesOn ()
	{
		var ps = Play();
		Host.Run(1f);
		var music = Object.FindObjectOfType<AudioSource>();
		Host.Broadcast("MenuPlayed");
		Host.Run(1f);
		var x = Surfer.transform.position.x;
		Host.Run(1f);
		// At time scale 0, deltaTime is 0, no fixed step runs and the player stays put.
		Assert.Equal(x, Surfer.transform.position.x);
		Assert.Equal(0f, Time.timeScale);
		Assert.False(music.isPlaying);
		Assert.Equal("ResumeGamePanelSlideIn", ps.resumeGamePanelAnimator.state);
		Host.Broadcast("PressedResumeButton");
		Assert.True(ps.ResumeGameTextActive.enabled && !ps.ResumeGameText.enabled);
		Host.Broadcast("ReleasedResumeButton");
		Assert.True(!ps.ResumeGameTextActive.enabled && ps.ResumeGameText.enabled);
		Host.Broadcast("Resume");
		Assert.Equal(1f, Time.timeScale);
		Assert.True(music.isPlaying);
		Host.Run(1f);
		Assert.True(Surfer.transform.position.x > x + 5f);
	}

	[Fact]
	public void ZeroHealthShowsTheScoreScreenAndPlayAgainRestarts ()
	{
		int points = GameManager.Instance.Points;
		// Twenty stars at x 30 to 49 on y 0, the player's line, plus two obstacles.
		var stars = Enumerable.Range(30, 20).Select(x => "star " + x + " 0");
		var ps = Play(stars.Append("obstacle 70 0").Append("obstacle 90 0").ToArray());
		var log = Output(() => Host.Run(30f));
		Assert.Equal(0, Surfer.Health);
		Assert.Equal("zerohealthSlideIn", ps.zerohealthAnimator.state);
		Assert.Equal("infinitystar2animatedpanelSlideIn", ps.infinitystarpanel2ANIMATOR.state);
		Assert.False(ps.infinitystarpanel3ANIMATOR.enabled);
		Assert.True(ps.infinityStarValue.enabled && ps.lightYearsValue.enabled);
		Assert.Equal("0024", ps.infinityStarValue.text);
		Assert.Equal("020", ps.lightYearsValue.text);
		Assert.Contains("interstitial shown", log);

		Host.Broadcast("PlayAgainButton");
		Assert.True(ps.PlayAgainButtonImageACTIVE.enabled);
		Host.Broadcast("PlayAgainButtonReleased");
		Assert.False(ps.PlayAgainButtonImageACTIVE.enabled);
		Host.Broadcast("zerohealthButtonClicked");
		Host.Run(4f);
		// The reload built a new PauseScript.
		Assert.NotSame(ps, PauseScript.instance);
		Assert.Equal(points + 24, GameManager.Instance.Points);
		Assert.Equal((points + 24).ToString(), PauseScript.instance.starrTextOnPanel.text);
		Host.Run(2f);
		// The loader object is kept across the reload, so its flag goes on counting runs.
		Assert.Equal(2, Object.FindObjectOfType<DontDestroyOnLoad>().flag);
		Assert.Equal(1f, Time.timeScale);
		Assert.True(Surfer.transform.position.x > 0f);
	}

	[Fact]
	public void TheLevelsEndShowsAndHidesTheCongratulations ()
	{
		Play();
		var end = Manager.EGDS;
		RunUntil(() => end.EndGameFlag);
		Assert.True(end.Congratulations.enabled && end.EndOfTheGame.enabled);
		Host.Run(6f);
		Assert.False(end.Congratulations.enabled || end.EndOfTheGame.enabled);
		Assert.Equal(1, Surfer.Health);
	}

	[Fact]
	public void TheScoreMenusExitAsksToRateAndQuitsOnYes ()
	{
		var ps = Launch();
		var log = Output(() => Host.Broadcast("ExitButtonScoreMenu"));
		Assert.Contains("rate the game", log);
		Assert.True(ps.exitGamePanelImage.enabled && ps.exitGameText.enabled);
		// Fill switches a Button's Image, not the Button, so the images are what is checked.
		Assert.True(ps.exitGameeYesButton.image.enabled && ps.exitGameNoButton.image.enabled);
		Assert.False(ps.Facebook.enabled || ps.Youtube.enabled || ps.Web.enabled);
		Host.Broadcast("ExitPanelNoButton");
		Assert.False(ps.exitGamePanelImage.enabled || ps.exitGameText.enabled);
		Assert.False(ps.exitGameeYesButton.image.enabled || ps.exitGameNoButton.image.enabled);
		Assert.True(ps.Facebook.enabled && ps.Youtube.enabled && ps.Web.enabled);
		Host.Broadcast("ScoreMenuExitButtonPressed");
		Assert.True(ps.ExitGameTextImageActive.enabled);
		Host.Broadcast("ScoreMenuExitButtonReleased");
		Assert.False(ps.ExitGameTextImageActive.enabled);
		Assert.False(Host.quit);
		Host.Broadcast("ExitPanelYesButton");
		Assert.True(Host.quit);
	}

	[Fact]
	public void TheAdPanelsCloseButtonsHideThem ()
	{
		var ps = Launch();
		Host.Broadcast("ScoreMenuButtonClicked");
		Assert.False(ps.reklamaScorePanel.enabled || ps.reklamascoreExitButton.image.enabled);
		Assert.True(ps.reklamaPausePanel.enabled);
		Host.Broadcast("reklamaPausePanelButtonClicked");
		Assert.False(ps.reklamaPausePanel.enabled || ps.reklamaPausePanelButton.image.enabled);
	}

	[Fact]
	public void TheLinksOpenTheirAddresses ()
	{
		Launch();
		// The engine's OpenURL only prints the address.
		Assert.Contains("OpenURL https://www.facebook.com/", Output(() => Host.Broadcast("ClickFaceBookButton")));
		Assert.Contains("OpenURL https://www.youtube.com/", Output(() => Host.Broadcast("ClickYouTubeButton")));
		Assert.Contains("OpenURL http://studio.example/", Output(() => Host.Broadcast("ClickWebPageButton")));
	}

	[Fact]
	public void AScoreStarParticleAppearsAtItsImageAndGoesAfterItsDuration ()
	{
		var ps = Play();
		var image = ps.InfinityStarImage1.GetComponent<ScoreMenuInfinityStarParticle>();
		image.transform.position = new Vector3(1f, 2f);
		image.Instantiator();
		Host.Frame();
		var particle = Assert.Single(Object.FindObjectsOfType<ScoreMenuAutoDestroyParticle>());
		Assert.Equal(image.transform.position, particle.transform.position);
		// Counting the earlier frame, 0.9 s and then 1.1 s bracket the particle system's default
		// duration of 1 s.
		Host.Run(0.9f);
		Assert.Single(Object.FindObjectsOfType<ScoreMenuAutoDestroyParticle>());
		Host.Run(0.2f);
		Assert.Empty(Object.FindObjectsOfType<ScoreMenuAutoDestroyParticle>());

		// With the game paused, the effect still plays in real time.
		Host.Broadcast("MenuPlayed");
		image.Instantiator();
		Host.Run(0.5f);
		// ParticleSystem.time grows only through Simulate. About 0.5 s here shows the effect
		// advanced by unscaled frame time while the time scale was 0.
		Assert.InRange(Object.FindObjectOfType<ScoreMenuAutoDestroyParticle>().GetComponent<ParticleSystem>().time, 0.45f, 0.55f);
	}

	[Fact]
	public void TheEndOfARunLocksThePauseButtonAndRunsOnce ()
	{
		var ps = Play();
		Host.Frame();
		Assert.True(ps.MenuButtonPlayButton.enabled);
		// Health is set directly, with no obstacle hit, and one frame is enough to lock the pause
		// button.
		Surfer.Health = 0;
		Host.Frame();
		Assert.False(ps.MenuButtonPlayButton.enabled);
		var log = Output(() => {
			Manager.KillPlayer();
			Manager.KillPlayer();
			Host.Run(1f);
			Manager.KillPlayer();
		});
		// Three calls, one of them a second later, must log "ulaz u korutinu" only once.
		Assert.Single(log.Split('\n'), line => line == "ulaz u korutinu");
	}
}
