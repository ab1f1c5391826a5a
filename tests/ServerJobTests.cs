/*
 * Runs redeem-code, start-up settings and score-reset components against the local game server
 * that StartServer starts, and waits with Until for the asynchronous replies. The checks cover
 * what replies write into GameSetting statics, ObscuredPrefs, PlayerPrefs and Uimanager panels.
 * Tests set SystemInfo.deviceUniqueIdentifier because the replies depend on the device: a code
 * pays out once per device, and one device id is answered with a reset.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ServerJobTests : HostTest
{
    /// <summary>
    /// Starts the server and UI and submits the code through OnClick. Callers wait for tipText to
    /// fill because the reply arrives later.
    /// </summary>
    RedeemCode Redeem(string code)
    {
        StartServer();
        Ui();
        RedeemCode r = Make<RedeemCode>();
        r.codeText.text = code;
        r.OnClick();
        return r;
    }

    [Fact]
    public void RedeemCodeAddsAndSavesTheAwardOncePerDevice()
    {
        SystemInfo.deviceUniqueIdentifier = "redeem-device";
        RedeemCode r = Redeem("GIFT2024");
        Until(() => r.tipText.text != "");
        Assert.Equal("兑换成功,获得50魂火 3个皮肤碎片", r.tipText.text);
        Assert.Equal(50, GameSetting.hunhuonum);
        Assert.Equal(3, CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt("suiPianNum"));
        // The saved user record in PlayerPrefs already carries the new hunhuonum of 50.
        Assert.Contains("\"userhunhuonum\":50", PlayerPrefs.GetString("user"));

        r.tipText.text = "";
        // A second click from the same device gets the UsedCode text and no further award.
        r.OnClick();
        Until(() => r.tipText.text != "");
        Assert.Equal(GameServer.Server.UsedCode, r.tipText.text);
    }

    [Fact]
    public void RedeemCodeShowsTheErrorForAnUnknownCodeAndSendsNothingForAnEmptyOne()
    {
        RedeemCode r = Redeem("NOSUCHCODE");
        Until(() => r.tipText.text != "");
        Assert.Equal(GameServer.Server.UnknownCode, r.tipText.text);

        r.tipText.text = "";
        r.codeText.text = "";
        // An empty code sends no request, so the tip stays empty and nothing is awarded.
        r.OnClick();
        EngineHost.Run(0.5f);
        Assert.Equal("", r.tipText.text);
        Assert.Equal(0, GameSetting.hunhuonum);
    }

    [Fact]
    public void InitGameAppliesTheServerSettings()
    {
        StartServer();
        GameSetting.isLiPing = false;
        Make<InitGame>();
        Until(() => GameSetting.isLiPing);
        Assert.Equal(70, GameSetting.mTouTiaoProb);
        Assert.Equal(30, GameSetting.mYomobProb);
        Assert.True(GameSetting.isNewYear);
        Assert.Equal(7, GameSetting.newYearDay);
    }

    [Fact]
    public void ANetworkFailureCallsBackWithTheError()
    {
        // ServerUrl points at a free port with no server, so the request fails. The callback still
        // writes tipText, and nothing is awarded.
        NetWorkManager.ServerUrl = "http://localhost:" + GameServer.Server.FreePort() + "/";
        Ui();
        RedeemCode r = Make<RedeemCode>();
        r.codeText.text = "GIFT2024";
        r.OnClick();
        Until(() => r.tipText.text != "");
        Assert.Equal(0, GameSetting.hunhuonum);
    }

    [Fact]
    public void ClearNativeScoreShowsTheRankAwardAndCallsBackWhenNoResetIsDue()
    {
        StartServer();
        SystemInfo.deviceUniqueIdentifier = "kept-device";
        Uimanager ui = Ui();
        bool called = false;
        GameSetting.isCheckReset = true;
        Make<ClearNativeScore>().CheckReset(() => called = true);
        Until(() => called);
        Assert.True(ui.GongGao.activeSelf);
        Assert.Equal("新年活动开启，欢迎回来！", ui.GongGao_msg.GetComponent<Text>().text);
        Assert.True(ui.tipPanel.gameObject.activeSelf);
        Assert.Equal("上周排名第1名，获得排行奖励", ui.tipPanel.tipText.text);
        Assert.True(GameSetting.isNewYear);
    }

    [Fact]
    public void ClearNativeScoreResetsTheScoresOfADeviceToReset()
    {
        StartServer();
        SystemInfo.deviceUniqueIdentifier = "device-to-reset";
        Uimanager ui = Ui();
        taskManager.mytaskList.Add(new task { currentvalue = "120" });
        GameSetting.maxscore = 120;
        ui.maxscore.text = "120";
        bool called = false;
        GameSetting.isCheckReset = true;
        Make<ClearNativeScore>().CheckReset(() => called = true);
        // The test waits on the maxscore label because the reset reply clears the best score and
        // the task progress to "0".
        Until(() => ui.maxscore.text == "0");
        Assert.Equal(0, GameSetting.maxscore);
        Assert.Equal("0", taskManager.mytaskList[0].currentvalue);
        // The resetRank reply clears the device, so its answer shows the tip and calls back.
        Until(() => called);
    }
}
