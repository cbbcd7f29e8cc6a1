using System;

/// <summary>
/// A level object that a pressure plate (ButtonClass) switches on and off.
/// </summary>
[Serializable]
public class ActiveObjectClass : BaseClass
{
	public virtual void Activate()
	{
	}

	public virtual void Deactivate()
	{
	}
}
