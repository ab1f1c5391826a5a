/*
 * The store channel this build runs on and the leaderboard reports.
 */
using UnityEngine;

public static class SDKManager
{
    public static string curChannelId = "";

    /// <summary>
    /// The kezhan button is not shown on the google channel.
    /// </summary>
    public static bool IsCanShowHeimai()
    {
        return curChannelId != "google";
    }

    public static void ReportScore(int score, LeaderBoardType type)
    {
        Social.ReportScore(score, type.ToString(), null);
    }
}
