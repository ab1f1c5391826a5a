/*
 * Drives game components through EngineHost with simulated frames and clicks, then asserts on
 * positions, static floor lists, camera parameters and object lifetimes. Each test builds its own
 * objects with Make, Player and EngineHost.Prefab, advances time with Run or Step, and checks the
 * state left behind. Some tests set static state such as GameManger.Gameiskanguai and
 * GameManger.gmeTimeScale and put it back at the end, so later tests start from the default
 * values.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class SceneJobTests : HostTest
{
    /// <summary>
    /// Builds a floor segment prefab with a points/point child chain that carries the given tag.
    /// The first test reads that tag with CompareTag to decide which press side matches a floor.
    /// </summary>
    static GameObject Segment(string tag)
    {
        GameObject segment = EngineHost.Prefab(new GameObject("segment"));
        segment.AddComponent<creatfloor2>();
        GameObject points = new GameObject("points"), point = new GameObject("point") { tag = tag };
        points.transform.SetParent(segment.transform);
        point.transform.SetParent(points.transform);
        return segment;
    }

    [Fact]
    public void AClickOnTheMatchingSideHopsThePlayerAndFloorsSpawnAheadAndGoBehind()
    {
        playercontrol player = Player();
        GameObject right = Segment("right"), left = Segment("left");
        creatfloor2 first = new GameObject("floor").AddComponent<creatfloor2>();
        // All three floors share the same nextfloor and nextfloor1, so every spawned floor comes
        // from one of the two tagged segments.
        foreach (creatfloor2 f in new[] { first, right.GetComponent<creatfloor2>(), left.GetComponent<creatfloor2>() })
        {
            f.nextfloor = right;
            f.nextfloor1 = left;
        }
        EngineHost.Run(0.5f);
        // After half a second nine floors are queued in floorposition, each with an entry in
        // enmylist. The count stays at nine after floors are replaced.
        Assert.Equal(9, creatfloor2.floorposition.Count);
        Assert.Equal(9, creatfloor2.enmylist.Count);

        GameObject target = creatfloor2.floorposition[0];
        // Presses the wrong side first. The later press shows that 0 matches a left tag and 1 a
        // right one, so this press must leave the front of the queue unchanged.
        EngineHost.Press(target.CompareTag("left") ? 1 : 0);
        EngineHost.Run(0.3f);
        Assert.Same(target, creatfloor2.floorposition[0]);
        EngineHost.Press(target.CompareTag("left") ? 0 : 1);
        EngineHost.Run(0.3f);
        // After the matching press the player has hopped onto the target. The target has left the
        // front of the queue and a new floor has kept the count at nine.
        Assert.True(Near(target.transform.position, player.transform.position));
        Assert.NotSame(target, creatfloor2.floorposition[0]);
        Assert.Equal(9, creatfloor2.floorposition.Count);

        // Moving the player far ahead (z = 85) removes the starting floor. Unity's overloaded ==
        // reports a destroyed object as null.
        player.transform.position = new Vector3(0, 0, 85);
        EngineHost.Run(0.1f);
        Assert.True(first == null);
    }

    [Fact]
    public void TheMainCameraFollowsMirrorsTweensAndRestoresItsFraming()
    {
        playercontrol player = Player();
        Make<GameManger>();
        cameracontrol cam = Make<cameracontrol>();
        cam.gameObject.AddComponent<Camera>();
        cam.target = player.gameObject;
        player.transform.position = new Vector3(3, 0, 10);
        // Gameiskanguai is still false, so the camera stays at the origin even though the player
        // moved. Following starts only once the flag is set.
        EngineHost.Run(1f);
        Assert.Equal(Vector3.zero, cam.transform.position);
        GameManger.Gameiskanguai = true;
        cam.y = 4;
        EngineHost.Run(3f);
        // With the flag on and y set to 4, the camera reaches the player's x of 3 and a height of
        // 4, and secondCamera copies its position.
        Assert.Equal(3f, cam.transform.position.x, 1);
        Assert.Equal(4f, cam.transform.position.y, 1);
        Assert.Equal(cam.transform.position, cam.secondCamera.transform.position);

        // ChangerCamera tweens the field of view to 72 and y to 4.08 within about a second.
        cam.ChangerCamera();
        EngineHost.Run(1.1f);
        Assert.Equal(72f, cam.GetComponent<Camera>().fieldOfView, 2);
        Assert.Equal(4.08f, cam.y, 3);
        cam.saveMyCameraParameter();
        cam.PlayerFlyCamera();
        EngineHost.Run(0.5f);
        // Pausing the fly tween freezes y. Playing it resumes the tween, which reaches 4.23, and
        // loadMyCameraParameter tweens back to the saved 4.08 and 72.
        cam.cameramovedoPause();
        float y = cam.y;
        EngineHost.Run(0.5f);
        Assert.Equal(y, cam.y);
        cam.cameramovedoPlay();
        EngineHost.Run(0.6f);
        Assert.Equal(4.23f, cam.y, 3);
        cam.loadMyCameraParameter();
        EngineHost.Run(1.1f);
        Assert.Equal(4.08f, cam.y, 3);
        Assert.Equal(72f, cam.secondCamera.fieldOfView, 2);

        player.num_lianji = 10;
        // With num_lianji at 10, MyCameraMove raises the field of view. Killing the tween partway
        // leaves it strictly between 72 and 126, and it stays there.
        cam.MyCameraMove();
        EngineHost.Run(1f);
        cam.cameramovedoKill();
        float fov = cam.GetComponent<Camera>().fieldOfView;
        EngineHost.Run(1f);
        Assert.True(fov > 72 && fov < 126);
        Assert.Equal(fov, cam.GetComponent<Camera>().fieldOfView);
        // Clears the static flag so cameras in later tests do not start out following.
        GameManger.Gameiskanguai = false;
    }

    [Fact]
    public void TheOtherCamerasFollowTheirTarget()
    {
        GameObject target = new GameObject("target");
        target.transform.position = new Vector3(2, 0, 20);
        cameracontrol2 cam2 = Make<cameracontrol2>();
        cam2.target = target;
        cam2.z = -5;
        CamFollow rotating = Make<CamFollow>();
        rotating.gameObject.AddComponent<Camera>();
        rotating.target = target.transform;
        rotating.distance = 10;
        rotating.smoothtime = 60;
        CamFollow damped = Make<CamFollow>();
        damped.gameObject.AddComponent<Camera>();
        damped.target = target.transform;
        damped.isRoationCamera = false;
        damped.targetY = 3;
        EngineHost.Run(3f);
        // cameracontrol2 keeps its z offset: the target at (2,0,20) with z = -5 gives (2,0,15).
        // The rotating CamFollow settles at z 10, which is the target's 20 minus distance 10. The
        // damped one sits targetY = 3 above the target.
        Assert.True(Near(new Vector3(2, 0, 15), cam2.transform.position));
        Assert.Equal(10f, rotating.transform.position.z, 1);
        Assert.Equal(rotating.transform.position, rotating.secondCamera.transform.position);
        Assert.True(Near(new Vector3(2, 3, 20), damped.transform.position));
    }

    [Fact]
    public void SceneryKeepsItsPlaceDriftsAndFacesTheCamera()
    {
        GameObject player = new GameObject("player");
        Bgmanager bg = Make<Bgmanager>();
        bg.player = player;
        bg.yueliang.transform.position = new Vector3(5, 20, 50);
        yunmove cloud = Make<yunmove>();
        cloud.transform.localPosition = new Vector3(5.8f, 0, 0);
        Make<cameracontrol>().transform.position = new Vector3(0, 0, -10);
        cameracontrol._instance.gameObject.AddComponent<Camera>();
        test facing = Make<test>();
        GameObject child = new GameObject("child");
        child.transform.SetParent(facing.transform);
        OnXueLianScroll scroll = Make<OnXueLianScroll>();
        GameObject row = new GameObject("row");
        row.transform.SetParent(scroll.transform);
        scroll.tarGetPos.transform.position = new Vector3(0, 10, -10);
        // The single step lets start-up run while the player is at the origin. The moon therefore
        // ends at its start plus the player's move: (5,20,50)+(1,0,30)=(6,20,80).
        EngineHost.Step();
        player.transform.position = new Vector3(1, 0, 30);
        EngineHost.Run(1f);
        Assert.True(Near(new Vector3(6, 20, 80), bg.yueliang.transform.position));
        // A cloud that starts at local x 5.8 has reached between -5.9 and -5 after one second.
        Assert.InRange(cloud.transform.localPosition.x, -5.9f, -5f);
        // forward.z + 1 equals 0 only when the child faces along negative z.
        Assert.Equal(0f, child.transform.forward.z + 1, 3);
        // tarGetPos is 10 up and 10 back from the origin, so a row that points at it tilts 45
        // degrees on x.
        Assert.Equal(45f, row.transform.eulerAngles.x, 2);
    }

    [Fact]
    public void ShortLivedObjectsRemoveThemselves()
    {
        yanhua fireworks = Make<yanhua>();
        EngineHost.Prefab(fireworks.mYanHua);
        Make<Camera>().tag = "MainCamera";
        destory below = Make<destory>();
        below.transform.position = new Vector3(0, -100, 10);
        destory seen = Make<destory>();
        seen.transform.position = new Vector3(0, 0, 10);
        Particledestory particle = Make<Particledestory>();
        EngineHost.Run(1.9f);
        // Only the object far below (y = -100) is gone after 1.9 seconds. The particle object goes
        // between 1.9 and 2.1 seconds.
        Assert.True(below == null && seen != null && particle != null);
        Transform spark = fireworks.transform.GetChild(0);
        Assert.Equal(1, fireworks.transform.childCount);
        EngineHost.Run(0.2f);
        Assert.True(particle == null);
        EngineHost.Run(1f);
        Assert.True(spark == null);
        // The first spark from the mYanHua prefab is gone after another second, and a new child
        // with local scale 200 has taken its place.
        Assert.True(Near(new Vector3(200, 200, 200), fireworks.transform.GetChild(0).localScale));
    }

    [Fact]
    public void EffectEndsResumeAndTheHitLabelReset()
    {
        playercontrol player = Player();
        Make<GameManger>();
        player.iswudi = player.isinvincible = true;
        player.crosstweener = player.crossshow.transform.DOScale(3, 10);
        // Each shanshuojieshu call hides its effect objects, stops crosstweener and clears both
        // the iswudi and isinvincible flags.
        Make<crosstushanshuo>().shanshuojieshu();
        Make<wuditushanshuo>().shanshuojieshu();
        Assert.False(player.crossshow.activeSelf || player.crosstu.activeSelf || player.wudishow.activeSelf);
        Assert.False(player.crosstweener.IsPlaying() || player.iswudi || player.isinvincible);

        PauseDaoShu pause = Make<PauseDaoShu>();
        pause.On3s();
        Assert.Equal("3", pause.number.text);
        pause.On1s();
        Assert.Equal("1", pause.number.text);
        Time.timeScale = 0;
        GameManger.gmeTimeScale = 1.5f;
        // OnTheEnd restores Time.timeScale from GameManger.gmeTimeScale (1.5 here), not from a
        // fixed 1. TimeScaleRecover then sets it to exactly 1.
        pause.OnTheEnd();
        Assert.Equal(1.5f, Time.timeScale);
        Assert.False(pause.number.gameObject.activeSelf || player.fangchuban.activeSelf);
        Make<ButtonChange>().TimeScaleRecover();
        Assert.Equal(1f, Time.timeScale);
        GameManger.gmeTimeScale = 1;

        // A label that goes to the left makes the next one go to the right.
        AtkUi last = null, label = null;
        // The loop's update step assigns last = label, so last holds the previous iteration's
        // label and is null on the first pass.
        for (int i = 0; i < 20; i++, last = label)
        {
            label = Make<AtkUi>();
            EngineHost.Step();
            Assert.Equal(40f, label.transform.eulerAngles.x, 2);
            if (last != null && last.transform.position.x < 0)
                Assert.True(label.transform.position.x > 0);
        }
        EngineHost.Run(1.5f);
        // After 1.5 seconds the last label has drifted more than 1.5 units sideways, and it is
        // destroyed before 2 seconds.
        Assert.True(Mathf.Abs(label.transform.position.x) > 1.5f);
        EngineHost.Run(0.5f);
        Assert.True(label == null);
    }

    [Fact]
    public void TheAchievementPopUpGrowsFadesAndGoes()
    {
        showachievement pop = Make<showachievement>();
        // Images are attached before time advances because the later checks read their colour
        // alpha.
        pop.gameObject.AddComponent<Image>();
        pop.baiguang.AddComponent<Image>();
        EngineHost.Run(0.2f);
        // The pop-up is at scale 1.2 after 0.2 seconds and the white glow has faded out by 0.5
        // seconds. The text is under half alpha by 1.2 seconds, and the object is gone by 1.4.
        Assert.Equal(1.2f, pop.transform.localScale.x, 3);
        EngineHost.Run(0.3f);
        Assert.Equal(0f, pop.baiguang.GetComponent<Image>().color.a, 3);
        EngineHost.Run(0.7f);
        Assert.True(pop.des.color.a < 0.5f);
        EngineHost.Run(0.2f);
        Assert.True(pop == null);
    }
}
