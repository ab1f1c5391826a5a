/*
 * Drives the boss scripts through simulated frames and checks what they visibly change: life and
 * sliders, animator flags, positions, time scale, ambient light, floor scale, and the static floor
 * and enemy lists. Each test builds its objects with Boss, Player, Make or Floor, advances time
 * with EngineHost.Run or Step, and then asserts. Static game state that HostTest clears, such as
 * GameManger.num_lifetime, carries effects from one call to the next within a test.
 */
using System.Collections.Generic;
using LitJson;
using UnityEngine;
using Xunit;

public class BossJobTests : HostTest
{
    playercontrol player;

    /// <summary>
    /// Builds what a BossManager fight reads: a player kept in the field, a GameManger with a
    /// material and two-entry light colour arrays, a Camera on the cameracontrol object, and the
    /// boss with animators. The "body" child is attached after Make returns but before any frame
    /// runs.
    /// </summary>
    BossManager Boss()
    {
        player = Player();
        GameManger gm = Make<GameManger>();
        gm.blackrenzhe = new Material();
        gm.lightcolor = new[] { Color.white, Color.red };
        gm.lightAmbient = new[] { Color.black, Color.blue };
        Make<cameracontrol>().gameObject.AddComponent<Camera>();
        BossManager boss = Make<BossManager>();
        boss.gameObject.AddComponent<Animator>();
        boss.playerButton.AddComponent<Animator>();
        boss.WangNianMaterial = new Material();
        boss.WangNianSkyColor = new[] { Color.black, Color.yellow };
        new GameObject("body").transform.SetParent(boss.transform);
        return boss;
    }

    [Fact]
    public void TheBossFightSetsLifeMovesSwitchesLooksAndEndsOnDeath()
    {
        GameSetting.weaponAtk = 5;
        BossManager boss = Boss();
        boss.isZhiNianBoss = true;
        EngineHost.Run(1f);
        Assert.Equal(900f, boss.bossLifeValue);
        Assert.Equal(300f, boss.bossLifeSliderRed.maxValue);
        Assert.Equal(300f, boss.bossLifeSliderYellow.value);
        Assert.True(boss.GetComponent<Animator>().GetBool("idle"));
        Assert.Equal(0.382f, boss.transform.position.y, 2);

        // WangNianSkill is expected to toggle. The first call stops time and sets buttonChange to
        // 1 with ambient lightAmbient[1]; the second sets buttonChange to 0 and ambient
        // lightAmbient[0].
        boss.WangNianSkill();
        Assert.Equal(0f, Time.timeScale);
        Assert.Equal(1, Uimanager.buttonChange);
        Assert.Equal(Color.blue, RenderSettings.ambientLight);
        boss.WangNianSkill();
        Assert.Equal(0, Uimanager.buttonChange);
        Assert.Equal(Color.black, RenderSettings.ambientLight);
        // Time scale is restored by hand before the timed steps, because no assertion shows the
        // second call doing it.
        Time.timeScale = 1;

        boss.BossStart();
        EngineHost.Run(5.1f);
        Assert.True(Near(Vector3.zero, player.transform.localPosition));
        Assert.Equal(100f, cameracontrol._instance.GetComponent<Camera>().fieldOfView, 1);

        Ui();
        // The list is kept inactive until its rows and taskManager are added, so the rows already
        // exist when the manager wakes.
        GameObject list = new GameObject("tasks");
        list.SetActive(false);
        Row(list.transform, "best", "10");
        Row(list.transform, "hunts", "1");
        list.AddComponent<taskManager>();
        list.SetActive(true);
        EngineHost.Step();
        boss.BossSucessMenu.SetActive(false);
        // While life is above zero, OnBossDie leaves the menu hidden. Once life is 0, a separate
        // BossChenNian's OnBossDie is expected to show the boss's menu.
        boss.OnBossDie();
        Assert.False(boss.BossSucessMenu.activeSelf);
        boss.bossLifeValue = 0;
        Make<BossChenNian>().OnBossDie();
        Assert.True(boss.BossSucessMenu.activeSelf);
        Assert.Equal("0", JsonMapper.ToObject<List<task>>(loadscence.myuser.userTaskList)[1].currentvalue);
    }

    [Fact]
    public void TheTanBossChargesAfterItsTimerAndResetsAfterThirtyPieces()
    {
        BossManager boss = Boss();
        boss.isTanNianBoss = true;
        Floor(new Vector3(4, 2, 0)).SetActive(true);
        EngineHost.Run(2f);
        Assert.Equal(4f, boss.transform.position.x, 1);
        Assert.Equal(0f, boss.transform.position.z);
        EngineHost.Run(2.5f);
        Assert.InRange(boss.transform.position.z, -25f, -15f);
        // Thirty segments activated at once let a single step reach the reset: bossTime back to 4
        // and TanNianCreatNum at 0.
        for (int i = 0; i < 30; i++) Floor(new Vector3(4, 2, 10 * i)).SetActive(true);
        EngineHost.Step();
        Assert.Equal(4f, boss.bossTime);
        Assert.Equal(0, boss.TanNianCreatNum);
    }

    [Fact]
    public void BossModeAttacksOnATimerAndTheAttackCostsTwoLife()
    {
        player = Player();
        Make<GameManger>();
        GameObject enemy = new GameObject("enemy");
        enemy.AddComponent<Animator>();
        creatfloor2.enmylist.Add(enemy);
        bosscontrol control = Make<bosscontrol>();
        new GameObject("head").transform.SetParent(control.transform);
        player.isboss = true;
        EngineHost.Run(3.4f);
        Assert.False(enemy.GetComponent<Animator>().GetBool("bossattack"));
        EngineHost.Run(0.2f);
        Assert.True(enemy.GetComponent<Animator>().GetBool("bossattack"));

        // num_lifetime starts at 100 from HostTest, so 98 means the attack cost two.
        control.BossAttack();
        Assert.Equal(98, GameManger.num_lifetime);
        Assert.True(player.GetComponent<Animator>().GetBool("beaten"));
        EngineHost.Run(0.2f);
        Assert.False(player.GetComponent<Animator>().GetBool("beaten"));
    }

    [Fact]
    public void TheShadowBossChasesGrabsCarriesAndLetsGo()
    {
        player = Player();
        player.transform.position = new Vector3(5, 0, 0);
        guiyingboss shadow = Make<guiyingboss>();
        Animator anim = shadow.gameObject.AddComponent<Animator>();
        EngineHost.Run(3f);
        Assert.True(anim.GetBool("ying_zhua"));
        // At 0.6 through "New State 0", the player is expected to be in boss mode and held 2 units
        // below the shadow. "New State 1" with isboss cleared then releases it.
        EngineHost.SetState(anim, "New State 0", 0.6f);
        EngineHost.Step();
        Assert.True(player.isboss);
        Assert.Equal(shadow.transform.position.y - 2, player.transform.position.y);
        EngineHost.SetState(anim, "New State 1", 0.6f);
        player.isboss = false;
        EngineHost.Step();
        Assert.True(anim.GetBool("ying_fangkai"));
        EngineHost.Run(1.1f);
        // Unity's equality reports a destroyed object as null even though the reference is still
        // held.
        Assert.True(shadow == null);
    }

    [Fact]
    public void TheBossFloorGrowsToItsBossSize()
    {
        BossManager boss = Boss();
        boss.isWangNianBoss = true;
        bossfloor floor = Make<bossfloor>();
        EngineHost.Run(0.6f);
        Assert.Equal(0.1f, floor.transform.localScale.x, 3);
        boss.isWangNianBoss = false;
        boss.isTanNianBoss = true;
        floor = Make<bossfloor>();
        EngineHost.Run(0.6f);
        Assert.Equal(0.0524097f, floor.transform.localScale.z, 5);
    }

    [Fact]
    public void ChenBossFloorsMoveAMissedOneCostsLifeAndMoveToSendsOneOff()
    {
        Player();
        Make<GameManger>().chenNianBossAddSpeed = 10;
        GameSetting.jiaXueNum = 5;
        BossChenNianFloorMove[] pieces = new BossChenNianFloorMove[2];
        for (int i = 0; i < 2; i++)
        {
            GameObject piece = Floor(new Vector3(0, 0, -10 - 50 * i));
            piece.AddComponent<MeshRenderer>();
            new GameObject("effect").AddComponent<ParticleSystem>().transform.SetParent(piece.transform);
            pieces[i] = piece.AddComponent<BossChenNianFloorMove>();
            piece.SetActive(true);
            creatfloor2.enmylist.Add(new GameObject("enemy"));
        }
        EngineHost.Step();
        Assert.Equal(2, floorcreat.floorlist.Count);
        Assert.Equal(40f, pieces[0].speed);
        // Within half a second the nearer piece, at z -10, is expected to be gone. Life should
        // drop from 100 to 80, with one entry removed from each of the three lists.
        EngineHost.Run(0.5f);
        Assert.True(pieces[0] == null);
        Assert.Equal(80, GameManger.num_lifetime);
        Assert.Single(floorcreat.floorlist);
        Assert.Single(floorcreat.movelist);
        Assert.Single(creatfloor2.enmylist);

        // After MoveTo, the far piece is expected at z 5 within 0.25 seconds, hidden and playing
        // its particles, and then destroyed.
        pieces[1].MoveTo(new Vector3(0, 0, 20));
        EngineHost.Run(0.25f);
        Assert.Equal(5f, pieces[1].transform.position.z, 2);
        Assert.False(pieces[1].GetComponent<MeshRenderer>().enabled);
        Assert.True(pieces[1].GetComponentInChildren<ParticleSystem>().isPlaying);
        EngineHost.Run(1f);
        Assert.True(pieces[1] == null);
    }
}
