using System;
using UnityEngine;

/// <summary>
/// Shows and hides objects, alone or with everything below them.
/// </summary>
[Serializable]
public class Active
{
	public static void Set(GameObject go, bool value)
	{
		go.active = value;
	}

	public static void Set(Component component, bool value)
	{
		Set(component.gameObject, value);
	}

	/// <summary>
	/// With resetFinger, the GUIClickClass elements below also forget their finger state, as
	/// GUIElementClass.Hide does.
	/// </summary>
	public static void SetRecursive(GameObject go, bool value, bool resetFinger = true)
	{
		go.SetActiveRecursively(value);
		if (resetFinger) foreach (GUIClickClass click in go.GetComponentsInChildren(typeof(GUIClickClass), true)) click.ResetFinger();
	}

	public static void SetRecursive(Component component, bool value)
	{
		SetRecursive(component.gameObject, value);
	}

	public virtual void Main()
	{
	}
}
