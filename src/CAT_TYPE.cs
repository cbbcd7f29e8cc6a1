using System;

/// <summary>
/// Cat sizes; the values start at 1 for the first cat button.
/// </summary>
[Serializable]
public enum CAT_TYPE
{
	LITTLE = 1,
	MIDDLE = 2,
	BIG = 3
}
