/*
 * Exercises the menu scripts by building their UI by hand with Ui, Row, Child and Popup, then
 * stepping frames and feeding mouse and key input through EngineHost. The scripts covered are
 * achievements and task rules, rune buttons, fire-costing strokes, ad counters, language choice,
 * loading scenes and the confirm dialog. Saved progress is read back from PlayerPrefs "user" or
 * loadscence.myuser and parsed with LitJson.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LitJson;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class MenuJobTests : HostTest
{
    /// <summary>
    /// Builds the achievement popup as a prefab: an Image root carrying showachievement, with its
    /// glow, description and icon fields pointed at new children.
    /// </summary>
    static GameObject Popup()
    {
        GameObject popup = EngineHost.Prefab(new GameObject("popup"));
        popup.AddComponent<Image>();
        showachievement show = popup.AddComponent<showachievement>();
        show.baiguang = Child<Image>(popup.transform, "glow").gameObject;
        show.des = Child<Text>(popup.transform, "des");
        show.chenjiutu = Child<Image>(popup.transform, "icon");
        return popup;
    }

    [Fact]
    public void AchievementsAreBuiltSavedTintedReportedAndRenamed()
    {
        Uimanager ui = Ui();
        GameSetting.maxscore = 12;
        GameObject list = new GameObject("tasks");
        // Rows are added while the list is inactive, so taskManager finds them when it wakes. The
        // step then builds tasks from the row labels and maxscore and saves them under "user".
        list.SetActive(false);
        Text[] best = Row(list.transform, "best", "10", "50");
        Row(list.transform, "time", "1h");
        taskManager tasks = list.AddComponent<taskManager>();
        tasks.achievements = Popup();
        tasks.completeColor = Color.red;
        list.SetActive(true);
        EngineHost.Step();
        Assert.Equal(new[] { "10", "50" }, taskManager.mytaskList[0].leveldes);
        Assert.Equal("12", taskManager.mytaskList[0].currentvalue);
        Assert.Contains("\"name\":\"time\"", JsonMapper.ToObject<MyUser>(PlayerPrefs.GetString("user")).userTaskList);
        Assert.False(ui.achievementmemu.activeSelf);

        // With best's second level and time's first marked, OnOpenTaskMemu should tint only best's
        // "50" label and report Honor scores of 20 and 40.
        taskManager.mytaskList[0].targetlevel[1] = taskManager.mytaskList[1].targetlevel[0] = true;
        tasks.OnOpenTaskMemu();
        Assert.Equal(Color.red, best[1].color);
        Assert.NotEqual(Color.red, best[0].color);
        Assert.Equal(new[] { ("Honor", 20L), ("Honor", 40L) }, Social.reportedScores);

        // After the first row's name is changed and SetTasksForLangueChange runs, the tip for task
        // 0, level 1, joins the new name to the level text: "top50".
        list.transform.GetChild(0).GetChild(0).GetComponent<Text>().text = "top";
        tasks.SetTasksForLangueChange();
        tasks.ShowCompleteAchTip(0, 1);
        Assert.Equal("top50", ui.achievementpanel.transform.GetChild(0).GetComponent<showachievement>().des.text);

        int shown = ui.achievementpanel.transform.childCount;
        SceneManager.sceneCount = 2;
        EngineHost.Key(KeyCode.A);
        EngineHost.Step();
        Assert.Equal(shown + 1, ui.achievementpanel.transform.childCount);

        // A list saved before a row was added still opens, with the new row left untracked.
        list.SetActive(false);
        Row(list.transform, "coins", "5");
        // isload is cleared so the new taskManager loads again. The saved list keeps two tasks
        // even though there are now three rows.
        taskManager.isload = false;
        list.AddComponent<taskManager>().achievements = tasks.achievements;
        list.SetActive(true);
        EngineHost.Step();
        Assert.Equal(2, taskManager.mytaskList.Count);
    }

    [Fact]
    public void TheThreeTaskRulesMarkEachReachedLevelOnceAndKeepTheList()
    {
        Ui();
        GameSetting.maxscore = 60;
        var saved = new List<task>();
        for (int i = 0; i < 21; i++)
        {
            task t = new task();
            t.Settask(i, "t" + i, 3);
            t.leveldes = new[] { "10", "50", "100" };
            t.currentvalue = "60";
            saved.Add(t);
        }
        saved[6].leveldes = new[] { "1h", "2h", "3h" };
        saved[6].currentvalue = "7200";
        saved[18].currentvalue = "2";
        saved[20].currentvalue = "not checked";
        loadscence.myuser.userTaskList = JsonMapper.ToJson(saved);
        taskManager tasks = Make<taskManager>();
        EngineHost.Step();
        tasks.CheakTasksComplete();
        List<task> list = JsonMapper.ToObject<List<task>>(loadscence.myuser.userTaskList);
        // Task 0's value of 60 passes 10 and 50 but not 100. Task 6 at 7200 reaches its 1h and 2h
        // levels, and task 7 marks none. Task 18 at 2 marks only the middle level, and task 20's
        // non-numeric value marks none.
        Assert.Equal(new[] { true, true, false }, list[0].targetlevel);
        Assert.Equal(new[] { true, true, false }, list[6].targetlevel);
        Assert.Equal(new[] { false, false, false }, list[7].targetlevel);
        Assert.Equal(new[] { false, true, false }, list[18].targetlevel);
        Assert.Equal(new[] { false, false, false }, list[20].targetlevel);

        int reached = tasks.completestr.Count;
        // Setting task 18 to -1 should mark its third level and add exactly one entry to
        // completestr, so levels already reached are not counted again.
        taskManager.mytaskList[18].currentvalue = "-1";
        tasks.CheakTasksComplete();
        Assert.Equal(reached + 1, tasks.completestr.Count);
        Assert.True(taskManager.mytaskList[18].targetlevel[2]);
    }

    [Fact]
    public void RuneButtonsAreBuiltSelectedTintedAndShownByPosition()
    {
        Uimanager ui = Ui();
        loadscence.loadMyFuWenList.Add(new testfuwen { number = 1, des = "fire", color = "red" });
        loadscence.loadMyFuWenList.Add(new testfuwen { number = 2, des = "wind", color = "blue" });
        GameObject prefab = EngineHost.Prefab(new GameObject("rune"));
        prefab.AddComponent<Image>();
        prefab.AddComponent<Button>();
        fuwenbtn button = prefab.AddComponent<fuwenbtn>();
        button.backgroundImage = Child<Image>(prefab.transform, "back");
        button.backgroundImage02 = Child<Image>(prefab.transform, "back2");
        button.backgroundColor = new[] { Color.white, Color.green, Color.blue, Color.yellow, new Color(0.5f, 0.5f, 0.5f) };
        myfuwen runes = Make<myfuwen>();
        runes.fuwenprefab = prefab;
        AchieveManage view = Make<AchieveManage>();
        // The scroll view sits at x 2. After 0.35 seconds, the rune at x -2 is expected to be
        // active and the one at x 3 to have both its Image and fuwenbtn off.
        view.scroRect.transform.position = new Vector3(2, 0, 0);
        EngineHost.Step();
        Assert.Equal(2, runes.transform.childCount);
        runes.showfuwen[0].transform.position = new Vector3(-2, 0, 0);
        runes.showfuwen[1].transform.position = new Vector3(3, 0, 0);
        EngineHost.Run(0.35f);
        Assert.True(runes.showfuwen[0].GetComponent<Button>().enabled);
        Assert.False(runes.showfuwen[1].GetComponent<Image>().enabled || runes.showfuwen[1].GetComponent<fuwenbtn>().enabled);

        fuwenbtn fire = runes.showfuwen[0].GetComponent<fuwenbtn>();
        // Pressing the first rune selects it. Its description goes to fuwentext2, its colour name
        // "red" tints fuwentext, and backgroundImage02 takes the fifth backgroundColor entry.
        fire.onMyButtonDown();
        Assert.Equal("fire", ui.fuwentext2.text);
        Assert.Same(fire.gameObject, Uimanager.selectfuwen);
        Assert.Equal(Color.red, ui.fuwentext.color);
        Assert.Equal(new Color(0.5f, 0.5f, 0.5f), fire.backgroundImage02.color);
    }

    // A press at (100, 100) held for as many frames as points, moving right by step pixels a frame.
    static void Draw(int points, int step)
    {
        EngineHost.MouseAt(new Vector3(100, 100));
        EngineHost.Press(0);
        for (int i = 1; i <= points; i++)
        {
            // Each step happens before the move. So Draw(10, 60) steps with the mouse at x 100,
            // 160, up to 640, and leaves it at 700 with no step there.
            EngineHost.Step();
            EngineHost.MouseAt(new Vector3(100 + step * i, 100));
        }
    }

    [Fact]
    public void DrawingChargesFireMakesStrokesAndTheRefundGivesItBack()
    {
        Uimanager ui = Ui();
        myfuwen runes = Make<myfuwen>();
        Make<Camera>().tag = "MainCamera";
        MyPaint paint = Make<MyPaint>();
        paint.timers = new List<float>(new float[8]);
        MyPaint.subhunhuonum = 0;
        GameSetting.hunhuonum = 100;
        EngineHost.Step();
        paint.setIsPaint(true);
        paint.setMyTriggerenter02(true);
        // Ten stepped points give ten line positions. Fire should fall from 100 to 90, the label
        // should show 90, and only timers[1] should be running.
        Draw(10, 60);
        LineRenderer stroke = paint.transform.GetChild(0).GetComponent<LineRenderer>();
        Assert.Equal(10, stroke.positionCount);
        Assert.Equal(90, GameSetting.hunhuonum);
        Assert.Equal("90", runes.hunhuoui_text.text);
        Assert.True(paint.timers[1] > 0 && paint.timers[0] == 0);
        Assert.True(paint.CheakStrokePoint());
        EngineHost.Release(0);
        EngineHost.Step();
        Assert.False(paint.ispaint || paint.istimer02);

        // The refund should restore 100, show it in iaphunhuonum, save it in the user record and
        // reset timers[1]; after a step, the stroke is removed.
        paint.mChongHua();
        Assert.Equal("100", ui.iaphunhuonum.text);
        Assert.Contains("\"userhunhuonum\":100", PlayerPrefs.GetString("user"));
        Assert.Equal(0f, paint.timers[1]);
        EngineHost.Step();
        Assert.Equal(0, paint.transform.childCount);
        Assert.False(paint.CheakStrokePoint());

        // Eight points that all lie close together do not make a rune.
        paint.setIsPaint(true);
        // Draw(8, 11) steps at x 100 through 177, a span of only 77 pixels.
        Draw(8, 11);
        Assert.False(paint.CheakStrokePoint());

        // A charge above the balance takes only what is left, and only that is refunded.
        EngineHost.Release(0);
        EngineHost.Step();
        paint.mChongHua();
        // Against a balance of 1 with hunhuotime 5, the stroke leaves 0 and mChongHua brings it
        // back to exactly 1.
        GameSetting.hunhuonum = 1;
        paint.hunhuotime = 5;
        paint.setIsPaint(true);
        Draw(1, 60);
        Assert.Equal(0, GameSetting.hunhuonum);
        paint.mChongHua();
        Assert.Equal(1, GameSetting.hunhuonum);
    }

    [Fact]
    public void DrawingIsRefusedWithNoFireAndAFullLibrary()
    {
        Ui();
        myfuwen runes = Make<myfuwen>();
        // Both menus start hidden, so activeSelf proves the press showed them. 27 runes fill the
        // library, and fire is 0 from HostTest.
        runes.manfuwenMemu.SetActive(false);
        runes.hunhuobuzuMemu.SetActive(false);
        MyPaint paint = Make<MyPaint>();
        EngineHost.Step();
        for (int i = 0; i < 27; i++) loadscence.loadMyFuWenList.Add(new testfuwen());
        paint.setIsPaint(true);
        EngineHost.MouseAt(new Vector3(100, 100));
        EngineHost.Press(0);
        EngineHost.Run(0.1f);
        Assert.True(runes.manfuwenMemu.activeSelf && runes.hunhuobuzuMemu.activeSelf);
        Assert.Equal(0, paint.transform.childCount);
    }

    [Fact]
    public void RewardedAdsCountUpAndPayAtEachGoal()
    {
        Uimanager ui = Ui();
        MyPayVidoes ads = Make<MyPayVidoes>();
        Transform holder = new GameObject("holder").transform;
        holder.SetParent(ads.transform);
        Text label = Child<Text>(holder, "count");
        // The counter label sits one level below the ads object. From "4/6", one closed ad gives
        // "5/6" with no reward; a second resets to "0/6", pays 1500 and opens RewardMemu.
        label.text = "4/6";
        ui.RewardMemu.SetActive(false);
        EngineHost.Step();
        ads.OnAdClose("");
        Assert.Equal("5/6", label.text);
        Assert.False(ui.RewardMemu.activeSelf);
        ads.OnAdClose("");
        Assert.Equal("0/6", label.text);
        Assert.Equal(1500, GameManger.coin);
        Assert.True(ui.RewardMemu.activeSelf);

        // Each goal one ad short of completion pays its sum and resets to zero. Goal 7 pays
        // nothing and only counts up to "6/7".
        foreach ((int goal, int pay) in new[] { (10, 3999), (20, 9999), (30, 14999), (100, 50000), (7, 0) })
        {
            GameManger.coin = 0;
            label.text = goal - 1 + "/" + goal;
            ads.OnAdClose("");
            Assert.Equal(pay, GameManger.coin);
            Assert.Equal(pay == 0 ? "6/7" : "0/" + goal, label.text);
        }
    }

    [Fact]
    public void TheLanguageComesFromTheSystemThenTheSavedChoiceAndADropdownChange()
    {
        // The system language is switched to English after the first step. So "Japanese" and
        // dropdown index 2 come from what the first instance read before that switch.
        Application.systemLanguage = SystemLanguage.Japanese;
        LanguagesOption first = Make<LanguagesOption>();
        EngineHost.Step();
        Application.systemLanguage = SystemLanguage.English;
        Assert.Equal("Japanese", I2.Loc.LocalizationManager.CurrentLanguage);
        Assert.Equal(2, first.mDropdown.value);

        PlayerPrefs.SetInt("language", 4);
        LanguagesOption later = Make<LanguagesOption>();
        EngineHost.Step();
        Assert.Equal("French", I2.Loc.LocalizationManager.CurrentLanguage);
        Assert.Equal(4, later.mDropdown.value);

        Uimanager ui = Ui();
        ui.qualitytext[1].text = "Medium";
        Make<taskManager>();
        MyWeaponGM weapons = Make<MyWeaponGM>();
        weapons.weaponuiManager = Make<WeaponUiManager>();
        EngineHost.Step();
        // A dropdown change to 5 is expected to switch to Spanish, save 5, re-caption quality from
        // qualitytext[1] and refresh the weapon gallery once.
        later.mDropdown.value = 5;
        later.MyDropdownValueChange();
        Assert.Equal("Spanish", I2.Loc.LocalizationManager.CurrentLanguage);
        Assert.Equal(5, PlayerPrefs.GetInt("language"));
        Assert.Equal("Medium", ui.qualityDrop.captionText.text);
        Assert.Equal(1, weapons.weaponuiManager.horizontalGalleryDemoScript.updates);
        Assert.Equal("English", loadingscence.IOS_GetOptionLan());
    }

    [Fact]
    public void LoadingScenesStartTheSdkHoldTheNextSceneAndLogProgress()
    {
        Make<LoadingScene>();
        Assert.Contains("90", Logged(() => EngineHost.Run(0.1f)));
        Assert.Equal(0, SceneManager.GetActiveScene().buildIndex);

        loadingscence loading = Make<loadingscence>();
        loading.logomemu.SetActive(false);
        // After 1.9 seconds the logo is still hidden, logging is off, and the SDK manager is in
        // use with its channel set. The logo appears within 0.2 seconds more.
        EngineHost.Run(1.9f);
        Assert.False(loading.logomemu.activeSelf || Debug.unityLogger.logEnabled);
        Assert.True(DSDKManager.isUsing);
        Assert.Equal("000000", MonoSingleton<DSDKManager>.Instance.ChannelId);
        EngineHost.Run(0.2f);
        Assert.True(loading.logomemu.activeSelf);

        iosloading next = Make<iosloading>();
        EngineHost.Run(0.5f);
        // 0.9 is where Unity's AsyncOperation progress stops while scene activation is held back.
        // loinding releases it, and scene 1 becomes active.
        Assert.Equal(0.9f, next.async.progress);
        next.loinding();
        EngineHost.Run(0.1f);
        Assert.Equal(1, SceneManager.GetActiveScene().buildIndex);
    }

    [Fact]
    public void TheConfirmDialogPopsInAndAnswersWithTheButtonCode()
    {
        Uimanager ui = Ui();
        ui.tipPanel.gameObject.SetActive(false);
        ui.Tip("Quit?");
        Assert.True(ui.tipPanel.gameObject.activeSelf);
        Assert.Equal("Quit?", ui.tipPanel.tipText.text);
        EngineHost.Run(0.25f);
        Assert.Equal(1f, ui.tipPanel.transform.localScale.x, 3);

        int answer = -1;
        ui.tipPanel.Tip("Sure?", code => answer = code);
        // The button sound plays at once, but the answer waits for the close: it is still -1 at
        // 0.1 seconds and 1 by 0.25, with the panel then inactive.
        ui.tipPanel.HidePanel(1);
        Assert.True(ui.au_anniu.isPlaying);
        EngineHost.Run(0.1f);
        Assert.Equal(-1, answer);
        EngineHost.Run(0.15f);
        Assert.Equal(1, answer);
        Assert.False(ui.tipPanel.gameObject.activeSelf);

        // Reopened while it still shrinks, the dialog stays open and waits for its own answer.
        ui.Tip("Again?");
        EngineHost.Run(0.25f);
        // The panel is hidden with code 0 and reopened 0.1 seconds later; it returns to full scale
        // and answer stays 1, so code 0 never reaches the new callback.
        ui.tipPanel.HidePanel(0);
        EngineHost.Run(0.1f);
        ui.tipPanel.Tip("Really?", code => answer = code);
        EngineHost.Run(0.3f);
        Assert.True(ui.tipPanel.gameObject.activeSelf);
        Assert.Equal(1f, ui.tipPanel.transform.localScale.x, 3);
        Assert.Equal(1, answer);
    }
}
