using System;

/// <summary>
/// Pressure plate states; a plate starts up.
/// </summary>
[Serializable]
public enum ButtonState
{
	up = 0,
	press,
	down,
	release
}
