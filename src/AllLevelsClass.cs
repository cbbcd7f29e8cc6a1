using System;
using UnityEngine;

/// <summary>
/// Level flow, one in each level scene: the level number, loading, pause, cat control and
/// completion. Levels count from 0; level n is the scene "level" + (n + 1).
/// </summary>
[Serializable]
public class AllLevelsClass : MonoBehaviour
{
	private static int _levelNumber;

	private static float _levelTime;

	public static int GetLevelNumber()
	{
		return _levelNumber;
	}

	public static void LoadLevel(int levelNumber)
	{
		ClearAll();
		_levelNumber = levelNumber;
		LoaderClass.loadLevel = "level" + (levelNumber + 1);
		Application.LoadLevel("ldr");
	}

	/// <summary>
	/// Nothing of a level outlives it: the time runs again and the sausage counts are zero.
	/// </summary>
	public static void ClearAll()
	{
		Time.timeScale = 1;
		SausageClass.onLevelCount = 0;
		SausageClass.collectedCount = 0;
	}

	public static void Pause()
	{
		Time.timeScale = 0;
	}

	public static void Resume()
	{
		Time.timeScale = 1;
	}

	public static void RestartLevel()
	{
		LoadLevel(_levelNumber);
	}

	public static void NextLevel()
	{
		LoadLevel(_levelNumber + 1);
	}

	public static void LoseLevel()
	{
		RestartLevel();
	}

	public static void SelectCat(CAT_TYPE type, bool playSound)
	{
		foreach (CatClass cat in FindObjectsOfType(typeof(CatClass)))
		{
			cat.isUnderControl = cat.type == type;
			if (cat.isUnderControl && playSound)
			{
				cat.audio.volume = MusicSoundClass.GetSound();
				cat.audio.Play();
			}
		}
		GUICatSelectClass.SelectCat(type);
	}

	public static void CompleteLevel()
	{
		int points = Player.GetPoints(_levelNumber, _levelTime, SausageClass.collectedCount);
		Player.CompleteLevel(_levelNumber, points, SausageClass.collectedCount == SausageClass.onLevelCount);
		GameMenuClass gameMenu = (GameMenuClass)FindObjectOfType(typeof(GameMenuClass));
		gameMenu.CompleteLevel(_levelTime, points, _levelNumber == CONST.LEVEL_COUNT - 1);
	}

	public virtual void Start()
	{
		_levelTime = 0;
		GameMenuClass gameMenu = (GameMenuClass)FindObjectOfType(typeof(GameMenuClass));
		StartCoroutine(gameMenu.Reset((HintClass[])FindObjectsOfType(typeof(HintClass))));
		CatClass cat = (CatClass)FindObjectOfType(typeof(CatClass));
		if (cat) gameMenu.SelectCat(cat.type, false);
	}

	public virtual void Update()
	{
		_levelTime += Time.deltaTime;
	}

	public virtual void Main()
	{
	}
}
