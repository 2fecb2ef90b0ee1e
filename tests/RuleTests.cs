/*
 * Rule tests for items, the shop, item pages and unit and spirit stats. Each test starts a trial
 * match, sets the shared sharevalue and basicstats tables by hand, and then calls a panel script's
 * method directly, found with Script by path, instead of pressing its button. Results are read
 * back from those tables and from the errmsg text.
 */
using Xunit;

/// <summary>The item and stat rules that the jobs rest on, through the main scene's own objects.</summary>
public class RuleTests : Play
{
    public RuleTests() { StartMatch(); }

    [Fact]
    public void EquipSwapsTheOldItemBackToStockAndClampsHp()
    {
        item_equip equip = Script<item_equip>("menu_item/equip");
        basicstats.istock[6] = 1;
        basicstats.istock[2] = 1;
        // Slot 1 is the sitem1 table, so item 6 leaves stock and goes into sitem1[0].
        sharevalue.selectedslotnum = 1;
        sharevalue.selecteditemnum = 6;
        equip.equipitem();
        Assert.Equal(6, basicstats.sitem1[0]);
        Assert.Equal(0, basicstats.istock[6]);
        // Hp is raised by item 6's bonus so that swapping to item 2 shows it cut back to
        // smaxhp[0].
        basicstats.shp[0] = basicstats.smaxhp[0] + basicstats.ihp[6];

        sharevalue.selecteditemnum = 2;
        equip.equipitem();
        Assert.Equal(2, basicstats.sitem1[0]);
        Assert.Equal(1, basicstats.istock[6]);
        Assert.Equal(basicstats.smaxhp[0], basicstats.shp[0]);
    }

    [Fact]
    public void EquipNeedsASlotAndStock()
    {
        item_equip equip = Script<item_equip>("menu_item/equip");
        sharevalue.selecteditemnum = 1;
        equip.equipitem();
        Assert.Equal("在庫がありません", Message());

        basicstats.istock[1] = 1;
        // Slot 5 counts as no slot selected, and the failed equip leaves the stock of 1 untouched.
        sharevalue.selectedslotnum = 5;
        equip.equipitem();
        Assert.Equal("装備スロットが選択されていません", Message());
        Assert.Equal(1, basicstats.istock[1]);
    }

    [Fact]
    public void ShopFirstEntryUnequipsAndOthersSelectByPage()
    {
        basicstats.sitem2[0] = 4;
        sharevalue.selectedslotnum = 2;
        // The shop's first entry does not select an item: with slot 2 chosen, it unequips
        // sitem2[0] and returns item 4 to stock.
        Script<itemshop>("menu_item/item0").itemselect();
        Assert.Equal(0, basicstats.sitem2[0]);
        Assert.Equal(1, basicstats.istock[4]);

        sharevalue.itempage = 1;
        Script<itemshop>("menu_item/item2").itemselect();
        // On page 1 the entry item2 selects item 5.
        Assert.Equal(5, sharevalue.selecteditemnum);
    }

    [Fact]
    public void MakingAnItemCostsItsPriceAndNeedsMoreManaThanThat()
    {
        itemmake make = Script<itemmake>("menu_item/make");
        sharevalue.selecteditemnum = 1;
        sharevalue.playermana = 150;
        // Item 1 costs 100 here: 150 drops to 50, and the second try at 50 is refused with stock
        // still at 1.
        make.makeitem();
        Assert.Equal(50, sharevalue.playermana);
        Assert.Equal(1, basicstats.istock[1]);
        make.makeitem();
        Assert.Equal("マナが足りません", Message());
        Assert.Equal(1, basicstats.istock[1]);
    }

    [Fact]
    public void PickingASlotAndGoingBackToTheSpiritPanel()
    {
        Do("press tab_spirit");
        sharevalue.itemmode = true;
        Script<item_slot>("menu_item/itemslot3").selectslot();
        Assert.Equal(3, sharevalue.selectedslotnum);
        Script<item_back>("menu_item/back").backbutton();
        Assert.False(sharevalue.itemmode);
        Assert.NotNull(Active("menu_spirit"));
        Assert.Equal("待機中", Label("menu_spirit/mode"));
    }

    [Fact]
    public void ItemPagesWrapAroundFourPages()
    {
        // Going back from page 0 wraps to 3, and going forward from 3 wraps to 0, so the pages are
        // 0 to 3.
        Script<itempagechange>("menu_item/prev").pagechange();
        Assert.Equal(3, sharevalue.itempage);
        Script<itempagechange>("menu_item/next").pagechange();
        Assert.Equal(0, sharevalue.itempage);
    }

    [Fact]
    public void UnitStatButtonsStayWithinZeroToTwoAndSetStatsAndCost()
    {
        Do("press tab_unit", "press menu_unit/icon1");
        // hp_up is pressed three times but stops at 2, and as_down at 0 stays at 0. Hp is then uhp
        // × (1 + 2) = 3×, move is 2×, and cost is ucost × (1 + 2 + 1 + 0) = 4×, which the cost
        // label also shows.
        Do("press hp_up", "press hp_up", "press hp_up", "press move_up", "press as_down");
        Assert.Equal(2, sharevalue.hpup);
        Assert.Equal(0, sharevalue.asup);
        Assert.Equal(basicstats.uhp[1] * 3, sharevalue.summonhp);
        Assert.Equal(basicstats.umovespeed[1] * 2, sharevalue.summonmove);
        Assert.Equal(basicstats.ucost[1] * 4, sharevalue.summoncost);
        Assert.Equal((basicstats.ucost[1] * 4).ToString(), Label("menu_unit/cost"));
    }

    [Fact]
    public void SpiritUpgradesSpendPointsOnHpAttackAndAttackSpeed()
    {
        int hp = basicstats.smaxhp[0], attack = basicstats.sdamage_u[0], speed = basicstats.sattackspeed[0];
        basicstats.supgrade[0] = 3;
        Do("press tab_spirit", "press menu_spirit/hp_up", "press menu_spirit/attack_up", "press menu_spirit/as_up");
        // Each point bought adds 30 hp, 3 attack or 1 attack speed; once the three points are
        // spent, the hp_up button is hidden.
        Assert.Equal(hp + 30, basicstats.smaxhp[0]);
        Assert.Equal(attack + 3, basicstats.sdamage_u[0]);
        Assert.Equal(speed + 1, basicstats.sattackspeed[0]);
        Assert.Equal(0, basicstats.supgrade[0]);
        Assert.Null(Active("menu_spirit/hp_up"));
    }

    [Fact]
    public void HundredExpIsOneLevelAndFivePoints()
    {
        basicstats.sexp[0] = 130;
        // One tick is enough for the level check: 130 exp becomes level 2 with 30 left and 5
        // upgrade points.
        Do("wait 0.1");
        Assert.Equal(2, basicstats.slv[0]);
        Assert.Equal(30, basicstats.sexp[0]);
        Assert.Equal(5, basicstats.supgrade[0]);
    }
}
