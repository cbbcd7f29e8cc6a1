using System;

/// <summary>
/// Menu items forwarded to GUIClass; 5 to 18 are levels 0 to 13, 21 to 23 the cats.
/// </summary>
[Serializable]
public enum MENU_ITEM
{
	DEFAULT = 0,
	START_GAME,
	PAUSE,
	RESUME,
	RESTART,
	LEVEL_1 = 5,
	LEVEL_2,
	LEVEL_3,
	LEVEL_4,
	LEVEL_5,
	LEVEL_6,
	LEVEL_7,
	LEVEL_8,
	LEVEL_9,
	LEVEL_10,
	LEVEL_11,
	LEVEL_12,
	LEVEL_13,
	LEVEL_14,
	MAIN_MENU,
	NEXT_LEVEL,
	CAT_1 = 21,
	CAT_2,
	CAT_3,
	OPTIONS,
	OPTION_PLAYER,
	HARD_RESET,
	STATISTIC
}
