using System;
using UnityEngine;

/// <summary>
/// One of the level's cats; isUnderControl marks the one the player controls.
/// </summary>
[Serializable]
public class CatClass : MonoBehaviour
{
	public CAT_TYPE type;

	public bool isUnderControl;

	/// <summary>
	/// The cat on the collider's object or, for compound bodies, on its grandparent; null if none.
	/// </summary>
	public static CatClass Find(Collider other)
	{
		CatClass cat = (CatClass)other.GetComponent(typeof(CatClass));
		if (!cat && other.transform.parent && other.transform.parent.parent) cat = (CatClass)other.transform.parent.parent.GetComponent(typeof(CatClass));
		return cat;
	}

	public virtual void Main()
	{
	}
}
