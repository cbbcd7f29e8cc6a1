/*
 * Marks the chosen cat button by lowering it to y 0.88 and sets every other cat button to y 0.90.
 * The button list is found lazily in Update and is searched again once its first entry has been
 * destroyed. Until that search has run, SelectCat does nothing and returns false.
 */
using System;
using UnityEngine;

[Serializable]
public class GUICatSelectClass : GUIElementClass
{
	private static GUICatSelectClass[] allGUICatSelect;

	public static bool SelectCat(CAT_TYPE catType)
	{
		if (allGUICatSelect == null)
		{
			return false;
		}
		foreach (GUICatSelectClass item in allGUICatSelect)
		{
			// The item matches when its offset from CAT_1 equals catType minus one, so catType 1
			// maps to CAT_1.
			if ((int)item.menuItem - (int)MENU_ITEM.CAT_1 == (int)catType - 1)
			{
				Vector3 position = item.transform.position;
				position.y = 0.88f;
				item.transform.position = position;
			}
			else
			{
				Vector3 position = item.transform.position;
				position.y = 0.90f;
				item.transform.position = position;
			}
		}
		return true;
	}

	public override void Update()
	{
		base.Update();
		if (allGUICatSelect == null || !allGUICatSelect[0])
		{
			// Searched again once the items found were destroyed with their scene.
			allGUICatSelect = (GUICatSelectClass[])UnityEngine.Object.FindObjectsOfType(typeof(GUICatSelectClass));
		}
	}

	public override void Main()
	{
	}
}
