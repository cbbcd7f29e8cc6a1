using System;
using UnityEngine;

/// <summary>
/// Groups the elements of one menu screen so they are shown and hidden together.
/// </summary>
[Serializable]
public class GUIContainerClass : MonoBehaviour
{
	public MENU_ITEM_CONTAINER menuItemContainer;

	public Component[] _GUIElements;

	public virtual void Reset()
	{
		// Includes inactive children so elements of hidden screens are still listed.
		_GUIElements = ((Component)this).GetComponentsInChildren(typeof(GUIElementClass), true);
		Component[] array = _GUIElements;
		int num = 0;
		int length = array.Length;
		while (num < length)
		{
			((GUIElementClass)array[num]).Reset();
			num++;
		}
	}

	public virtual void Update()
	{
	}

	/// <summary>
	/// Elements are hidden before the container so each clears its finger state first.
	/// </summary>
	public virtual void Hide()
	{
		Component[] array = _GUIElements;
		int num = 0;
		int length = array.Length;
		while (num < length)
		{
			((GUIElementClass)array[num]).Hide();
			num++;
		}
		((Component)this).gameObject.active = false;
	}

	public virtual void Unhide()
	{
		Component[] array = _GUIElements;
		int num = 0;
		int length = array.Length;
		while (num < length)
		{
			((GUIElementClass)array[num]).Unhide();
			num++;
		}
		((Component)this).gameObject.active = true;
	}

	public virtual void Main()
	{
	}
}
