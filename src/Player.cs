/*
 * Stores the player's progress in static fields and saves it to PlayerPrefs. The progress is the
 * max level reached, plus the best points and an all-sausages flag for each level. Start loads the
 * progress and subscribes to GameService login and logout events. A login whose user ID differs
 * from a stored, non-empty ID wipes the progress and saves the wiped state. CompleteLevel merges a
 * result into the progress and saves everything, writing one key per level for each array.
 */
using System;
using UnityEngine;

[Serializable]
public class Player : MonoBehaviour
{
	private static string BLOB_KEY = "player_progress";

	private static string MAX_LEVEL_KEY = "player_max_level";

	private static string LEVEL_POINTS_PREFIX_KEY = "player_points_time_";

	private static string LEVEL_ALL_SAUSAGES_PREFIX_KEY = "player_all_sausages_";

	private static string PLAYER_ID_KEY = "player_id";

	/// <summary>
	/// Both arrays are indexed by level, from 0 to LEVEL_COUNT minus 1, and are sized from
	/// CONST.LEVEL_COUNT when the class is initialised.
	/// </summary>
	private static int[] _levelPoints = new int[CONST.LEVEL_COUNT];

	private static int[] _allSausages = new int[CONST.LEVEL_COUNT];

	private static bool _loginFlag;

	/// <summary>
	/// Every login sets this flag, whether or not the user changed.
	/// </summary>
	private static bool _mustDownloadProgressFlag;

	private static int _maxLevel;

	private static bool _mustSubmitHighScoreFlag;

	private static int _currentSubmitingHighScoreNumber;

	private static bool _waitForSubmitHighScoreResult;

	private static string GetLevelPointsKey(int levelNumber)
	{
		// The level number is padded to two digits; for example, level 7 gives
		// "player_points_time_07".
		return LEVEL_POINTS_PREFIX_KEY + levelNumber.ToString("00");
	}

	private static string GetAllSausagesKey(int levelNumber)
	{
		return LEVEL_ALL_SAUSAGES_PREFIX_KEY + levelNumber.ToString("00");
	}

	private static void UserLogInHandler(string userId)
	{
		Console.AddMessage("Was max level " + _maxLevel + " : " + PlayerPrefs.GetInt(MAX_LEVEL_KEY));
		Console.AddMessage("User " + userId + " login");
		_loginFlag = true;
		string storedId = PlayerPrefs.GetString(PLAYER_ID_KEY, string.Empty);
		// An empty stored ID, as on the first login, counts as the same user, so only a different
		// non-empty ID wipes progress.
		if (storedId != string.Empty && userId != storedId)
		{
			Console.AddMessage("Another user");
			_maxLevel = 0;
			for (int i = 0; i < CONST.LEVEL_COUNT; i++)
			{
				_allSausages[i] = 0;
				_levelPoints[i] = 0;
			}
			SaveProgress();
		}
		else
		{
			Console.AddMessage("Same user");
		}
		// The new ID is stored only after the comparison, so the next login is compared against
		// this user.
		PlayerPrefs.SetString(PLAYER_ID_KEY, userId);
		_mustDownloadProgressFlag = true;
	}

	private static void UserLogOutHandler(string userId)
	{
		Console.AddMessage("User " + userId + " logout");
		_loginFlag = false;
	}

	public static int GetMaxLevel()
	{
		return _maxLevel;
	}

	public static bool GetAllSausages(int levelNumber)
	{
		// Levels at or beyond LEVEL_COUNT report false.
		return levelNumber < CONST.LEVEL_COUNT && _allSausages[levelNumber] > 0;
	}

	public static void CompleteLevel(int levelNumber, int levelPoints, bool allSausages)
	{
		// Out-of-range levels and negative points are ignored without saving.
		if (levelNumber < 0 || levelNumber >= CONST.LEVEL_COUNT || levelPoints < 0)
		{
			return;
		}
		// Completing level index 4 raises the max level to 5 unless it is already higher. Points
		// keep the best score, and the sausage flag is only ever set, never cleared here.
		_maxLevel = Mathf.Max(_maxLevel, levelNumber + 1);
		_levelPoints[levelNumber] = Mathf.Max(_levelPoints[levelNumber], levelPoints);
		if (allSausages)
		{
			_allSausages[levelNumber] = 1;
		}
		SaveProgress();
	}

	private static void SaveProgress()
	{
		Console.AddMessage("Save progress");
		// Every save rewrites the max level and all the per-level keys.
		PlayerPrefs.SetInt(MAX_LEVEL_KEY, _maxLevel);
		for (int i = 0; i < CONST.LEVEL_COUNT; i++)
		{
			PlayerPrefs.SetInt(GetLevelPointsKey(i), _levelPoints[i]);
			PlayerPrefs.SetInt(GetAllSausagesKey(i), _allSausages[i]);
		}
	}

	private static void LoadProgress()
	{
		Console.AddMessage("Load progress");
		_maxLevel = PlayerPrefs.GetInt(MAX_LEVEL_KEY, 0);
		Console.AddMessage("Loaded max level = " + _maxLevel);
		for (int i = 0; i < CONST.LEVEL_COUNT; i++)
		{
			_levelPoints[i] = PlayerPrefs.GetInt(GetLevelPointsKey(i), 0);
			_allSausages[i] = PlayerPrefs.GetInt(GetAllSausagesKey(i), 0);
		}
	}

	public static int GetPoints(int levelNumber, float levelTime, int sausagesCount)
	{
		// For example, 120 s and 3 sausages give 480 + 180 = 660. Times of 600 s or more add
		// nothing, and levelNumber does not affect the result.
		return (int)(Mathf.Max(0, 600 - levelTime) + sausagesCount * 60);
	}

	private static void ResetLevelPoints()
	{
		for (int i = 0; i < CONST.LEVEL_COUNT; i++)
		{
			_levelPoints[i] = 0;
		}
	}

	public static void ResetProgress()
	{
		// This clears the max level and points, leaves the sausage flags as they are, then saves.
		_maxLevel = 0;
		ResetLevelPoints();
		SaveProgress();
	}

	public virtual void Start()
	{
		// This keeps the player data in memory across scene loads.
		MonoBehaviour.DontDestroyOnLoad(this);
		LoadProgress();
		// Removed first, so the handlers stay registered once however often the menu loads.
		GameService.UserLogIn -= UserLogInHandler;
		GameService.UserLogIn += UserLogInHandler;
		GameService.UserLogOut -= UserLogOutHandler;
		GameService.UserLogOut += UserLogOutHandler;
	}

	public virtual void Update()
	{
	}

	public virtual void Main()
	{
	}
}
