using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The engine stand-in is one static world, so the tests run one at a time
[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>
/// Each test starts with the player's build list, an empty PlayerPrefs file of its own and the
/// scripts' static choices reset; what the game prints is kept in output.
/// </summary>
public abstract class GameTest : IDisposable {

	readonly string prefs = Path.GetTempFileName ();
	readonly TextWriter console = Console.Out;
	protected readonly StringWriter output = new StringWriter ();

	protected GameTest()
	{
		PlayerPrefs.path = prefs;
		Engine.Reset ();
		Player.AddScenes ();
		LevelSelection.current_level = 0;
		CarSelection.selected_car = 0;
		Console.SetOut (output);
	}

	public void Dispose()
	{
		Console.SetOut (console);
		File.Delete (prefs);
		Assert.Empty (Engine.errors);
	}

	// Loads the scene as a button would and runs its first frame
	protected static void Load(string scene)
	{
		Application.LoadLevel (scene);
		Engine.Step ();
	}

	protected static T Find<T>() where T : UnityEngine.Object
	{
		return UnityEngine.Object.FindObjectOfType<T> ();
	}

	protected static bool Active(string name)
	{
		return GameObject.Find (name) != null;
	}

	protected static string Sprite(string name)
	{
		return GameObject.Find (name).GetComponent<Image> ().sprite.name;
	}

	protected static AudioSource Source(string name)
	{
		return GameObject.Find (name).GetComponent<AudioSource> ();
	}

	// The gameplay scene as loading opens it, for that level and car
	protected static GeneralModel StartLevel(int level, int car)
	{
		LevelSelection.current_level = level;
		CarSelection.selected_car = car;
		Load ("gameplay");
		return Find<GeneralModel> ();
	}

	// OK on the objective screen
	protected static void Ok()
	{
		Find<ObjectiveController> ().OkBtn ();
		Engine.Step ();
	}

	// The player's car drives into or out of the trigger on that object
	protected static void Enter(string name)
	{
		Assert.True (Engine.Enter (GameObject.FindWithTag ("gangster").GetComponent<Collider> (), GameObject.Find (name)));
	}

	protected static void Exit(string name)
	{
		Assert.True (Engine.Exit (GameObject.FindWithTag ("gangster").GetComponent<Collider> (), GameObject.Find (name)));
	}

}
