using System;
using UnityEngine;

/// <summary>
/// Level button that accepts clicks only when the level is unlocked.
/// </summary>
[Serializable]
public class GUILevelSelectClass : GUIElementClass
{
	public Font fontEnabled;

	public Font fontDisabled;

	private bool _enabled;

	public override void Unhide()
	{
		base.Unhide();
		GUIText gUIText = (GUIText)((Component)this).GetComponent(typeof(GUIText));
		if ((bool)gUIText)
		{
			// Item minus 5 is the level index; with max level 0 only the first level is enabled.
			_enabled = Player.GetMaxLevel() >= (int)menuItem - 5;
			if (_enabled)
			{
				gUIText.font = fontEnabled;
			}
			else
			{
				gUIText.font = fontDisabled;
			}
		}
	}

	public override void Update()
	{
		// Locked buttons skip the base Update, so their clicks are never checked.
		if (_enabled)
		{
			base.Update();
		}
	}

	public override void Main()
	{
	}
}
