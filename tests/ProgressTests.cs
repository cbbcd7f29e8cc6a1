/*
 * These tests check Player progress through direct calls: which completions are stored, kept or
 * ignored, and what a hard reset or a change of signed-in user clears.
 */
using UnityEngine;
using Xunit;

public class ProgressTests : GameTest
{
	[Fact]
	public void ProgressKeepsTheBestAndIgnoresInvalidLevels()
	{
		Player.ResetProgress();
		Player.CompleteLevel(2, 300, false);
		Player.CompleteLevel(2, 200, true);
		Player.CompleteLevel(0, 100, false);
		Player.CompleteLevel(CONST.LEVEL_COUNT, 100, true);
		Player.CompleteLevel(5, -1, true);
		// The best valid completion is index 2, so the maximum is 3; index LEVEL_COUNT and the one
		// with -1 points are not recorded.
		Assert.Equal(3, Player.GetMaxLevel());
		// At index 2 the higher 300 points are kept over the later 200, while the medal is still
		// set.
		Assert.Equal(300, PlayerPrefs.GetInt("player_points_time_02"));
		Assert.True(Player.GetAllSausages(2));
		Assert.False(Player.GetAllSausages(5));
		Assert.False(Player.GetAllSausages(CONST.LEVEL_COUNT));
		Assert.Equal(680, Player.GetPoints(0, 100, 3));
		Assert.Equal(60, Player.GetPoints(0, 700, 1));
		Load("menu");
		Assert.Equal(3, Player.GetMaxLevel());
		// A hard reset clears levels and points but keeps the medals.
		Player.ResetProgress();
		Assert.Equal(0, Player.GetMaxLevel());
		Assert.Equal(0, PlayerPrefs.GetInt("player_points_time_02"));
		Assert.True(Player.GetAllSausages(2));
	}

	[Fact]
	public void AnotherUsersSignInWipesProgressAndTheSameUsersKeepsIt()
	{
		Load("menu");
		Load("menu");
		GameService.LogIn("first");
		Player.CompleteLevel(1, 50, true);
		GameService.LogOut("first");
		GameService.LogIn("first");
		Assert.Equal(2, Player.GetMaxLevel());
		// Unlike ResetProgress, which keeps medals, another user's sign-in clears the medal too,
		// and loading the menu does not bring it back.
		GameService.LogIn("second");
		Assert.Equal(0, Player.GetMaxLevel());
		Assert.False(Player.GetAllSausages(1));
		Load("menu");
		Assert.False(Player.GetAllSausages(1));
	}
}
