using System;
using UnityEngine;

/// <summary>
/// Refreshes on each show, looking up the level logic object.
/// </summary>
[Serializable]
public class GUILevelTimeClass : GUIElementClass
{
	public override void Unhide()
	{
		base.Unhide();
		GUIText gUIText = (GUIText)((Component)this).GetComponent(typeof(GUIText));
		LevelLogicClass levelLogicClass = (LevelLogicClass)UnityEngine.Object.FindObjectOfType(typeof(LevelLogicClass));
		if ((bool)gUIText)
		{
		}
	}

	public override void Main()
	{
	}
}
