/*
 * Acts as the menu controller: it switches which menu screen is visible. On Start it collects
 * every child container, resets it and shows the main menu. Clicked elements call MenuItemClick,
 * which maps each item to the container to show. ActivateContainer shows the containers whose tag
 * matches and hides all the others.
 */
using System;
using UnityEngine;

[Serializable]
public class GUIClass : MonoBehaviour
{
	/// <summary>
	/// Reset fills this array, and ActivateContainer loops over it, so Reset must run before any
	/// activation; Start keeps that order.
	/// </summary>
	private Component[] _GUIContainers;

	private MENU_ITEM_CONTAINER activeMenuItemContainer;

	public GUIClass()
	{
		// Starting at DEFAULT ensures the first activation of MAIN_MENU is not skipped by the
		// equality check.
		activeMenuItemContainer = MENU_ITEM_CONTAINER.DEFAULT;
	}

	public virtual void Reset()
	{
		// Passing true includes inactive children, so hidden containers are found as well.
		_GUIContainers = GetComponentsInChildren(typeof(GUIContainerClass), true);
		foreach (GUIContainerClass container in _GUIContainers)
		{
			container.Reset();
		}
	}

	public virtual void ActivateContainer(MENU_ITEM_CONTAINER menuItemContainer)
	{
		// Asking again for the active container does nothing, so its elements are not hidden and
		// reshown.
		if (menuItemContainer == activeMenuItemContainer)
		{
			return;
		}
		foreach (GUIContainerClass container in _GUIContainers)
		{
			if (container.menuItemContainer == menuItemContainer)
			{
				container.Unhide();
			}
			else
			{
				container.Hide();
			}
		}
		activeMenuItemContainer = menuItemContainer;
	}

	public virtual void Start()
	{
		Reset();
		ActivateContainer(MENU_ITEM_CONTAINER.MAIN_MENU);
		UnityEngine.Object.FindObjectOfType(typeof(LevelLogicClass));
	}

	public virtual void MenuItemClick(MENU_ITEM menuItem)
	{
		print(menuItem);
		if (menuItem == MENU_ITEM.START_GAME)
		{
			ActivateContainer(MENU_ITEM_CONTAINER.LEVEL_SELECT);
		}
		else
		{
			// The cat items return here without changing the visible container.
			if (menuItem == MENU_ITEM.CAT_1)
			{
				return;
			}
			if (menuItem == MENU_ITEM.CAT_2)
			{
				return;
			}
			if (menuItem == MENU_ITEM.CAT_3)
			{
				return;
			}
			if (menuItem == MENU_ITEM.PAUSE)
			{
				ActivateContainer(MENU_ITEM_CONTAINER.PAUSE_MENU);
			}
			else if (menuItem == MENU_ITEM.RESUME)
			{
				ActivateContainer(MENU_ITEM_CONTAINER.GAME_MENU);
			}
			else if (menuItem == MENU_ITEM.RESTART)
			{
				ActivateContainer(MENU_ITEM_CONTAINER.GAME_MENU);
			}
			else if (menuItem == MENU_ITEM.MAIN_MENU)
			{
				ActivateContainer(MENU_ITEM_CONTAINER.MAIN_MENU);
			}
			else if (menuItem == MENU_ITEM.NEXT_LEVEL)
			{
				ActivateContainer(MENU_ITEM_CONTAINER.GAME_MENU);
			}
			else if (menuItem == MENU_ITEM.OPTIONS)
			{
				ActivateContainer(MENU_ITEM_CONTAINER.OPTION_MENU);
			}
			else if (menuItem == MENU_ITEM.OPTION_PLAYER)
			{
				ActivateContainer(MENU_ITEM_CONTAINER.OPTION_PLAYER);
			}
			else if (menuItem == MENU_ITEM.HARD_RESET)
			{
				// A hard reset clears the stored progress and leaves the current screen in place.
				Player.ResetProgress();
			}
			else if (menuItem == MENU_ITEM.STATISTIC)
			{
				ActivateContainer(MENU_ITEM_CONTAINER.STATISTIC_MENU);
			}
			else
			{
				// The level index is the offset from LEVEL_1. For example, LEVEL_1 + 3 gives 3;
				// indexes 0 to 13 open the game menu, and any other item is ignored.
				int level = (int)menuItem - (int)MENU_ITEM.LEVEL_1;
				if (0 <= level && level < 14)
				{
					ActivateContainer(MENU_ITEM_CONTAINER.GAME_MENU);
				}
			}
		}
	}

	public virtual void Main()
	{
	}
}
