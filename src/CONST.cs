/*
 * Holds shared game constants: level count, leaderboard IDs, time cap.
 */
using System;

[Serializable]
public class CONST
{
	public static int LEVEL_COUNT = 30;

	public static int[] LEADER_BOARD_ID = new int[LEVEL_COUNT];

	public static float MAX_LEVEL_TIME = 5000;

	public virtual void Main()
	{
	}
}
