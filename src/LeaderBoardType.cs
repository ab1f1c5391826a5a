/// <summary>
/// Leaderboard kinds; ReportScore passes the name, here "Honor", as board id.
/// </summary>
public enum LeaderBoardType
{
    Honor
}
