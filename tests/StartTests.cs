/*
 * Tests for the title screen and the main scene's panels. Unlike the other test classes, there is
 * no StartMatch in a constructor, so the title tests act before any match and the rest call
 * StartMatch themselves. Actions go through the Do commands (press, click, key, type, scroll,
 * drag, wait); results are read from labels, the errmsg text and the shared tables.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The jobs of the title and of the main scene's panels, from the start's commands.</summary>
public class StartTests : Play
{
    [Fact]
    public void TrialStartGivesSpiritZeroAndTheEnemySpiritOne()
    {
        Assert.Contains("label Anchor/trialtext: 体験版：精霊は自動で選ばれます", Do("show"));
        StartMatch();
        Assert.Equal("待機中", basicstats.sstatus[0]);
        // The enemy's first spirit is stored as an int[] in myspiritnum, whose first value is the
        // spirit number, here 1.
        Assert.Equal(1, ((int[])enemyAI.myspiritnum[0])[0]);
        Assert.Equal("敵対中", basicstats.sstatus[1]);
        Assert.NotNull(Active("mainitems/mainUI/mana"));
    }

    [Fact]
    public void ChoosingASpiritReadiesItAndDrawsAnotherForTheEnemy()
    {
        Script<titlespirit>("spirits/spirit3").choosespirit();
        Do("wait 0.1");
        Assert.Equal("待機中", basicstats.sstatus[3]);
        // Choosing spirit 3 draws the enemy's first spirit from the others and marks it hostile.
        Assert.NotEqual(3, basicstats.enemys1st);
        Assert.Equal("敵対中", basicstats.sstatus[basicstats.enemys1st]);
    }

    [Fact]
    public void QuitEndsTheGame()
    {
        Do("press quit");
        Assert.True(Engine.quit);
    }

    [Fact]
    public void ManaStartsAtThousandAndRegenAddsEachSecond()
    {
        StartMatch();
        Assert.Equal("1000", Label("mana"));
        // The wait is 2.1 rather than 2 so that the second one-second tick lands inside it: 1000 +
        // 1 + 1 = 1002.
        Do("wait 2.1");
        Assert.Equal("1002", Label("mana"));
        Assert.Equal("1.00", Label("regen"));
    }

    [Fact]
    public void PauseStopsTimeAndBlocksDeploySummonAndBuild()
    {
        StartMatch();
        Do("key space");
        Assert.Equal("ポーズ中", Message());
        Do("wait 3");
        Assert.Equal(1000, sharevalue.playermana);
        // The first command of each pair opens its tab, and errmsg is cleared before the action,
        // so each action must raise the pause message itself.
        string[][] actions = { new[] { "press tab_spirit", "press goback" }, new[] { "press tab_unit", "press menu_unit/summon" }, new[] { "press tab_tower", "click grid6" } };
        foreach (string[] action in actions)
        {
            Do(action[0]);
            GameObject.Find("errmsg").guiText.text = "";
            Do(action[1]);
            Assert.Equal("ポーズ中", Message());
        }
        Assert.Equal("待機中", basicstats.sstatus[0]);
        Assert.Equal(1000, sharevalue.playermana);
        // Unpausing restores time, so one second adds the single point of regen.
        Do("key space", "wait 1");
        Assert.Equal(1001, sharevalue.playermana);
    }

    [Fact]
    public void TabsOpenSwitchAndCloseMenusAndTheGridShowsOnlyForTowers()
    {
        StartMatch();
        Do("press tab_tower");
        Assert.NotNull(Active("menu_tower"));
        // Script also finds inactive objects, so the grid's renderer can be checked whichever menu
        // is open.
        Assert.True(Script<Renderer>("floorarea/grid0").enabled);
        Do("press tab_unit");
        Assert.Null(Active("menu_tower"));
        Assert.NotNull(Active("menu_unit"));
        Assert.False(Script<Renderer>("floorarea/grid0").enabled);
        // Pressing the open tab again closes its menu and menu_bg and puts the tab back in its
        // place.
        Do("press tab_unit");
        Assert.Null(Active("menu_unit"));
        Assert.Null(Active("menu_bg"));
        Assert.Equal(-100.958336f, Active("tab_unit").transform.position.y, 3);
    }

    [Fact]
    public void IconsFillThePanelAndTheSpiritPanelFollowsItsStatus()
    {
        StartMatch();
        Do("press tab_tower", "press menu_tower/icon2");
        Assert.Equal(basicstats.tname[2], Label("menu_tower/name"));
        Assert.Equal(basicstats.tcost[2].ToString(), Label("menu_tower/cost"));
        Assert.Equal("t3", Active("menu_tower/bigicon").GetComponent<UISprite>().spriteName);

        Do("press tab_spirit", "press menu_spirit/icon0");
        Assert.Equal("待機中", Label("menu_spirit/mode"));
        Assert.Equal("出撃", Label("goback/Label"));
        Assert.Null(Active("menu_spirit/summon"));
        basicstats.shp[0] = 123;
        Do("wait 0.1");
        Assert.StartsWith("123 / " + basicstats.smaxhp[0], Label("menu_spirit/stat"));
        Do("press menu_spirit/icon3");
        Assert.Equal("未召喚", Label("menu_spirit/mode"));
        Assert.NotNull(Active("menu_spirit/summon"));
        Assert.Null(Active("menu_spirit/goback"));
    }

    [Fact]
    public void ClickingAFreeCellPaysTakesTheCellAndSendsABuilder()
    {
        StartMatch();
        Do("press tab_tower", "press menu_tower/icon3", "click grid6");
        Assert.Equal("体験版では使用できません", Message());
        // Pressing icon0 after the click shows that the builder keeps tower 1. A taken cell moves
        // from layer 8 to 18, and at 10 mana grid7 stays on layer 8.
        Do("press menu_tower/icon1", "click grid6", "press menu_tower/icon0");
        Assert.Equal(1000 - basicstats.tcost[1], sharevalue.playermana);
        Assert.Equal(1, Field("commonojisan(Clone)").GetComponent<ojisan_stat>().towernum);
        Assert.Equal(18, Active("grid6").layer);
        Assert.Equal(Active("grid6"), Field("commonojisan(Clone)").GetComponent<ojisan_stat>().mytargetgrid);
        sharevalue.playermana = 10;
        Do("click grid7");
        Assert.Equal("マナが足りません", Message());
        Assert.Equal(8, Active("grid7").layer);
    }

    [Fact]
    public void SummonPaysAddsRegenAndSendsTheUnitOut()
    {
        StartMatch();
        // One hp_up doubles both cost and hp. For example, with ucost 40 it pays 80 and regen
        // becomes 1 + 80/100 = 1.8.
        Do("press tab_unit", "press menu_unit/icon1", "press hp_up", "press menu_unit/summon");
        Assert.Equal(1000 - basicstats.ucost[1] * 2, sharevalue.playermana);
        Assert.Equal(1 + basicstats.ucost[1] * 2 / 100f, sharevalue.playerregen);
        GameObject u = Field("unit1(Clone)");
        Assert.Equal("Player", u.tag);
        Assert.Equal(basicstats.uhp[1] * 2, u.GetComponent<hitpoint>().am);
        Vector3 from = u.transform.position;
        Do("wait 1");
        // In one second the unit must get more than one unit nearer the enemy mana stone.
        Assert.True(Vector3.Distance(u.transform.position, Active("enemy_manastone").transform.position) < Vector3.Distance(from, Active("enemy_manastone").transform.position) - 1);
    }

    [Fact]
    public void SummoningASpiritIsBlockedInTheTrial()
    {
        StartMatch();
        Do("press tab_spirit", "press menu_spirit/icon3", "press menu_spirit/summon");
        Assert.Equal("体験版では使用できません", Message());
        Assert.Equal("未召喚", basicstats.sstatus[3]);
    }

    [Fact]
    public void DeployRecallAndCancelTheRecall()
    {
        StartMatch();
        Do("press tab_spirit", "press goback");
        Assert.Equal("出撃中", basicstats.sstatus[0]);
        GameObject s = basicstats.sfield[0];
        Assert.Equal("Player", s.tag);
        Assert.Equal("退却", Label("goback/Label"));
        // The first goback deploys, a second after two seconds starts the recall and turns hitarea
        // off, and a third cancels it.
        Do("wait 2", "press goback");
        Assert.True(s.GetComponent<hitpoint>().returnflag);
        Assert.False(s.transform.FindChild("hitarea").gameObject.active);
        Assert.Equal("退却撤回", Label("goback/Label"));
        Do("press goback");
        Assert.False(s.GetComponent<hitpoint>().returnflag);
        Assert.True(s.transform.FindChild("sercharea").gameObject.active);
    }

    [Fact]
    public void ADownedSpiritCannotDeploy()
    {
        StartMatch();
        Do("press tab_spirit");
        basicstats.shp[0] = 0;
        Do("press goback");
        Assert.Equal("戦闘不能です", Message());
        // An alpha of 1 or more means the error is fully shown when it appears.
        Assert.True(GameObject.Find("errmsg").guiText.material.color.a >= 1);
        Assert.Equal("待機中", basicstats.sstatus[0]);
    }

    [Fact]
    public void TypingANameRenamesTheSpirit()
    {
        StartMatch();
        Do("press tab_spirit", "type InputRangeFrom ゆうき");
        Assert.Equal("ゆうき", basicstats.sname[0]);
        Assert.Equal("ゆうき", Label("InputRangeFrom/name"));
    }

    [Fact]
    public void OpeningItemsIsBlockedInTheTrial()
    {
        StartMatch();
        Do("press tab_spirit", "press itemtrans");
        Assert.Equal("体験版では使用できません", Message());
        Assert.Null(Active("menu_item"));
    }

    [Fact]
    public void ForcedTransferAndRescueCostManaAndBringTheSpiritBack()
    {
        StartMatch();
        Do("press tab_spirit", "press goback", "press itemtrans");
        // While deployed, itemtrans is a forced transfer costing 200 and brings the spirit home;
        // the same button before deploying only shows the trial message.
        Assert.Equal(800, sharevalue.playermana);
        Assert.Equal("待機中", basicstats.sstatus[0]);
        Assert.True(basicstats.sfield[0] == null);

        Do("press goback");
        // The captured status is set by hand. Goback then answers only that it is disabled, and
        // itemtrans rescues the spirit for 400 more, 800 down to 400.
        basicstats.sstatus[0] = "囚われ";
        Do("press menu_spirit/icon0");
        Assert.Equal(new[] { "goback is disabled" }, Do("press goback"));
        Do("press itemtrans");
        Assert.Equal(400, sharevalue.playermana);
        Assert.Equal("待機中", basicstats.sstatus[0]);
        Assert.True(basicstats.sfield[0] == null);
    }

    [Fact]
    public void ClickingAUnitShowsItsStatsAndTheWheelZooms()
    {
        StartMatch();
        // The tab is closed and the unit given a second to walk out before it is clicked, and one
        // more tick fills the target labels.
        Do("press tab_unit", "press menu_unit/icon1", "press menu_unit/summon", "press tab_unit", "wait 1", "click unit1(Clone)", "wait 0.1");
        Assert.Equal(basicstats.uname[1], Label("targetname"));
        Assert.StartsWith(basicstats.uhp[1] + "\n\n" + basicstats.udamage_u[1], Label("targetstats"));
        Assert.Contains("hp unit1(Clone)/hp: <color=\"blue\">" + basicstats.uhp[1] + "</color>", Do("show"));
        Transform view = Camera.main.transform;
        Vector3 before = view.position;
        Do("scroll 1");
        // One wheel step moves the camera 6 units. A middle drag of 5 pans it 3.3 at the same
        // height, and a right drag of 10 turns its yaw by 30 degrees.
        Assert.Equal(6, Vector3.Distance(before, view.position), 3);
        before = view.position;
        Do("drag middle 5 0");
        Assert.Equal(before.y, view.position.y, 3);
        Assert.Equal(3.3f, Vector3.Distance(before, view.position), 2);
        float yaw = view.eulerAngles.y;
        Do("drag right 10 0");
        Assert.Equal(yaw + 30, view.eulerAngles.y, 1);
    }

    [Fact]
    public void ErrorMessagesFadeAway()
    {
        StartMatch();
        Do("press tab_spirit", "press itemtrans", "wait 5");
        Assert.True(GameObject.Find("errmsg").guiText.material.color.a >= 0.99f);
        // The message stays fully shown for five seconds and has faded to 0 by 10.1 seconds.
        Do("wait 5.1");
        Assert.True(GameObject.Find("errmsg").guiText.material.color.a <= 0);
    }
}
