/*
 * Two xUnit tests start a match, drive the UI with scripted Do commands, and check the shared
 * static state in basicstats and sharevalue. The first test starts a pod heal and checks that HP
 * rises and mana falls. It then moves and zooms the heal camera, stops the heal, and checks that
 * HP holds and mana does not drop. The second test watches a deployed spirit through its own
 * camera, then checks that escape or going home restores the main camera and UI.
 */
using UnityEngine;
using Xunit;

/// <summary>The heal pod and the spirit camera, from the viewheal button.</summary>
public class ViewTests : Play
{
    /// <summary>
    /// xUnit builds a new instance per test, so each test gets its own match.
    /// </summary>
    public ViewTests() { StartMatch(); }

    [Fact]
    public void APodHealsTheSpiritWhileManaDrainsAndItIsWatchedThere()
    {
        // HP starts at 100 so that after three seconds of healing it must be higher.
        basicstats.shp[0] = 100;
        Do("press tab_spirit", "press viewheal");
        Assert.Equal("回復中", basicstats.sstatus[0]);
        Assert.Equal("回復終了", Label("viewheal/Label"));
        Do("wait 3");
        Assert.True(basicstats.shp[0] > 100);
        Assert.True(sharevalue.playermana < 1000);

        Do("press goback");
        Assert.Equal("healcamera", sharevalue.nowcamera.name);
        Assert.Contains(Do("show"), l => l.StartsWith("text hptext (alpha 1.00): HP : "));
        Vector3 at = sharevalue.nowcamera.transform.position;
        Do("scroll 0.1", "drag right 5 0");
        Assert.NotEqual(at, sharevalue.nowcamera.transform.position);
        Do("scroll -1");
        Assert.Equal(1, Script<healrotate>("healcenter").zoomlevel);
        Do("key escape");
        Assert.Equal("Main Camera", sharevalue.nowcamera.name);

        Do("press viewheal");
        int healed = basicstats.shp[0];
        Assert.Equal("待機中", basicstats.sstatus[0]);
        Assert.Equal(10, sharevalue.healflag);
        float mana = sharevalue.playermana;
        Do("wait 2");
        Assert.Equal(healed, basicstats.shp[0]);
        Assert.True(sharevalue.playermana >= mana);
    }

    [Fact]
    public void ADeployedSpiritIsWatchedThroughItsOwnCameraUntilEscOrHome()
    {
        Do("press tab_spirit", "press goback", "wait 2", "press viewheal");
        // The camera's grandparent is the spirit's field object, so the view follows the spirit.
        Assert.Equal(basicstats.sfield[0], sharevalue.nowcamera.transform.parent.parent.gameObject);
        Assert.Null(Active("mainUI"));
        Assert.True(Screen.lockCursor);
        Do("key escape");
        Assert.Equal("Main Camera", sharevalue.nowcamera.name);
        Assert.NotNull(Active("mainUI"));
        Assert.False(Screen.lockCursor);

        Do("press goback", "press viewheal");
        Assert.Equal("Camera", sharevalue.nowcamera.name);
        // Going home without escape must still bring back the main camera and UI.
        Assert.True(Until(() => basicstats.sstatus[0] == "待機中", 5));
        Assert.Equal("Main Camera", sharevalue.nowcamera.name);
        Assert.NotNull(Active("mainUI"));
    }
}
