/*
 * Checks shared helpers on their own: the name-keyed object pool and how pooled floors join and
 * leave floorcreat's lists, NotiCenter listener levels and removal, ZipHelper round trips, the
 * Utils clock and timing log, and myscreenphoto's capture. The pool and NotiCenter keep static
 * state, so their tests clear it first.
 */
using System;
using System.Collections.Generic;
using LitJson;
using UnityEngine;
using Xunit;
using Pool = GameObjectPoolMgr.GameObjectPoolMgr;

public class CoreTests : HostTest
{
    [Fact]
    public void ThePoolHandsOutTakesBackAndReleasesByName()
    {
        // Clears pooled objects kept in static state by earlier tests.
        Pool.ReleasePool();
        Player();
        GameObject prefab = EngineHost.Prefab(Floor(Vector3.zero));
        prefab.SetActive(true);
        Pool.InitPool("floor", prefab);
        GameObject floor = Pool.GetObject("floor", new Vector3(1, 2, 3));
        Assert.Contains(floor, floorcreat.floorlist);
        // Putting an object back deactivates it and drops it from floorlist. The next GetObject
        // for that name hands back the same instance at the new position.
        Assert.True(Pool.PutObject(floor.name, floor));
        Assert.False(floor.activeSelf);
        Assert.DoesNotContain(floor, floorcreat.floorlist);
        Assert.Same(floor, Pool.GetObject("floor", new Vector3(4, 5, 6)));
        Assert.Equal(new Vector3(4, 5, 6), floor.transform.position);
        floor.SetActive(true);
        Assert.Contains(floor, floorcreat.floorlist);
        Assert.Contains(floor.transform.GetChild(0).GetChild(0).gameObject, floorcreat.movelist);

        Pool.PutObject("floor", floor);
        Assert.True(Pool.ReleasePool("floor"));
        EngineHost.Step();
        Assert.True(floor == null);
        // After release the name is unknown: GetObject throws NotImplementedException, and
        // PutObject and ReleasePool return false.
        Assert.Throws<NotImplementedException>(() => Pool.GetObject("floor"));
        Assert.False(Pool.PutObject("floor", new GameObject("stray")));
        Assert.False(Pool.ReleasePool("floor"));
    }

    [Fact]
    public void EventsReachHigherLevelsFirstAndStopOnceRemoved()
    {
        NotiCenter.RemoveAllEventListener();
        var heard = new List<string>();
        CallBack low = d => heard.Add("low" + d), mid = d => heard.Add("mid" + d), high = d => heard.Add("high" + d), once = null;
        once = d => { heard.Add("once" + d); NotiCenter.RemoveEventListener("hit", once, 3); };
        NotiCenter.AddEventListener("hit", low);
        NotiCenter.AddEventListener("hit", high, 6);
        NotiCenter.AddEventListener("hit", high, 4);
        NotiCenter.AddEventListener("hit", once, 3);
        NotiCenter.AddEventListener("hit", mid, 2);
        NotiCenter.AddEventListener("hit", mid, -1);
        // The expected order runs highest level first: high twice (levels 6 and 4), once at 3, mid
        // at 2, then low with no level. mid is also added at -1 yet is heard only once, and once
        // removes itself during the dispatch.
        NotiCenter.DispatchEvent("hit", new JsonData(1));
        Assert.Equal(new[] { "high1", "high1", "once1", "mid1", "low1" }, heard);

        heard.Clear();
        // Removing high without a level drops both of its entries.
        NotiCenter.RemoveEventListener("hit", high);
        NotiCenter.DispatchEvent("hit", new JsonData(2));
        Assert.Equal(new[] { "mid2", "low2" }, heard);
        NotiCenter.RemoveEventListener("hit");
        NotiCenter.DispatchEvent("hit", new JsonData(3));
        Assert.Equal(2, heard.Count);
    }

    [Fact]
    public void ZippedTextComesBackWhole()
    {
        string text = "ninja é " + new string('a', 3000);
        string zipped = ZipHelper.GZipCompressString(text);
        Assert.True(zipped.Length < text.Length);
        Assert.Equal(text, ZipHelper.GZipDecompressString(zipped));
        // Empty text packs to empty, null unpacks to empty, and text that is not valid base64
        // throws FormatException.
        Assert.Equal("", ZipHelper.GZipCompressString(""));
        Assert.Equal("", ZipHelper.GZipDecompressString(null));
        Assert.Throws<FormatException>(() => ZipHelper.GZipDecompressString("not base64!"));
    }

    [Fact]
    public void TheClockCountsFromTheEpochAndTimedCallsAreLogged()
    {
        long seconds = Utils.GetNowTime(), ms = Utils.GetNowTime(true);
        Assert.InRange(seconds - DateTimeOffset.UtcNow.ToUnixTimeSeconds(), -2, 0);
        // GetNowTime(true) is in milliseconds, so dividing it by 1000 lands within one second of
        // the seconds value.
        Assert.InRange(ms / 1000 - seconds, 0, 1);

        int sum = 0;
        string log = Logged(() => Utils.getMethodExpendMS<int, int>((a, b) => sum = a + b, 2, 3));
        Assert.Equal(5, sum);
        Assert.Matches(@"^total: \d+ ms", log);
    }

    [Fact]
    public void TheScreenIsCapturedAtTheEndOfTheFrameIntoTheTextureForItsWidth()
    {
        myscreenphoto.t = null;
        myscreenphoto wide = Make<myscreenphoto>();
        wide.StartCoroutine(wide.getScreenTexture());
        // Nothing is captured until the frame has been stepped, and the step must log no
        // out-of-bounds read.
        Assert.Null(myscreenphoto.t);
        Assert.DoesNotContain("out of bounds", Logged(() => EngineHost.Step()));
        Assert.Equal(700, myscreenphoto.t.width);

        Screen.width = 720;
        myscreenphoto narrow = Make<myscreenphoto>();
        narrow.StartCoroutine(narrow.getScreenTexture());
        Assert.DoesNotContain("out of bounds", Logged(() => EngineHost.Step()));
        // Screen.width is put back to 1080 for later tests. At 720 the texture is expected to be
        // 576 wide, against 700 before.
        Screen.width = 1080;
        Assert.Equal(576, myscreenphoto.t.width);
    }
}
