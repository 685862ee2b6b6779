// The host's part, which Unity's player plays for the game: it builds the loader scene and
// GE_Level_1 as their inspectors wire them, runs the frames and passes on a player's presses,
// one a line on standard input: "wait S", "show", or the name of a method that a button calls.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;

public static class Program
{
	/// <summary>
	/// args[0] names the level file, and each of its lines becomes one item in GE_Level_1. The loop
	/// stops when Application.Quit has set Host.quit or standard input ends. It checks quit before
	/// reading, so no line after the quitting press is read.
	/// </summary>
	static void Main (string[] args)
	{
		Scenes.Start(File.ReadAllLines(args[0]));
		string line;
		while (!Host.quit && (line = Console.ReadLine()) != null)
		{
			// RemoveEmptyEntries lets extra spaces pass and turns a blank line into no words,
			// which is skipped. Words after the first are read only by wait.
			var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			if (words.Length == 0)
				continue;
			// wait runs whole frames of 1/60 s: "wait 0.5" gives 30 frames, and "wait 0.01" rounds
			// 0.6 up to 1. The number is parsed in the invariant culture, so it takes a dot. Any
			// other word is sent as a method with no arguments to every active, enabled behaviour.
			// Broadcast counts those that have it, so 0 means nothing answered.
			if (words[0] == "wait")
				Host.Run(float.Parse(words[1], CultureInfo.InvariantCulture));
			else if (words[0] == "show")
				Console.Write(Scenes.Show());
			else if (Host.Broadcast(words[0]) == 0)
				Console.WriteLine("Nothing on the screen answers " + words[0]);
		}
		// The loop ends either way, but only a quit prints the closing line; the end of input does
		// not.
		if (Host.quit)
			Console.WriteLine("The game has quit.");
	}
}

/// <summary>
/// Builds both scenes in code, wired as the editor would wire them, and prints what the screen
/// shows.
/// </summary>
public static class Scenes
{
	// UI that the scripts switch on to show it starts off; the rest starts on.
	static readonly string[] startOff = {
		"PlayButton", "PlayButtonTextImage", "PlayButtonTextActiveImage", "MenuButtonPlay", "ResumeGameTextActive",
		"distancetext", "distancevaluetext", "starrImage", "starrText", "blackPanel", "infinityStar", "infinityStarValue",
		"lightYears", "lightYearsValue", "youcollected", "gameLogo", "exitGamePanelImage", "exitGameText",
		"exitGameeYesButton", "exitGameNoButton", "ExitGameTextImageActive", "PlayAgainButtonImageACTIVE",
		"image2", "congratulationText2", "Congratulations", "EndOfTheGame" };

	/// <summary>Registers the loader scene (0) and GE_Level_1 (1) with the level's items, and loads scene 0.</summary>
	public static void Start (string[] level)
	{
		// Reset clears earlier scenes, objects and time, so Start can run again in one process, as
		// the tests do between games.
		Host.Reset();
		// The order of registration gives the build indexes: Loader is 0 and GE_Level_1 is 1. Each
		// build runs on every load of its scene, so a reload makes fresh objects from the same
		// level lines.
		Host.AddScene("Loader", () => {
			// DontDestroyOnLoad marks its object as kept, so Load leaves the object and its flag
			// in place across reloads of the level.
			new GameObject("DontDestroyOnLoad").AddComponent<DontDestroyOnLoad>();
			new GameObject("LoadLevelPS").AddComponent<LoadLevelPS>();
		});
		Host.AddScene("GE_Level_1", () => BuildLevel(level));
		// Builds the loader scene at once and sends Awake; Start and the later switch of scene
		// come with the frames.
		Host.LoadFirst();
	}

	static void BuildLevel (string[] level)
	{
		var pause = new GameObject("PauseScript").AddComponent<PauseScript>();
		var manager = new GameObject("LevelManager").AddComponent<LevelManagerPLAYERSURFER>();
		new GameObject("StarSingleton").AddComponent<StarSingleton>();
		// The AudioSource sits beside BackGroundScript, which takes it with GetComponent in Start.
		// Pause and manager share that one script.
		var music = new GameObject("BackGround");
		music.AddComponent<AudioSource>();
		pause.BGS = manager.BGS = music.AddComponent<BackGroundScript>();

		// EndGameDetectionScript answers only objects tagged PlayerA.
		var player = new GameObject("Player") { tag = "PlayerA" };
		var surfer = manager.cPS = player.AddComponent<ContollerPLAYERSURFER>();
		manager.playersurfer = player;
		surfer.brzinaSurfera = 5f;
		surfer.Health = 3;
		// The host's physics moves Rigidbody2Ds and sends a trigger only when one collider of the
		// pair has one. Items without a Rigidbody2D therefore meet only the player.
		surfer.rb = player.AddComponent<Rigidbody2D>();
		player.AddComponent<CircleCollider2D>();
		surfer.anim = player.AddComponent<Animator>();
		surfer.anim.enabled = false;
		var healthBar = Child(player, "HealthBar");
		healthBar.AddComponent<HealthBar>();
		for (int i = 1; i <= 3; i++)
			Child(healthBar, "HealthSegment" + i).AddComponent<SpriteRenderer>();

		// Prefab takes the object out of the scene list, so it gets no frames and no search finds
		// it. Instantiate copies its components, after the Transform, into a new scene object.
		var starParticle = Host.Prefab("StarParticle");
		starParticle.AddComponent<ParticleSystem>();
		// Each line reads "kind x [y]". A missing y is 0, and a line of fewer than two words is
		// skipped. The item is named by the whole line, so "star 30 0" gives an object named that
		// at (30, 0). An unknown kind leaves a bare object at its place.
		foreach (var line in level)
		{
			var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			if (words.Length < 2)
				continue;
			var item = new GameObject(line);
			item.transform.position = new Vector3(Number(words, 1), Number(words, 2));
			switch (words[0])
			{
				case "checkpoint": item.AddComponent<CheckPointPLAYERSURFER>(); break;
				case "object": item.AddComponent<ObjectActivationScript>(); break;
				case "sky": item.AddComponent<SkyActivationScript>(); break;
				case "star":
					item.AddComponent<CircleCollider2D>();
					var star = item.AddComponent<StaticStarDestroyer>();
					star.PS = pause;
					star.particleeffect = starParticle;
					break;
				// A dynamic star is three objects: the LerpScript parent, an activation child
				// whose radius of 3 meets the player before the star's own 0.5 does, and the star
				// child that LerpScript finds by its StarDynamicDestructionScript.
				case "dynstar":
					item.AddComponent<LerpScript>().particleeffect = starParticle;
					var activation = Child(item, "activation");
					activation.AddComponent<CircleCollider2D>().radius = 3f;
					activation.AddComponent<StarDynamicActivationScript>();
					var dynamicStar = Child(item, "star");
					dynamicStar.AddComponent<CircleCollider2D>();
					dynamicStar.AddComponent<StarDynamicDestructionScript>();
					break;
				// ContollerPLAYERSURFER counts this tag, and each new overlap with it costs one
				// Health.
				case "obstacle":
					item.tag = "Obstacle";
					item.AddComponent<CircleCollider2D>();
					break;
				// Each end line replaces manager.EGDS, so the last one wins. Fill below
				// dereferences it, so the level needs at least one end line.
				case "end":
					item.AddComponent<CircleCollider2D>().radius = 2f;
					manager.EGDS = item.AddComponent<EndGameDetectionScript>();
					break;
			}
		}

		// Fill never creates Animator fields, because Animator is neither a GameObject nor in
		// UnityEngine.UI, so this one is set here.
		pause.resumeGamePanelAnimator = new GameObject("resumeGamePanel").AddComponent<Animator>();
		// Fill must run before the button scripts below, which hang on the objects it creates for
		// those fields.
		Fill(pause);
		Fill(manager);
		Fill(manager.EGDS);
		pause.pb.gameObject.AddComponent<PlayButtonScript>();
		pause.ResumeGame.gameObject.AddComponent<ResumeGameButtonScript>();
		pause.PlayAgainButtonImageNORMAL.gameObject.AddComponent<PlayAgainButtonScript>();
		pause.exitGameScoreMemu.gameObject.AddComponent<ScoreMenuExitButtonScript>();

		var scoreParticle = Host.Prefab("ScoreStarParticle");
		scoreParticle.AddComponent<ParticleSystem>();
		scoreParticle.AddComponent<ScoreMenuAutoDestroyParticle>();
		// Every public PauseScript field whose name starts with InfinityStarImage is read as the
		// GameObject that Fill made. Each gets a spawner that copies the score particle prefab.
		foreach (var field in typeof(PauseScript).GetFields().Where(f => f.Name.StartsWith("InfinityStarImage")))
			((GameObject)field.GetValue(pause)).AddComponent<ScoreMenuInfinityStarParticle>().particleeffect = scoreParticle;
		manager.smiSP = pause.InfinityStarImage1.GetComponent<ScoreMenuInfinityStarParticle>();
	}

	// Fills each UI or panel field that the scene leaves unset with an object named after the field;
	// a panel carries the Animator that PauseScript takes from it.
	static void Fill (MonoBehaviour script)
	{
		// Fields already set are kept. Fields of other types, such as scripts or Animators, are
		// left alone.
		foreach (var field in script.GetType().GetFields())
		{
			var type = field.FieldType;
			if (field.GetValue(script) != null || type != typeof(GameObject) && type.Namespace != "UnityEngine.UI")
				continue;
			var go = new GameObject(field.Name);
			if (type == typeof(GameObject))
			{
				go.AddComponent<Animator>();
				field.SetValue(script, go);
				continue;
			}
			var ui = (Behaviour)go.AddComponent(type);
			// For a Button the switch goes on the Image it shows, not on the Button itself. A
			// Button listed in startOff stays enabled but its image is off: exitGameeYesButton
			// starts hidden, while reklamaPausePanelButton's image is on.
			var shown = ui is Button button ? button.image = go.AddComponent<Image>() : ui;
			shown.enabled = !startOff.Contains(field.Name);
			field.SetValue(script, ui);
		}
	}

	/// <summary>
	/// Transform keeps world positions only, so the child starts on its parent but does not follow
	/// it later. The parent link serves activity and component searches.
	/// </summary>
	static GameObject Child (GameObject parent, string name)
	{
		var child = new GameObject(name);
		child.transform.parent = parent.transform;
		child.transform.position = parent.transform.position;
		return child;
	}

	static float Number (string[] words, int index)
	{
		// An index past the end gives 0, so "sky 40" reads y as 0.
		return index < words.Length ? float.Parse(words[index], CultureInfo.InvariantCulture) : 0f;
	}

	/// <summary>What the screen shows: the enabled UI and Animators on active objects, then the player and the music.</summary>
	public static string Show ()
	{
		var screen = new StringBuilder();
		// Only active objects are searched, and disabled behaviours are dropped. Colliders,
		// sprites and scripts print nothing, and the order follows creation.
		foreach (var b in Object.FindObjectsOfType<Behaviour>().Where(b => b.enabled))
			if (b is Text text)
				screen.AppendLine("Text " + b.gameObject.name + ": " + text.text);
			else if (b is Image || b is Button)
				screen.AppendLine(b.GetType().Name + " " + b.gameObject.name);
			else if (b is Animator animator)
				screen.AppendLine("Animator " + b.gameObject.name + ": " + animator.state);
		// The status line appears only while a surfer is active; the music object supplies the
		// AudioSource. An example: "time scale 1, player x 12.5, speed 5, health 3, music
		// playing".
		var surfer = Object.FindObjectOfType<ContollerPLAYERSURFER>();
		if (surfer != null)
			screen.AppendLine(string.Format(CultureInfo.InvariantCulture, "time scale {0}, player x {1:0.0}, speed {2}, health {3}, music {4}",
				Time.timeScale, surfer.transform.position.x, surfer.brzinaSurfera, surfer.Health,
				Object.FindObjectOfType<AudioSource>().isPlaying ? "playing" : "paused"));
		return screen.ToString();
	}
}
