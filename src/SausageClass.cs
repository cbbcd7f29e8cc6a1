using System;
using UnityEngine;

/// <summary>
/// A sausage to collect: counted as it wakes, taken once by a cat entering its trigger.
/// </summary>
[Serializable]
public class SausageClass : MonoBehaviour
{
	public static int onLevelCount;

	public static int collectedCount;

	public virtual void Awake()
	{
		onLevelCount++;
	}

	/// <summary>
	/// A taken sausage is hidden, so no further contact reaches it.
	/// </summary>
	public virtual void OnTriggerEnter(Collider other)
	{
		if (!CatClass.Find(other)) return;
		collectedCount++;
		Active.SetRecursive(gameObject, false);
		GameMenuClass gameMenu = (GameMenuClass)FindObjectOfType(typeof(GameMenuClass));
		if (gameMenu) gameMenu.sausageLabel.text = collectedCount + "/" + onLevelCount;
	}

	public virtual void Main()
	{
	}
}
