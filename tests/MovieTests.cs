/*
 * Checks the menu and the movie by feeding the player scripted lines and reading the state they
 * leave: pages shown, active scene, cameras, audio tracks, animator flags and the panda's Z. Play
 * reloads the main menu and runs its lines, and a later Player.Run carries on in that same scene.
 * The helpers look objects up by name, hidden ones included.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// One class, as the engine's state is static: xunit runs its tests one after another.
public class MovieTests
{
	/// <summary>
	/// Player.Load empties the scene and rebuilds the main menu, so no objects carry over from the
	/// previous test.
	/// </summary>
	static void Play (params string[] lines)
	{
		Player.Load ();
		foreach (var line in lines)
		{
			Player.Run (line);
		}
	}

	static T Get<T> (string name) => GameObject.Find (name).GetComponent<T> ();
	static bool Shown (string name) => GameObject.Find (name).activeSelf;
	static bool Playing (string track) => Get<AudioSource> (track).isPlaying;
	static float PandaZ => GameObject.Find ("Panda").transform.position.Z;

	[Fact]
	public void MenuPages ()
	{
		Play ("click More Info");
		Assert.True (Shown ("About page") && !Shown ("Main page"));
		Player.Run ("click About Back");
		Assert.True (Shown ("Main page") && !Shown ("About page"));
		Player.Run ("click Credits");
		Assert.True (Shown ("Credits page") && !Shown ("Main page"));
		Player.Run ("click Credits Back");
		Assert.True (Shown ("Main page") && !Shown ("Credits page"));
	}

	[Fact]
	public void StartAndQuitToMainMenu ()
	{
		Play ("click Start");
		Assert.Equal (1, SceneManager.GetActiveScene ().buildIndex);
		// Play starts again from the main menu, so Start has to be clicked a second time.
		Play ("click Start", "down Escape", "click Quit To Main Menu");
		Assert.Equal (0, SceneManager.GetActiveScene ().buildIndex);
	}

	[Fact]
	public void Quit ()
	{
		var quit = false;
		// The event is static, so this handler stays subscribed after the test ends.
		Application.quitting += () => quit = true;
		Play ("click Quit");
		Assert.True (quit);
	}

	[Fact]
	public void SpaceStartsAttackOnce ()
	{
		Play ("click Start", "down Space", "wait 1", "down Space");
		Assert.True (Get<Camera> ("Panda Camera").enabled && !Get<Camera> ("Main Camera").enabled && Playing ("Attack track"));
		Assert.Equal (0.775f, PandaZ, 0.01f);
	}

	[Fact]
	public void PandaBashesAndSweeps ()
	{
		Play ("click Start", "down Space", "wait 3");
		Assert.Equal (1.5f, PandaZ, 0.02f);
		var notebook = Get<Animator> ("Notebook");
		Assert.True (Get<Animator> ("Liam").GetBool ("surrender") && notebook.GetBool ("closeLid") && notebook.GetBool ("sweepLaptop"));
		Assert.True (Get<ParticleSystem> ("Notebook").isPlaying && Get<Camera> ("Main Camera").enabled);
	}

	[Fact]
	public void MalcolmTalksWhileTHeld ()
	{
		Play ("click Start", "down T");
		Assert.True (Get<Animator> ("Malcolm").GetBool ("talking"));
		Player.Run ("up T");
		Assert.False (Get<Animator> ("Malcolm").GetBool ("talking"));
	}

	[Fact]
	public void EscapePausesAndResumes ()
	{
		Play ("click Start", "down Space", "down Escape");
		var z = PandaZ;
		Player.Run ("wait 1");
		// The pause freezes the panda: a whole second of frames leaves its Z unchanged.
		Assert.True (!Playing ("Attack track") && Playing ("Pause track") && Shown ("Pause menu") && PandaZ == z);
		Player.Run ("click Resume");
		Assert.True (Playing ("Attack track") && !Playing ("Pause track") && !Shown ("Pause menu") && PandaZ > z);
		// Escape is pressed twice before any Space. The attack track was not playing when paused,
		// so UnPause leaves it off.
		Play ("click Start", "down Escape", "down Escape");
		Assert.False (Playing ("Attack track"));
	}
}
