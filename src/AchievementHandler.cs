/*
 * Resets the user's Steam stats, with achievements included by the true argument.
 */
using Steamworks;

public static class AchievementHandler
{
	public static void ResetAchievements()
	{
		SteamUserStats.ResetAllStats(true);
	}
}
