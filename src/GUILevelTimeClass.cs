/*
 * When shown, it looks up its text component and the scene's level logic object.
 */
using System;
using UnityEngine;

[Serializable]
public class GUILevelTimeClass : GUIElementClass
{
	public override void Unhide()
	{
		base.Unhide();
		GUIText label = (GUIText)GetComponent(typeof(GUIText));
		LevelLogicClass levelLogic = (LevelLogicClass)UnityEngine.Object.FindObjectOfType(typeof(LevelLogicClass));
		if (label)
		{
		}
	}

	public override void Main()
	{
	}
}
