using System;
using UnityEngine;

/// <summary>
/// A sausage icon of the complete screen: shows firstTexture, then secondTexture after a delay
/// that grows with its order. The screen pauses the game, so the delay counts real time.
/// </summary>
[Serializable]
public class SausageAnimClass : MonoBehaviour
{
	public Texture firstTexture;

	public Texture secondTexture;

	public float delay;

	private float _swapTime;

	public SausageAnimClass()
	{
		delay = 0.5f;
		_swapTime = -1;
	}

	public virtual void StartAnim(float order, bool isLast)
	{
		guiTexture.texture = firstTexture;
		_swapTime = Time.realtimeSinceStartup + order * delay;
	}

	/// <summary>
	/// Drops an animation copied from the icon this one was made from.
	/// </summary>
	public virtual void NoAnim()
	{
		_swapTime = -1;
	}

	public virtual void Update()
	{
		if (_swapTime < 0 || Time.realtimeSinceStartup < _swapTime) return;
		guiTexture.texture = secondTexture;
		_swapTime = -1;
	}

	public virtual void Main()
	{
	}
}
