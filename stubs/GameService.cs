// Stand-in for the game service (sign-in and leaderboard), which is not rebuilt here: the host
// raises the sign-in and sign-out events; no account, network or real leaderboard is behind it.
using System;

public static class GameService
{
	public static event Action<string> UserLogIn;

	public static event Action<string> UserLogOut;

	public static void LogIn(string userId)
	{
		if (UserLogIn != null) UserLogIn(userId);
	}

	public static void LogOut(string userId)
	{
		if (UserLogOut != null) UserLogOut(userId);
	}

	public static void ShowLeaderboard()
	{
		System.Console.WriteLine("GameService: leaderboard asked");
	}
}
