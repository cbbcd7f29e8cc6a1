/*
 * On Awake, it passes its own object to Menu.ResizeRecurcive.
 */
using System;
using UnityEngine;

[Serializable]
public class Resizer : MonoBehaviour
{
	public Resizer()
	{
	}

	public virtual void Awake()
	{
		Menu.ResizeRecurcive(gameObject);
	}

	public virtual void Main()
	{
	}
}
