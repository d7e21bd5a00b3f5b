using System;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// The game keeps its state in statics, so tests run one at a time.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>
/// Drives the game as the example does: a fresh run, then typed commands.
/// </summary>
static class Game
{
	/// <summary>
	/// A first run: no saved progress, the game's statics as at launch, the menu loaded.
	/// </summary>
	public static void Start ()
	{
		PlayerPrefs.DeleteAll ();
		AdsManager.isAdsInitialized = false;
		UIhandler.fromNextButton = UIhandler.fromRestartButton = UIhandler.fromCarrerNextButton = false;
		UIhandler.fromPracticeNextButton = UIhandler.fromLoadingScene = false;
		Time.timeScale = 1;
		UnityEngine.Random.InitState (2);
		Host.Start ();
	}

	public static void Do (params string[] commands)
	{
		foreach (string command in commands)
			Host.Command (command);
	}

	/// <summary>
	/// Brings the needle up from the floor, then holds it in the good zone (between -20 and 4) for
	/// about that many seconds.
	/// </summary>
	public static void SwimWell (float seconds)
	{
		if (Get<Transform> ("Needle").localPosition.x < -40)
			Do ("press MeterButton", "wait 1.2");
		for (float t = 0; t < seconds; t += 0.3f)
			Do ("release MeterButton", "wait 0.1", "press MeterButton", "wait 0.2");
		Do ("release MeterButton");
	}

	public static void Frame () => PlayerLoop.Frame ();

	public static string Scene => SceneManager.GetActiveScene ().name;

	public static bool Shown (string name) => GameObject.Find (name) != null;

	public static T Get<T> (string name) => GameObject.Find (name).GetComponent<T> ();

	public static Vector3 At (string name) => GameObject.Find (name).transform.position;

	public static UIhandler Menu => Get<UIhandler> ("UIhandler");

	/// <summary>
	/// What the game printed while the action ran.
	/// </summary>
	public static string Output (Action action)
	{
		TextWriter console = Console.Out;
		var output = new StringWriter ();
		Console.SetOut (output);
		try {
			action ();
		} finally {
			Console.SetOut (console);
		}
		return output.ToString ();
	}
}
