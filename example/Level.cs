// Plays the engine's part for one level: loads it by name as Mad Level Manager does, wires its scene
// as the Inspector does, runs its frames, and takes a player's actions typed on standard input.
using System;
using System.Globalization;
using UnityEngine;

public class Level {
	
	/// <summary>
	/// Every action advances the scene in steps of this length: "wait 3" runs 3 / 0.25 = 12 frames,
	/// and each frame's Time.deltaTime is this value times Time.timeScale.
	/// </summary>
	public const float FrameSeconds = 0.25f;
	
	/// <summary>
	/// Load fills these in so that Play and State can reach the scene; Stag and Gorilla still point
	/// at the original animals after those leave the scene.
	/// </summary>
	public GameObject Gun;
	public GameObject Briefing;
	public GameObject Music;
	public GameObject Instructions;
	public GameObject TimerLabel;
	public GameObject CounterLabel;
	public GameObject LevelFinish;
	public GameObject LevelFail;
	public GameObject Stag;
	public GameObject Gorilla;
	public GameObject DontHit;
	
	public static void Main(string[] args)
	{
		// The first argument names the level, and "Level 1" is used when none is given.
		Level level = Load(args.Length > 0 ? args[0] : "Level 1");
		Console.WriteLine(level.State());
		
		string line;
		// Reading stops at end of input or once a script has called Application.LoadLevel, because
		// the stub engine leaves loadedLevelName null until then; state is printed only after an
		// action that Play accepts.
		while (Application.loadedLevelName == null && (line = Console.ReadLine()) != null)
		{
			if (level.Play(line))
			{
				Console.WriteLine(level.State());
			}
		}
		if (Application.loadedLevelName != null)
		{
			Console.WriteLine("Scene loaded: " + Application.loadedLevelName);
		}
	}
	
	/// <summary>
	/// Loads the level and runs its first frame.
	/// </summary>
	public static Level Load(string levelName)
	{
		// Only the scene list is emptied; Time.timeScale, Input, Application.loadedLevelName and
		// the level profile keep whatever earlier loads left in them.
		Engine.Clear();
		// This is set before the frame at the end of Load, which is the first time the added
		// scripts run Start.
		MadLevelManager.MadLevel.currentLevelName = levelName;
		Level level = new Level();
		
		// Camera.main finds the camera through this tag.
		new GameObject("Main Camera") { tag = "MainCamera" }.AddComponent<Camera>();
		level.Gun = new GameObject("Gun");
		level.Gun.AddComponent<Gun>();
		level.Music = new GameObject("Music");
		level.Music.AddComponent<AudioSource>();
		// Panels start inactive, so their scripts get no Start or Update, and State reports them
		// hidden until something calls SetActive(true).
		level.LevelFinish = Panel("LevelFinish");
		level.LevelFail = Panel("LevelFail");
		
		// AnimalController looks the counter up by its tag, and FindGameObjectWithTag skips
		// inactive objects, so these labels must stay active.
		level.TimerLabel = new GameObject("TimerLabel") { tag = "TimerLabel" };
		level.TimerLabel.AddComponent<UILabel>();
		level.TimerLabel.AddComponent<timer>().Seconds = 59;
		level.CounterLabel = new GameObject("CounterLabel") { tag = "CounterLabel" };
		level.CounterLabel.AddComponent<UILabel>();
		DeerCount counter = level.CounterLabel.AddComponent<DeerCount>();
		// Scene order is creation order, and FirstAnimal, Find and the tag lookups all return the
		// earliest match, so the stag counts as the first animal until it leaves the scene.
		counter.AnimalCount = 3;
		counter.LevelFinish = level.LevelFinish;
		
		// Animal reads LevelFail, so the panels have to exist before this line; the two animals
		// sit 10 units apart at z = 40.
		level.Stag = level.Animal("STAG", new Vector3(-5, 0, 40), Named<Texture>("Stag"));
		level.Gorilla = level.Animal("GORILLA", new Vector3(5, 0, 40), Named<Texture>("Gorilla"));
		level.DontHit = new GameObject("DontHit");
		// This is a sphere of the default radius 0.5 at (0, 0, 30), between the click plane and
		// the animals.
		level.DontHit.AddComponent<CapsuleCollider>().center = new Vector3(0, 0, 30);
		level.DontHit.AddComponent<Dont_Hit_Body>().LevelFail = level.LevelFail;
		GameObject probe = new GameObject("Probe");
		// A stub ray from a click at (100, 100) runs along +z and meets this sphere: offset (0, 0,
		// -20) gives b = -20 and d = 400 - 400 + 0.25 = 0.25, so the hit lies 19.5 units out. From
		// (5, 5), every sphere in the scene gives d < 0.
		probe.AddComponent<CapsuleCollider>().center = new Vector3(100, 100, 20);
		probe.AddComponent<GameManager>();
		
		level.Briefing = new GameObject("Briefing");
		level.Briefing.AddComponent<UILabel>();
		IntroductionController intro = level.Briefing.AddComponent<IntroductionController>();
		intro.audioObj = level.Music;
		intro.audio = new AudioClip[] { Named<AudioClip>("StagMusic"), Named<AudioClip>("StagHeadshotMusic"), Named<AudioClip>("GorillaMusic") };
		intro.animals = new GameObject[] { level.Stag, level.Gorilla };
		intro.animalBody = intro.animalSkin = level.Stag;
		intro.otherBody = intro.otherSkin = level.Gorilla;
		// The first entry of each array is the animal's current skin, read back through Skin, so
		// these lines need the animals built above.
		intro.animalTex = new Texture[] { Skin(level.Stag), Named<Texture>("WhiteStag"), Named<Texture>("SpottedStag") };
		intro.otherTex = new Texture[] { Skin(level.Gorilla), Named<Texture>("MountainGorilla"), Named<Texture>("CongoGorilla") };
		
		LevelController controller = new GameObject("Level").AddComponent<LevelController>();
		controller.mIntro = level.Briefing;
		controller.mBlank = Named<Texture2D>("Blank");
		controller.mTexture = Named<Texture2D>("Crosshair");
		controller.mGun = level.Gun;
		level.Instructions = new GameObject("Instructions");
		level.Instructions.AddComponent<InstructionController>();
		
		// One frame runs Start on every behaviour of an active object and then runs Update, so the
		// level comes back already past its first frame.
		Engine.Frame(FrameSeconds, null);
		return level;
	}
	
	/// <summary>
	/// This is a bare object that carries only a name; State and the tests tell assets apart by
	/// that name.
	/// </summary>
	static T Named<T>(string name) where T : UnityEngine.Object, new()
	{
		return new T { name = name };
	}
	
	static GameObject Panel(string name)
	{
		GameObject panel = new GameObject(name);
		panel.SetActive(false);
		return panel;
	}
	
	/// <summary>
	/// This is an instance method because it wires this level's LevelFail into Hit_Body.
	/// </summary>
	GameObject Animal(string name, Vector3 position, Texture skin)
	{
		GameObject animal = new GameObject(name);
		animal.AddComponent<Animation>();
		animal.AddComponent<SkinnedMeshRenderer>().material.mainTexture = skin;
		animal.AddComponent<CapsuleCollider>().center = position;
		animal.AddComponent<AnimalController>();
		Hit_Body body = animal.AddComponent<Hit_Body>();
		body.RootObject = animal;
		body.LevelFail = LevelFail;
		animal.AddComponent<Hit_Head>().RootObject = animal;
		return animal;
	}
	
	static Texture Skin(GameObject animal)
	{
		return animal.GetComponent<SkinnedMeshRenderer>().material.mainTexture;
	}
	
	/// <summary>
	/// The animal that a bullet meets first: the first one still in the scene.
	/// </summary>
	public GameObject FirstAnimal()
	{
		// Instantiate appends a clone to the scene list, so a clone comes after any original still
		// present; the result is null once no animal is left.
		return Array.Find(Engine.Objects, obj => obj.GetComponent<AnimalController>() != null);
	}
	
	/// <summary>
	/// A bullet hits that part in the middle of its collider.
	/// </summary>
	public static void Hit(AS_BulletHiter part)
	{
		// No ray is cast: the hit sits at the collider's center and goes straight to the part's
		// OnHit with no frame run, and a part without a Collider throws here.
		RaycastHit hit = new RaycastHit();
		hit.collider = part.GetComponent<Collider>();
		hit.point = hit.collider.center;
		part.OnHit(hit, new AS_Bullet());
	}
	
	/// <summary>
	/// Plays one action of a player, then its frames. Returns false, changing nothing, for an
	/// action it does not know.
	/// </summary>
	public bool Play(string action)
	{
		// Repeated spaces collapse; an empty line gives the verb "" and falls through as unknown.
		string[] words = action.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
		string verb = words.Length > 0 ? words[0] : "";
		GameObject animal = FirstAnimal();
		// The words between the verb and the last word form the object name, so "send Main Camera
		// Start" finds "Main Camera".
		GameObject target = words.Length >= 3 ? Find(string.Join(" ", words, 1, words.Length - 2)) : null;
		
		if (verb == "tab" || verb == "i" || verb == "esc")
		{
			// The key is down for this one frame only, because Frame clears Input.keys after the
			// Update pass.
			Engine.Frame(FrameSeconds, null, verb == "tab" ? KeyCode.Tab : verb == "i" ? KeyCode.I : KeyCode.Escape);
		}
		else if (verb == "click" && words.Length == 3 && float.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out float x) && float.TryParse(words[2], NumberStyles.Float, CultureInfo.InvariantCulture, out float y))
		{
			// The position stays in Input.mousePosition after the frame; only the click flag is
			// cleared.
			Engine.Frame(FrameSeconds, new Vector3(x, y, 0));
		}
		else if ((verb == "body" || verb == "head") && words.Length == 1 && animal != null)
		{
			Hit(verb == "body" ? animal.GetComponent<Hit_Body>() : animal.GetComponent<Hit_Head>());
			Engine.Frame(FrameSeconds, null);
		}
		else if (verb == "dont" && words.Length == 1)
		{
			Hit(DontHit.GetComponent<Dont_Hit_Body>());
			Engine.Frame(FrameSeconds, null);
		}
		else if (verb == "send" && target != null)
		{
			// SendMessage prints a notice when no component has the method, but the action still
			// counts as played.
			target.SendMessage(words[words.Length - 1]);
			Engine.Frame(FrameSeconds, null);
		}
		else if (verb == "wait" && words.Length == 2 && int.TryParse(words[1], out int seconds) && seconds >= 0)
		{
			// The bound is a float, so "wait 3" runs 12 frames and "wait 0" runs none.
			for (int frame = 0; frame < seconds / FrameSeconds; frame++)
			{
				Engine.Frame(FrameSeconds, null);
			}
		}
		else
		{
			Console.WriteLine("Unknown action: " + action);
			return false;
		}
		return true;
	}
	
	/// <summary>
	/// This takes the first object in scene order whose name matches exactly, case included, and
	/// gives null when none does.
	/// </summary>
	static GameObject Find(string name)
	{
		return Array.Find(Engine.Objects, obj => obj.name == name);
	}
	
	public string State()
	{
		AudioSource music = Music.GetComponent<AudioSource>();
		string animals = "";
		foreach (GameObject obj in Engine.Objects)
		{
			Animation animation = obj.GetComponent<Animation>();
			if (animation != null)
			{
				// The Animation stub keeps only the last clip played, so this reports the most
				// recent clip.
				string clip = animation.IsPlaying("death") ? "death" : animation.IsPlaying("run") ? "run" : "idle";
				animals += "\n  " + obj.name + " (tag " + obj.tag + "): skin " + Skin(obj).name + ", " + clip;
			}
		}
		string level = MadLevelManager.MadLevel.currentLevelName;
		int stars = 0;
		for (int star = 1; star <= 3; star++)
		{
			// Each of the level booleans star_1 to star_3 that is set adds one star.
			stars += MadLevelManager.MadLevelProfile.GetLevelBoolean(level, "star_" + star) ? 1 : 0;
		}
		// A label with no text gives null here, which the concatenation prints as nothing; the
		// instructions count as present while they are still in the scene list.
		return "Briefing" + (Briefing.activeSelf ? " (shown): " : " (hidden): ") + Briefing.GetComponent<UILabel>().text?.Replace("\n", " | ")
			+ "\nMusic: " + (music.isPlaying ? music.clip.name + (music.loop ? " (looping)" : "") : "none")
			+ "\nAnimals:" + animals
			+ "\nKills: " + CounterLabel.GetComponent<UILabel>().text + "   Timer: " + TimerLabel.GetComponent<UILabel>().text
			+ "\nPlay: " + (Time.timeScale == 0 ? "paused" : "running") + "   Crosshair: " + Gun.GetComponent<Gun>().CrosshairImg.name
			+ "\nFinish panel: " + (LevelFinish.activeSelf ? "shown" : "hidden") + "   Fail panel: " + (LevelFail.activeSelf ? "shown" : "hidden")
			+ "   Instructions: " + (Array.IndexOf(Engine.Objects, Instructions) >= 0 ? "present" : "removed")
			+ "\n" + level + ": " + (MadLevelManager.MadLevelProfile.IsCompleted(level) ? "completed" : "not completed") + ", stars " + stars + "/3";
	}
}
