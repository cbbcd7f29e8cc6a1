using System;

/// <summary>
/// Volume a slider sets.
/// </summary>
[Serializable]
public enum SLIDER_TYPE
{
	MUSIC,
	SOUND
}
