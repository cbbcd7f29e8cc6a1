using System;
using UnityEngine;

/// <summary>
/// The loader scene "ldr": loads the scene named in loadLevel.
/// </summary>
[Serializable]
public class LoaderClass : MonoBehaviour
{
	public static string loadLevel;

	public virtual void Start()
	{
		Application.LoadLevel(loadLevel);
	}

	public virtual void Main()
	{
	}
}
