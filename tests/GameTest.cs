using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Plays the game's scenes through the host example, which builds them as the engine would.
/// </summary>
public abstract class GameTest
{
	protected static void Run(params string[] lines)
	{
		foreach (string line in lines) Host.Run(line);
	}

	/// <summary>Loads a scene as leaving a level does, with nothing of an earlier level left.</summary>
	protected static void Load(string scene)
	{
		AllLevelsClass.ClearAll();
		Run("load " + scene);
	}

	protected static T Get<T>(string name) where T : Component => Host.Find(name).GetComponent<T>();

	/// <summary>Whether an active object has that name.</summary>
	protected static bool Shown(string name)
	{
		foreach (Transform t in Object.FindObjectsOfType(typeof(Transform)))
			if (t.gameObject.name == name) return true;
		return false;
	}

	protected static StringWriter CaptureOutput()
	{
		StringWriter output = new StringWriter();
		System.Console.SetOut(output);
		return output;
	}
}
