using System;

/// <summary>
/// Menu screens shown one at a time by GUIClass.
/// </summary>
[Serializable]
public enum MENU_ITEM_CONTAINER
{
	DEFAULT = 0,
	MAIN_MENU,
	LEVEL_SELECT,
	GAME_MENU,
	PAUSE_MENU,
	OPTION_MENU,
	OPTION_PLAYER,
	STATISTIC_MENU
}
