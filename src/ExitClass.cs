using System;
using UnityEngine;

/// <summary>
/// A level's exit: a cat entering its trigger completes the level.
/// </summary>
[Serializable]
public class ExitClass : MonoBehaviour
{
	public virtual void OnTriggerEnter(Collider other)
	{
		if (CatClass.Find(other)) AllLevelsClass.CompleteLevel();
	}

	public virtual void Main()
	{
	}
}
