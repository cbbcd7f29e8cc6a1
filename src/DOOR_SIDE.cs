using System;

/// <summary>
/// Side a door swings to.
/// </summary>
[Serializable]
public enum DOOR_SIDE
{
	left,
	right
}
