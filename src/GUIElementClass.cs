/*
 * Makes a clickable menu element that reports its menuItem to the scene's GUIClass when IsClick is
 * true in Update.
 */
using System;
using UnityEngine;

[Serializable]
public class GUIElementClass : GUIClickClass
{
	public MENU_ITEM menuItem;

	private GUIClass _GUI;

	public override void Update()
	{
		base.Update();
		if (!_GUI)
		{
			_GUI = (GUIClass)UnityEngine.Object.FindObjectOfType(typeof(GUIClass));
		}
		// Items tagged DEFAULT never send clicks, and IsClick is not even evaluated for them.
		if (menuItem != MENU_ITEM.DEFAULT && IsClick())
		{
			_GUI.MenuItemClick(menuItem);
		}
	}

	public virtual void Hide()
	{
		// Hiding also clears the element's pending finger and click state.
		ResetFinger();
		gameObject.active = false;
	}

	public virtual void Unhide()
	{
		gameObject.active = true;
	}

	public virtual void Reset()
	{
	}

	public override void Main()
	{
	}
}
