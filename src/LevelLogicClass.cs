/*
 * Declares a component whose only member is an empty Main method.
 */
using System;
using UnityEngine;

[Serializable]
public class LevelLogicClass : MonoBehaviour
{
	public virtual void Main()
	{
	}
}
