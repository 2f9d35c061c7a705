using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The engine stand-in, GlobalValues and PlayerPrefs are static: one test at a time.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>Each test starts a fresh run of the example's scenes: nothing stored, data loaded, offline, the log captured.</summary>
public abstract class GameTest : IDisposable
{
	protected readonly StringWriter log = new StringWriter ();
	readonly TextWriter console = Console.Out;

	protected GameTest ()
	{
		Console.SetOut (log);
		PlayerPrefs.DeleteAll ();
		WWW.server = "http://127.0.0.1:9/";
		Engine.quit = false;
		Application.persistentDataPath = Directory.CreateTempSubdirectory ().FullName;
		Scenes.Register ();
		GlobalValues.LoadData ();
	}

	public void Dispose () { Console.SetOut (console); }

	protected static void Open (string scene)
	{
		Engine.Load (scene);
		Engine.Frames (3);
	}

	protected static T Find<T> (string name) where T : class => GameObject.Find (name).GetComponent<T> ();

	/// <summary>The gallery's tiles, in the order they were added.</summary>
	protected static Button[] Tiles () => GameObject.Find ("Content").GetComponentsInChildren<Button> ();
}
