/*
 * Makes a level button that is enabled only up to the player's max level. Its font shows the
 * state, and while it is disabled its Update, and so its clicks, are skipped.
 */
using System;
using UnityEngine;

[Serializable]
public class GUILevelSelectClass : GUIElementClass
{
	public Font fontEnabled;

	public Font fontDisabled;

	private bool _enabled;

	public override void Unhide()
	{
		base.Unhide();
		GUIText label = (GUIText)GetComponent(typeof(GUIText));
		if (label)
		{
			// For example, a max level of 2 enables LEVEL_1 to LEVEL_3, which are indexes 0 to 2.
			_enabled = Player.GetMaxLevel() >= (int)menuItem - (int)MENU_ITEM.LEVEL_1;
			if (_enabled)
			{
				label.font = fontEnabled;
			}
			else
			{
				label.font = fontDisabled;
			}
		}
	}

	public override void Update()
	{
		if (_enabled)
		{
			base.Update();
		}
	}

	public override void Main()
	{
	}
}
