using System;

/// <summary>
/// Axis a hanging board swings along.
/// </summary>
[Serializable]
public enum HANGING_BOARD_TYPE
{
	HORISONTAL,
	VERTICAL
}
