using System;
using UnityEngine;

/// <summary>
/// One hint of a level, shown by GameMenuClass.
/// </summary>
[Serializable]
public class HintClass : MonoBehaviour
{
	public string hintText;

	public string hintCaption;

	public Texture hintTexture;

	public virtual void Main()
	{
	}
}
