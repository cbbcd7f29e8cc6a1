/*
 * Groups the GUI elements of one menu screen, tagged by menuItemContainer. Reset collects the
 * child elements, including inactive ones, and resets each. Hide and Unhide pass down to each
 * element and then switch the container's own object.
 */
using System;
using UnityEngine;

[Serializable]
public class GUIContainerClass : MonoBehaviour
{
	public MENU_ITEM_CONTAINER menuItemContainer;

	public Component[] _GUIElements;

	public virtual void Reset()
	{
		_GUIElements = GetComponentsInChildren(typeof(GUIElementClass), true);
		foreach (GUIElementClass element in _GUIElements)
		{
			element.Reset();
		}
	}

	public virtual void Update()
	{
	}

	public virtual void Hide()
	{
		foreach (GUIElementClass element in _GUIElements)
		{
			element.Hide();
		}
		// The elements are hidden first, which also clears their finger state, and then the
		// container is deactivated.
		gameObject.active = false;
	}

	public virtual void Unhide()
	{
		foreach (GUIElementClass element in _GUIElements)
		{
			element.Unhide();
		}
		gameObject.active = true;
	}

	public virtual void Main()
	{
	}
}
