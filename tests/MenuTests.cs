/*
 * Each test loads the splash, loader, menu or screens scene and drives it through host commands,
 * then checks the loaded scene name, the objects shown, the saved settings and the text written to
 * standard output. The tests that read that output swap Console.Out for a StringWriter through
 * CaptureOutput first. Some of them set static state before loading: the level name the loader
 * reads, the saved progress and the screen height.
 */
using UnityEngine;
using Xunit;

public class MenuTests : GameTest
{
	[Fact]
	public void SplashFadesEachTextureAndClicksShortenIt()
	{
		Load("splash");
		Run("wait 0.5");
		float alpha = Get<GUITexture>("splash").color.a;
		// Half a second in, the first texture is still fading in, so its alpha lies between 0.1
		// and 0.4.
		Assert.InRange(alpha, 0.1f, 0.4f);
		// A texture taller than the screen's shape fills the screen's height.
		Assert.Equal(Screen.height, Get<GUITexture>("splash").pixelInset.height);
		// Two textures take 8 s; a click in each hold cuts each to a fade-out.
		Run("wait 1", "click splash", "wait 1.5", "click splash", "wait 1.2");
		Assert.Equal("menu", Application.loadedLevelName);
	}

	[Fact]
	public void LoaderLoadsTheSceneNamedInLoadLevel()
	{
		// The loader reads this static name when its scene loads, so it has to be set before Load.
		LoaderClass.loadLevel = "screens";
		Load("ldr");
		Assert.Equal("screens", Application.loadedLevelName);
	}

	[Fact]
	public void MainMenuOpensEachScreenAndTheExitDialog()
	{
		var output = CaptureOutput();
		Load("menu");
		Assert.True(Shown("start_game"));
		Assert.False(Shown("back2Button"));
		Run("click options");
		Assert.True(Shown("musicSlider"));
		Assert.False(Shown("start_game"));
		Assert.True(Get<AudioSource>("menu").isPlaying);
		// Each screen is opened and then left through its back button or the escape key, and the
		// link and leaderboard report themselves on standard output.
		Run("click back2Button", "click about", "click linkButton", "key escape", "click highscore");
		Assert.Contains("OpenURL: https://example.com/about", output.ToString());
		Assert.Contains("leaderboard asked", output.ToString());
		// Escape on the main menu opens the exit dialog; No closes it and brings the menu back,
		// and Yes quits.
		Run("key escape", "click noButton");
		Assert.True(Shown("start_game"));
		Run("key escape");
		Assert.False(Shown("start_game"));
		Run("click yesButton");
		Assert.Contains("Quit", output.ToString());
	}

	[Fact]
	public void LevelSelectOpensLevelsUpToTheHighestReached()
	{
		Player.ResetProgress();
		// Completing index 0 opens levels 1 and 2 and leaves level 3 locked.
		Player.CompleteLevel(0, 100, true);
		Load("menu");
		Run("click start_game");
		LevelButtonClass first = Get<LevelButtonClass>("levelButton1"), second = Get<LevelButtonClass>("levelButton2");
		Assert.True(first.selectable && second.selectable);
		Assert.False(Get<LevelButtonClass>("levelButton3").selectable);
		Assert.NotNull(first.textureMadal);
		Assert.Equal(2, second.label);
		Run("click nextButton");
		// The next page starts at level 16, so a page holds 15 level buttons.
		Assert.Equal(16, Get<LevelButtonClass>("levelButton1").label);
		// Level 3 is locked, so clicking it leaves the menu loaded.
		Run("click prevButton", "click levelButton3");
		Assert.Equal("menu", Application.loadedLevelName);
		GameObject loading = ((Menu)Object.FindObjectOfType(typeof(Menu))).mainMenu.loadingContainer;
		Run("click levelButton2");
		Assert.True(loading.active);
		Assert.Equal("level2", LoaderClass.loadLevel);
		Assert.Equal("level2", Application.loadedLevelName);
		// The level number counts from 0, so level2 gives 1.
		Assert.Equal(1, AllLevelsClass.GetLevelNumber());
	}

	[Fact]
	public void SlidersKeepTheVolumesAndApplyTheMusicAtOnce()
	{
		Load("menu");
		Run("click options", "click musicSlider", "click soundSlider");
		Assert.Equal(0.5f, MusicSoundClass.GetMusic());
		Assert.Equal(0.5f, PlayerPrefs.GetFloat("music_volume"));
		Assert.Equal(0.5f, Get<AudioSource>("music").volume);
		Assert.Equal(0.5f, MusicSoundClass.GetSound());
		Run("click back2Button");
		// The sound volume reaches the menu's audio source only once the options screen is left.
		Assert.Equal(0.5f, Get<AudioSource>("menu").volume);
	}

	[Fact]
	public void OneMusicPlayerServesTheWholeGame()
	{
		Load("menu");
		Load("menu");
		// Loading the menu a second time must not add a second music player.
		Assert.Single(Object.FindObjectsOfType(typeof(MusicClass)));
		Load("level2");
		AudioSource music = Get<AudioSource>("music");
		Assert.Equal("gameMusic", music.clip.name);
		Run("click pauseButton");
		Assert.Equal("menuMusic", music.clip.name);
		Run("click resumeButton", "touch cat1 exit 0 0");
		Assert.Equal("completeMusic", music.clip.name);
	}

	[Fact]
	public void ScreensShowOneContainerAndLockedLevelsIgnoreClicks()
	{
		Player.ResetProgress();
		Load("screens");
		Run("click START_GAME");
		Assert.True(Shown("LEVEL_SELECT"));
		Assert.False(Shown("MAIN_MENU_CONTAINER") || Shown("START_GAME"));
		// A locked level's label uses the font named disabled, and clicking it leaves the level
		// select open.
		Assert.Equal("disabled", Get<GUIText>("LEVEL_2").font.name);
		Run("click LEVEL_2");
		Assert.True(Shown("LEVEL_SELECT"));
		Run("click LEVEL_1", "click PAUSE", "click RESUME", "click PAUSE", "click MAIN_MENU");
		Player.CompleteLevel(3, 10, false);
		// HARD_RESET clears the level completed just before, so the maximum level drops back to 0.
		Run("click HARD_RESET");
		Assert.Equal(0, Player.GetMaxLevel());
		Run("click STATISTIC");
		Assert.True(Shown("STATISTIC_MENU"));
		Assert.False(Shown("START_GAME"));
	}

	[Fact]
	public void ConsolePrintsEachMessage()
	{
		var output = CaptureOutput();
		Console.AddMessage("hello");
		// The line is CONSOLE, then a time with four digits, a point and two digits in brackets,
		// then "> " and the message.
		Assert.Matches(@"CONSOLE\(\d{4}\.\d\d\): > hello", output.ToString());
	}

	[Fact]
	public void GuiIsScaledToTheScreenHeight()
	{
		Screen.height = 1280;
		try
		{
			Load("menu");
			Assert.Equal(32, Get<GUITexture>("start_game").pixelInset.width);
		}
		finally
		{
			// The height is restored even if the check fails, so later tests keep the 640 the
			// others expect.
			Screen.height = 640;
		}
	}
}
