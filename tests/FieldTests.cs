/*
 * Field tests that run whole game jobs end to end. xUnit builds a new instance for each test, so
 * the Play base constructor boots the game afresh each time, and this constructor starts a trial
 * match. Each test drives play with commands, polls with Until in game-time steps of a tenth of a
 * second, and then checks scene objects and the static basicstats, sharevalue and enemyAI tables.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The jobs on the field: walking, shots, death, capture and game over.</summary>
public class FieldTests : Play
{
    public FieldTests() { StartMatch(); }

    /// <summary>
    /// Copies the enemyAI script's enemyunit entry number (found under "scripts", active or not)
    /// and places the copy at at; the cast is needed because Instantiate returns Object.
    /// </summary>
    static GameObject Enemy(int number, Vector3 at)
    {
        var u = (GameObject)Object.Instantiate(Script<enemyAI>("scripts").enemyunit[number]);
        u.transform.position = at;
        return u;
    }

    [Fact]
    public void TheBuilderWalksToTheCellPutsTheTowerThereAndGoes()
    {
        Do("press tab_tower", "click grid6");
        Vector3 cell = Active("grid6").transform.position;
        Assert.True(Until(() => Field("tower0(Clone)") != null, 10));
        Do("wait 0.1");
        // The tower stands on the cell's x and z with y set to 0, and by then the builder is gone
        // and grid6 is no longer active.
        Assert.Equal(new Vector3(cell.x, 0, cell.z), Field("tower0(Clone)").transform.position);
        Assert.Equal("Player", Field("tower0(Clone)").tag);
        Assert.Null(Field("commonojisan(Clone)"));
        Assert.Null(Active("grid6"));
        // The build sends rescan and nothing receives it; the test expects that exact log line
        // rather than failing on it.
        Assert.Contains("SendMessage rescan has no receiver!", log);
    }

    [Fact]
    public void EachTrialTowerHurtsAnEnemyInRangeWithItsShell()
    {
        sharevalue.enemymana = 0;
        string[] cells = { "grid0", "grid3", "grid15" };
        // Pressing tab_tower at the end closes the menu again, so each pass opens it fresh, picks
        // icon i and builds tower i on cells[i].
        for (int i = 0; i < 3; i++) Do("press tab_tower", "press menu_tower/icon" + i, "click " + cells[i], "press tab_tower");
        Assert.True(Until(() => Field("tower2(Clone)") != null && Field("tower1(Clone)") != null && Field("tower0(Clone)") != null, 15));
        // IndexOf maps each cell back to its tower number, so target i is an enemy of type 1
        // placed 2 along x and 1 up from tower i.
        var targets = cells.Select(c => Enemy(1, Active("tower" + System.Array.IndexOf(cells, c) + "(Clone)").transform.position + new Vector3(2, 1, 0))).ToArray();
        foreach (GameObject t in targets) t.SendMessage("moveng");
        Do("wait 1");
        int hp = basicstats.uhp[1];
        Assert.Equal(hp - basicstats.tdamage_u[0], targets[0].GetComponent<hitpoint>().am);
        Assert.Equal(hp - 50, targets[1].GetComponent<hitpoint>().am);
        int frost = hp - targets[2].GetComponent<hitpoint>().am;
        // The third tower's damage varies but must be even and between 14 and 22: 18 passes, while
        // 17 or 24 fails.
        Assert.InRange(frost, 14, 22);
        Assert.Equal(0, frost % 2);
    }

    [Fact]
    public void UnitsOfBothSidesMeetAndTheFallenShrinkAway()
    {
        Do("press tab_unit", "press menu_unit/icon2", "press menu_unit/summon");
        GameObject fallen = null;
        // The assignment inside the lambda keeps the first object found on layer 15, which is
        // taken as the fallen unit.
        Assert.True(Until(() => (fallen = Engine.SceneObjects.FirstOrDefault(g => g.layer == 15)) != null, 40));
        Assert.True(fallen.GetComponent<hitpoint>().am < 1);
        Do("wait 0.5");
        Assert.True(fallen.transform.localScale.x < 0.5f);
        Do("wait 0.6");
        // This uses == null rather than Assert.Null because Unity objects compare equal to null
        // once destroyed.
        Assert.True(fallen == null);
    }

    [Fact]
    public void ARecalledSpiritGetsHomeAndWaitsWithItsHp()
    {
        Do("press tab_spirit", "press goback", "wait 2");
        GameObject s = basicstats.sfield[0];
        // The first goback deployed the spirit; the hp is set here so that the second goback, a
        // recall, can be checked to store exactly 250 in shp.
        s.GetComponent<hitpoint>().am = 250;
        Do("press goback");
        Assert.True(Until(() => basicstats.sstatus[0] == "待機中", 5));
        Assert.True(s == null);
        Assert.Equal(250, basicstats.shp[0]);
    }

    [Fact]
    public void SpiritsShootGainExpFromTheFallenAndLevelUp()
    {
        basicstats.sexp[0] = 60;
        Do("press tab_spirit", "press goback");
        GameObject s = basicstats.sfield[0];
        Assert.True(Until(() => Field("bullet_spirit(Clone)") != null, 20));
        Assert.Equal(s.GetComponent<hitpoint>().attack, Field("bullet_spirit(Clone)").GetComponent<bullet_spirit>().damage);
        Assert.True(Until(() => basicstats.slv[0] == 2, 40));
        Assert.Equal(5, basicstats.supgrade[0]);
        // The exp gained equals ucost[0], and the level-up takes 100: with a cost of 50, 60 + 50 −
        // 100 leaves 10.
        Assert.Equal(60 + basicstats.ucost[0] - 100, basicstats.sexp[0]);
    }

    [Fact]
    public void TheEnemyAiSummonsDeploysAndRetreatsItsSpiritBelowAThird()
    {
        Do("press tab_spirit", "press goback", "wait 0.1");
        basicstats.sfield[0].GetComponent<hitpoint>().am = 0;
        Assert.True(Until(() => basicstats.sfield[1] != null, 8));
        Assert.Contains(log, l => l.StartsWith("回収"));
        Assert.Contains(GameObject.FindGameObjectsWithTag("enemy"), g => g.layer == 10);
        GameObject s = basicstats.sfield[1];
        Do("wait 1");
        // A quarter of the maximum is below the third that triggers retreat. For example, with
        // smaxhp 300, hp is set to 75 and regen must lift shp above 76.
        s.GetComponent<hitpoint>().am = basicstats.smaxhp[1] / 4;
        Assert.True(Until(() => s.GetComponent<hitpoint>().returnflag, 2));
        Assert.Equal(Active("enemyrespawn"), s.GetComponent<navi>().mygoal);
        Assert.True(Until(() => s == null, 20));
        Assert.True(Until(() => basicstats.shp[1] > basicstats.smaxhp[1] / 4 + 1, 5));
        Assert.All(Script<enemyAI>("scripts").itemstock, stock => Assert.Equal(0, stock));
    }

    [Fact]
    public void EnemyCarriersTakeADownedSpiritHomeAndItTurnsHostile()
    {
        Do("press tab_spirit", "press goback", "wait 3");
        GameObject s = basicstats.sfield[0];
        s.GetComponent<hitpoint>().am = 0;
        Do("wait 0.1");
        // Layer 17 marks the downed spirit one tick after its hp reaches 0, before any carrier
        // takes it.
        Assert.Equal(17, s.layer);
        Assert.True(Until(() => basicstats.sstatus[0] == "囚われ", 30));
        Assert.Equal(0, sharevalue.deadgirl.length);
        GameObject carrier = Engine.SceneObjects.First(g => g.GetComponent<capture>() != null && g.GetComponent<capture>().captured == s);
        GameObject second = Enemy(0, s.transform.position);
        Do("wait 0.1");
        // A second carrier cannot take a spirit that is already carried; only after the first
        // carrier dies does it take it over.
        Assert.Null(second.GetComponent<capture>().captured);
        carrier.GetComponent<hitpoint>().am = 0;
        Do("wait 0.1");
        Assert.Equal(s, second.GetComponent<capture>().captured);
        Assert.True(Until(() => basicstats.sstatus[0] == "敵対中", 30));
        // Some entry of enemyAI.myspiritnum must be an int[] whose first value is 0, that is,
        // spirit 0 now belongs to the enemy.
        Assert.Contains(Enumerable.Range(0, enemyAI.myspiritnum.length), n => ((int[])enemyAI.myspiritnum[n])[0] == 0);
    }

    [Fact]
    public void APlayerCarrierBringsTheEnemySpiritHomeAndRefundsItsCost()
    {
        Assert.True(Until(() => basicstats.sfield[1] != null, 5));
        GameObject s = basicstats.sfield[1];
        sharevalue.enemymana = 0;
        s.GetComponent<hitpoint>().am = 0;
        foreach (GameObject u in GameObject.FindGameObjectsWithTag("enemy")) if (u.layer == 10) u.GetComponent<hitpoint>().am = 0;
        Do("press tab_unit", "press menu_unit/icon0", "press menu_unit/summon");
        GameObject carrier = Field("unit0(Clone)");
        // By the summon rule checked in StartTests (regen rises by cost/100), this value holds
        // only while the unit-0 cost is 50.
        Assert.Equal(1.5f, sharevalue.playerregen);
        Assert.True(Until(() => carrier.GetComponent<capture>().captured == s, 20));
        float mana = 0;
        // Mana is sampled each step while the carrier exists, so mana keeps the last value before
        // it is gone; the test uses >= because regen also adds during that tick.
        Assert.True(Until(() => { bool home = carrier == null; if (!home) mana = sharevalue.playermana; return home; }, 30));
        Assert.True(sharevalue.playermana - mana >= basicstats.ucost[0]);
        Assert.Equal(1f, sharevalue.playerregen);
        Assert.Equal("待機中", basicstats.sstatus[1]);
        Assert.Equal(0, enemyAI.myspiritnum.length);
    }

    [Fact]
    public void AFallenBaseStopsTheMatchAndEnterGoesBackToAFreshTitle()
    {
        Do("press tab_unit", "press menu_unit/summon", "wait 1");
        GameObject.Find("e_base").GetComponent<hitpoint>().am = 0;
        Do("wait 0.1");
        Assert.True(sharevalue.ggflag);
        GameObject unit = Field("unit0(Clone)");
        Assert.False(unit.GetComponent<navi>().canmove);
        Vector3 at = unit.transform.position;
        // Once the game is over, moveok leaves the unit standing; checking the position after nine
        // seconds proves it, and a bakuhatu(Clone) object must exist.
        unit.SendMessage("moveok");
        Assert.NotNull(Field("bakuhatu(Clone)"));
        Do("key return");
        Assert.NotNull(Active("mainUI"));
        Do("wait 9");
        Assert.Equal("YOU WIN!!", GameObject.Find("ggtext").guiText.text);
        Assert.Equal(0, GameObject.Find("e_base").transform.localScale.x, 2);
        Assert.Equal(at, unit.transform.position);
        // Spirit 0's hp is damaged on purpose so that the fresh match can be seen restoring it to
        // smaxhp[0].
        basicstats.shp[0] = 1;
        Do("key space", "key return");
        Assert.NotNull(Active("Anchor/start"));
        StartMatch();
        Assert.False(sharevalue.ggflag);
        Assert.Equal(basicstats.smaxhp[0], basicstats.shp[0]);
        Assert.Equal(1000, sharevalue.playermana);
        Do("wait 1.1");
        Assert.Equal(1001, sharevalue.playermana);
    }
}
