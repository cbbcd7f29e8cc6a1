using System;
using UnityEngine;

/// <summary>
/// Marks the selected cat's button by lowering it to y 0.88 and setting all others to 0.90.
/// </summary>
[Serializable]
public class GUICatSelectClass : GUIElementClass
{
	private static GUICatSelectClass[] allGUICatSelect;

	/// <summary>
	/// Returns false until some instance's Update has cached the list; menu items 21, 22, 23 map to
	/// cat types 1, 2, 3.
	/// </summary>
	public static bool SelectCat(CAT_TYPE catType)
	{
		if (allGUICatSelect == null)
		{
			return false;
		}
		int num = 0;
		GUICatSelectClass[] array = allGUICatSelect;
		int length = array.Length;
		while (num < length)
		{
			if ((int)array[num].menuItem - 21 == (int)catType - 1)
			{
				Vector3 position = ((Component)array[num]).transform.position;
				position.y = 0.88f;
				((Component)array[num]).transform.position = position;
			}
			else
			{
				Vector3 position3 = ((Component)array[num]).transform.position;
				position3.y = 0.90f;
				((Component)array[num]).transform.position = position3;
			}
			num++;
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
