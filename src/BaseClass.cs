using System;
using UnityEngine;

/// <summary>
/// Base of the level objects, with the engine hooks they override.
/// </summary>
[Serializable]
public class BaseClass : MonoBehaviour
{
	public virtual void Awake()
	{
	}

	public virtual void Start()
	{
	}

	public virtual void Update()
	{
	}

	public virtual void LateUpdate()
	{
	}

	public virtual void Reset()
	{
	}

	public virtual void OnCollisionEnter(Collision collision)
	{
	}

	public virtual void OnCollisionStay(Collision collision)
	{
	}

	public virtual void OnCollisionExit(Collision collision)
	{
	}

	public virtual void Main()
	{
	}
}
