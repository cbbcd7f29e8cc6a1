using System;

/// <summary>
/// Axis a bridge slides along.
/// </summary>
[Serializable]
public enum BRIDGE_TYPE
{
	HORISONTAL,
	VERTICAL
}
