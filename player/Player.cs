// The player, the engine's part: builds each scene, runs its scripts at 60 frames a second, and
// turns typed lines into clicks and key presses.
using System;
using System.Globalization;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Player
{
	static bool quit;

	public static void Main ()
	{
		Load ();
		while (!quit && Console.ReadLine () is { } line)
		{
			Run (line);
		}
	}

	public static void Load ()
	{
		SceneManager.names = new[] { "MainMenu", "Movie" };
		SceneManager.build = Build;
		Application.quitting += () => quit = true;
		// Each frame lasts one sixtieth of a second, and scripts reading Time.deltaTime get this
		// value times Time.timeScale.
		Time.unscaledDeltaTime = 1 / 60f;
		SceneManager.LoadScene (0);
	}

	// click BUTTON, down KEY, up KEY: one frame each; wait SECONDS.
	public static void Run (string line)
	{
		// There are at most two parts, so "click Quit To Main Menu" gives "click" and "Quit To
		// Main Menu" and button names may hold spaces. A one-word line leaves words[^1] equal to
		// the command itself.
		var words = line.Split (' ', 2);
		var arg = words[^1];
		// An unknown command, or an argument that fails to parse, still runs one frame.
		var frames = 1;
		switch (words[0])
		{
			case "click":
				GameObject.Find (arg)?.GetComponent<Button> ()?.onClick.Invoke ();
				break;
			case "down" when Enum.TryParse (arg, out KeyCode key):
				Input.down = key;
				break;
			case "up" when Enum.TryParse (arg, out KeyCode key):
				Input.up = key;
				break;
			case "wait" when float.TryParse (arg, CultureInfo.InvariantCulture, out var seconds):
				// "wait 1" gives 60 frames, and "wait 0.01" rounds 0.6 up to 1. Zero or negative
				// seconds give no frames.
				frames = (int) MathF.Round (seconds * 60);
				break;
		}
		for (; frames > 0; frames--)
		{
			Frame ();
		}
	}

	static void Frame ()
	{
		GameObject.scene.ForEach (o => o.SendMessage ("Update"));
		// Key presses last one frame because they are cleared after the first Update pass, so
		// GetKeyDown and GetKeyUp report each press once.
		Input.down = Input.up = null;
		// The panda exists only in the movie scene, so in the menu the frame ends here.
		var panda = GameObject.Find ("Panda");
		if (panda == null)
		{
			return;
		}
		// Physics, then the animation events, which consume their triggers.
		var animator = panda.GetComponent<Animator> ();
		// The collision fires once the walking panda reaches or passes the notebook's Z, which
		// Build sets to 1.5. It repeats on every frame for as long as walking stays true.
		if (animator.GetBool ("walking") && panda.transform.position.Z >= GameObject.Find ("Notebook").transform.position.Z)
		{
			panda.SendMessage ("OnCollisionEnter", new Collision ());
		}
		foreach (var (trigger, animationEvent) in new[] { ("bashing", "CloseLid"), ("sweeping", "SweepLaptop") })
		{
			if (animator.GetBool (trigger))
			{
				// The trigger is reset before the event is sent, so each SetTrigger yields one
				// event rather than one per frame.
				animator.ResetTrigger (trigger);
				panda.SendMessage (animationEvent);
			}
		}
	}

	/// <summary>
	/// Creates an object whose components are Transform, then T, then the extra types, and returns
	/// its T.
	/// </summary>
	static T Make<T> (string name, params Type[] more) => new GameObject (name, [typeof (T), .. more]).GetComponent<T> ();

	/// <summary>
	/// SceneManager.LoadScene calls this after emptying the scene: index 0 builds the main menu and
	/// any other index builds the movie. Start is sent only once every object exists, so a Start
	/// that looks others up by name finds them.
	/// </summary>
	static void Build (int buildIndex)
	{
		if (buildIndex == 0)
		{
			var menu = Make<MainMenuController> ("Main Menu");
			menu.mainMenu = menu.activeMenu = new GameObject ("Main page");
			menu.aboutMenu = new GameObject ("About page") { activeSelf = false };
			menu.creditsMenu = new GameObject ("Credits page") { activeSelf = false };
			menu.startButton = Make<Button> ("Start");
			menu.moreInfoButton = Make<Button> ("More Info");
			menu.creditsButton = Make<Button> ("Credits");
			menu.quitButton = Make<Button> ("Quit");
			menu.aboutBackButton = Make<Button> ("About Back");
			menu.creditsBackButton = Make<Button> ("Credits Back");
			menu.gameSceneName = SceneManager.names[1];
		}
		else
		{
			// These tags are what Camera.main and FindGameObjectWithTag look up.
			new GameObject ("Main Camera", typeof (Camera)).tag = "MainCamera";
			new GameObject ("Panda Camera", typeof (Camera)).tag = "PandaCamera";
			new GameObject ("Attack track", typeof (SceneController), typeof (AudioSource));
			var pause = Make<PauseMenu> ("Pause track", typeof (AudioSource));
			pause.pauseMenu = new GameObject ("Pause menu") { activeSelf = false };
			Make<Button> ("Resume").onClick.AddListener (pause.ResumeMovie);
			Make<Button> ("Quit To Main Menu").onClick.AddListener (pause.QuitToMainMenu);
			new GameObject ("Liam", typeof (LiamController), typeof (Animator));
			new GameObject ("Malcolm", typeof (MalcolmController), typeof (Animator));
			var notebook = new GameObject ("Notebook", typeof (NotebookController), typeof (Animator), typeof (AudioSource), typeof (ParticleSystem));
			notebook.transform.position = new Vector3 (0, 0, 1.5f);
			var panda = Make<PandaController> ("Panda", typeof (Animator));
			panda.notebookAudioSource = notebook.GetComponent<AudioSource> ();
			panda.notebookParticleSystem = notebook.GetComponent<ParticleSystem> ();
			panda.bashClip = new AudioClip ();
		}
		GameObject.scene.ForEach (o => o.SendMessage ("Start"));
	}
}
