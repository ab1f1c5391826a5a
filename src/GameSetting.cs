/*
 * The player's settings and counters shared by every scene: soul fire, fragments, ad rates, the
 * new-year event, best scores and boss values.
 */
using CodeStage.AntiCheat.ObscuredTypes;

public static class GameSetting
{
    public static int hunhuonum;
    public static int suiPianNum = ObscuredPrefs.GetInt("suiPianNum");
    public static int mTouTiaoProb = 50;
    public static int mYomobProb = 50;
    public static bool isNewYear;
    public static int newYearDay;
    public static bool isLiPing;
    public static bool isCheckReset;
    public static int isCrack;
    public static int maxscore;
    public static int timeModMaxScore = ObscuredPrefs.GetInt("timeModMaxScore");
    public static int weaponAtk = 1;
    public static int jiaXueNum = 1;

    public static void SaveSuiPianNum()
    {
        ObscuredPrefs.SetInt("suiPianNum", suiPianNum);
    }

    /// <summary>
    /// Task 0 tracks the best score; a task with no value yet starts at "0".
    /// </summary>
    public static void InitTaskValue()
    {
        if (taskManager.mytaskList.Count > 0)
        {
            taskManager.mytaskList[0].currentvalue = maxscore.ToString();
        }
        foreach (task t in taskManager.mytaskList)
        {
            if (t.currentvalue == null)
            {
                t.currentvalue = "0";
            }
        }
    }

    /// <summary>
    /// Reaching a boss earns one fragment.
    /// </summary>
    public static void OnWinBoss()
    {
        suiPianNum++;
        SaveSuiPianNum();
    }

    /// <summary>
    /// A hunted boss lets the achievements check again.
    /// </summary>
    public static void BossShouLieComplte()
    {
        taskManager._instacnce.CheakTasksComplete();
    }
}
