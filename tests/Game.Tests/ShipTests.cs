// Jobs 16 and 17: the shipyard (ShopShipPanel, PanelA-D, PerShipIcon, SureMakeShipPanel,
// PerShipScene) and sea trade (PanelE, SelectPoint, PerPointShip, BuyPanel_Ship, SellPanel_Ship,
// GetCoinsPanel_Ship, GetGoodsPanel_Ship, PerGoodsCanClick, AllShipScene), opened by PanelUI's flag
// and counted down by MainUpdate's day.
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class ShipTests
{
    // The shipyard as the scene holds it under PanelUI, bought (level 1), with finished level-1
    // ships of the given kinds in its berths, opened by its flag.
    private static ShopShipPanel OpenShipyard(int coins, params string[] ships)
    {
        var ui = Game.Scene();
        // Index 1 of the shipyard data is its level, and "1" marks it bought. The assertions
        // "等级：1" and "船只容量：1" read back this value, so a level-1 shipyard has one berth.
        MainLoad.ShopData_Ship_now[1] = "1";
        // Coins go in through the same call the game uses with "A". Each test later checks
        // Game.Coins() against this starting amount minus what it spent.
        FormulaData.AddOrRemoveCoins(coins, "A");
        foreach (string kind in ships)
            MainLoad.ShipHave_now.Add(new List<string> { kind, "1", "0", "0", "0", "null", "null", "null", "null", "null", "null", "null", "null" });
        Game.Prefab<PerPointShip>("PerPointShip");   // the row prefab's script
        // The listed component types go onto the panel's sub-panels, and the five AddComponent
        // calls below add the rest by path. Every "PanelX/..." path the tests click must therefore
        // exist in the built hierarchy.
        var panel = Game.Panel<ShopShipPanel>(ui, null, typeof(ShopShipPanelA), typeof(ShopShipPanelB), typeof(ShopShipPanelC), typeof(SureMakeShipPanel), typeof(ShopShipPanelE));
        Game.At(panel, "PanelC/GetCoinsPanel").gameObject.AddComponent<GetCoinsPanel_Ship>();
        Game.At(panel, "PanelC/GetGoodsPanel").gameObject.AddComponent<GetGoodsPanel_Ship>();
        Game.At(panel, "PanelE/SelectPoint").gameObject.AddComponent<SelectPoint>();
        Game.At(panel, "PanelE/BuyPanel").gameObject.AddComponent<BuyPanel_Ship>();
        Game.At(panel, "PanelE/SellPanel").gameObject.AddComponent<SellPanel_Ship>();
        // The open flag is set only after every component is attached. The two frames then let the
        // panel show and draw its berth cards before the caller asserts on them.
        MainLoad.isOpenShopShipPanel = true;
        Engine.Step(2);
        return panel;
    }

    // The n-th card of a scroll list (cards are named by their index).
    private static PerShipIcon Card(ShopShipPanel panel, string list, int n) =>
        Game.At(panel, list + "/AllShip/Viewport/Content/" + n).GetComponent<PerShipIcon>();

    // Ends n days at once: MainUpdate rolls a day each frame; one more frame lets the rows redraw.
    private static void Days(int n)
    {
        for (int i = 0; i < n; i++)
        {
            // PerData[12] is the elapsed-frame counter of the day. Setting it to DayCD makes the
            // next frame end the day, so Days(19) turns a 20-day countdown into 1.
            MainLoad.PerData[12] = MainLoad.DayCD.ToString();
            Engine.Step();
        }
        // Without this last frame, the cards would still show the text from before the final day
        // rolled over.
        Engine.Step();
    }

    // Holds a goods row down for the given frames (it acts on the first and every sixth), then lets go.
    private static void Press(Component panel, string list, string goods, int frames = 1)
    {
        var row = Game.At(panel, list + "/Viewport/Content/" + goods).GetComponent<PerGoodsCanClick>();
        // The pointer handlers are called directly with null event data, not through an event
        // system.
        row.OnPointerDown(null);
        // The row acts on the first held frame and every sixth after it. So 7 frames give two
        // steps and 6 * 30 + 1 = 181 frames give 31 steps.
        Engine.Step(frames);
        row.OnPointerUp(null);
    }

    [Fact]
    public void BuildingAShipPaysForItAndMainUpdateFinishesItDayByDay()
    {
        // The test ends with 500000 coins, so the first ship kind costs 2000000 - 500000 =
        // 1500000.
        var panel = OpenShipyard(2000000);
        // MainUpdate is what counts building and voyage days down, so without it the card would
        // stay at 20 days.
        Game.Make<MainUpdate>();
        Assert.Equal("等级：1", Game.Text(panel, "PanelA/Lv"));
        Assert.Equal("船只容量：1", Game.Text(panel, "PanelA/ShipNum"));
        Game.Click(panel, "PanelA/MakeBT");
        Assert.True(Game.At(panel, "PanelB").gameObject.activeSelf);
        Engine.Step(2);
        Assert.Equal("-运粮茶船-", Game.Text(Card(panel, "PanelB", 0), "Name"));
        Assert.True(Game.At(Card(panel, "PanelB", 0), "MakeBT").gameObject.activeSelf);
        // The second kind is locked at shipyard level 1: it shows the unlock text and hides its
        // build button.
        Assert.Equal("船坞2级解锁", Game.Text(Card(panel, "PanelB", 1), "State/Text"));
        Assert.False(Game.At(Card(panel, "PanelB", 1), "MakeBT").gameObject.activeSelf);

        Game.Click(Card(panel, "PanelB", 0), "MakeBT");
        Assert.True(Game.At(panel, "PanelD").gameObject.activeSelf);
        Assert.Equal("预计建造时间：20天", Game.Text(panel, "PanelD/BulidTime"));
        Engine.Step();
        Game.Click(panel, "PanelD/SureBT");
        Assert.Equal(500000, Game.Coins());
        // The confirm adds exactly one ship row, in the build state, to ShipHave_now.
        Assert.Single(MainLoad.ShipHave_now);
        Assert.Equal("开始建造，经验值+5", Game.LastTip());
        Engine.Step(2);
        Assert.Equal("建造中...\n(预计20天后完成)", Game.Text(Card(panel, "PanelA", 0), "State/Text"));
        // Nineteen day ends take the 20-day build to 1 day left. The twentieth finishes it, and
        // the card then shows its level and the LookBT button.
        Days(19);
        Assert.Equal("建造中...\n(预计1天后完成)", Game.Text(Card(panel, "PanelA", 0), "State/Text"));
        Days(1);
        Assert.Equal("Lv 1", Game.Text(Card(panel, "PanelA", 0), "Lv"));
        Assert.True(Game.At(Card(panel, "PanelA", 0), "LookBT").gameObject.activeSelf);

        // The only berth is now taken, so MakeBT refuses with a tip and PanelB stays closed.
        Game.Click(panel, "PanelA/MakeBT");   // one berth at level 1
        Assert.Equal("船坞已达最大停泊数量，请升级船坞！", Game.LastTip());
        Assert.False(Game.At(panel, "PanelB").gameObject.activeSelf);
        // Engine.Errors gathers exceptions raised during frames; each test requires it to be empty
        // at the end.
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void AVoyageBuysGoodsAbroadBringsThemHomeThenSellsThemForCoins()
    {
        // One idle ship of kind "0", which trades grain and tea, sits in the only berth.
        var panel = OpenShipyard(100000, "0");
        // AllShipScene holds one child per ship sprite sailing in view; the test later counts
        // them.
        var harbour = Game.Make<AllShipScene>();
        Game.Make<MainUpdate>();
        Engine.Step();
        Game.Click(Card(panel, "PanelA", 0), "LookBT");
        Engine.Step();
        // A level-1 ship holds 1500 units, and each pressed step adds 50 of them.
        Assert.Equal("载量：1500", Game.Text(panel, "PanelC/CangNum"));
        Game.Click(panel, "PanelC/BuyBT");
        Engine.Step(2);
        var rows = Game.At(panel, "PanelE/SelectPoint/AllPoint/Viewport/Content");
        // Five destinations are listed. Voyage days are the distance divided by the ship's speed
        // of 5, so 苏州 at 50 li takes 10 days.
        Assert.Equal(5, rows.childCount);
        Assert.Equal("苏州(航程50里)", Game.Text(rows.GetChild(1), "Name"));
        // ShipPointData_now is indexed [destination][market] in percent. The values are set before
        // GoBT so the buy panel prices with them: 120 shows as ↑20%.
        MainLoad.ShipPointData_now[1][0] = 80;    // 粮市 at 苏州: 80%
        MainLoad.ShipPointData_now[1][3] = 120;   // 茶市 at 苏州: 120%
        Game.Click(rows.GetChild(1), "GoBT");
        var buy = Game.At(panel, "PanelE/BuyPanel");
        Assert.True(buy.gameObject.activeSelf);
        Assert.Equal("目的地：苏州（航程10天）", Game.Text(buy, "ShipPoint"));
        Assert.Equal("茶市价格：↑20%", Game.Text(buy, "PriceB"));
        Engine.Step();
        // Goods 0 takes two steps (100 units) and goods 12 one step (50), which gives 150/1500.
        Press(buy, "CanSelect", "0", 7);    // held: twice
        Press(buy, "CanSelect", "12");
        Assert.Equal("已选择商品(150/1500)", Game.Text(buy, "TipB"));
        // 100 units of goods 0 at 80% of its price 20 make 1600, so the 50 units of goods 12 make
        // up the other 10800, which is 216 each at 120%, or 180 at base.
        Assert.Equal("12400", Game.Text(buy, "Conis/Num"));
        Game.Click(buy, "GoBT");
        Assert.Equal(100000 - 12400, Game.Coins());
        // After sailing, index 3 holds the 10 voyage days and the bought goods fill slots 5 and 6
        // in the order they were picked.
        Assert.Equal(new List<string> { "0", "1", "0", "10", "0", "0|100", "12|50", "null" }, MainLoad.ShipHave_now[0].GetRange(0, 8));
        Engine.Step();
        Assert.Equal(1, harbour.transform.childCount);   // sails out
        // Nine day ends leave one day. The tenth brings the ship home with the goods still aboard.
        Days(9);
        Assert.Equal("航行中...\n(预计1天后返回)", Game.Text(Card(panel, "PanelA", 0), "State/Text"));
        Days(1);
        Game.Click(Card(panel, "PanelA", 0), "LookBT");
        Engine.Step();
        Assert.True(Game.At(panel, "PanelC/GetGoodsPanel").gameObject.activeSelf);
        // GetBT moves the ship's cargo into PropHave. Once the player holds goods, SellBT appears.
        Game.Click(panel, "PanelC/GetGoodsPanel/GetBT");
        Assert.Equal(new List<List<string>> { new List<string> { "0", "100" }, new List<string> { "12", "50" } }, MainLoad.PropHave);
        Assert.True(Game.At(panel, "PanelC/SellBT").gameObject.activeSelf);

        Game.Click(panel, "PanelC/SellBT");
        Engine.Step();
        // Destination 3 is repriced before its GoBT click so the sell panel reads these values.
        MainLoad.ShipPointData_now[3][0] = 90;
        MainLoad.ShipPointData_now[3][3] = 150;
        Game.Click(rows.GetChild(3), "GoBT");
        var sell = Game.At(panel, "PanelE/SellPanel");
        Engine.Step();
        Press(sell, "CanSelect", "0", 7);
        Press(sell, "CanSelect", "12");
        Assert.Equal("已选择商品(150/1500)", Game.Text(sell, "TipB"));
        Game.Click(sell, "GoBT");
        Assert.Empty(MainLoad.PropHave);
        // The proceeds stay on the ship at index 4 until it returns. At point 3 they are 100 × 20
        // × 90% = 1800 plus 50 × 180 × 150% = 13500, using the base 180 implied by the purchase.
        Assert.Equal("15300", MainLoad.ShipHave_now[0][4]);
        // Twenty days are enough for the return leg. After it, LookBT shows GetCoinsPanel with the
        // held coins.
        Days(20);
        Game.Click(Card(panel, "PanelA", 0), "LookBT");
        Engine.Step();
        Assert.Equal("15300", Game.Text(panel, "PanelC/GetCoinsPanel/Conis/Num"));
        Game.Click(panel, "PanelC/GetCoinsPanel/GetBT");
        Assert.Equal(100000 - 12400 + 15300, Game.Coins());
        // Collecting pays the coins out and sets the ship's held amount back to "0".
        Assert.Equal("0", MainLoad.ShipHave_now[0][4]);
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void ShipyardLevelIsCappedByTheCharacterAndGatesBerthsShipsAndShipLevels()
    {
        var panel = OpenShipyard(300000, "0");
        Engine.Step();
        Game.Click(Card(panel, "PanelA", 0), "LookBT");
        Engine.Step();
        // A ship's level cannot pass the shipyard level, so at shipyard level 1 the ship upgrade
        // is refused.
        Game.Click(panel, "PanelC/UpLvBT");
        Assert.Equal("请升级船坞！", Game.LastTip());
        Game.Click(panel, "PanelC/ExitBT");

        // PerData[2] is the character level, and the shipyard level may not exceed it.
        Game.Click(panel, "PanelA/UpLvBT");   // character level 1
        Assert.Equal("店铺等级无法超过角色等级！", Game.LastTip());
        MainLoad.PerData[2] = "2";
        Game.Click(panel, "PanelA/UpLvBT");   // no memory fragments
        Assert.Equal("记忆碎片不足！", Game.LastTip());
        // The refused attempts above leave both the shipyard level and the coins unchanged.
        Assert.Equal("1", MainLoad.ShopData_Ship_now[1]);
        Assert.Equal(300000, Game.Coins());
        // The upgrade to level 2 takes all 16 fragments in PerData[1] and 8500 coins.
        MainLoad.PerData[1] = "16";
        Game.Click(panel, "PanelA/UpLvBT");
        Assert.Equal("2", MainLoad.ShopData_Ship_now[1]);
        Assert.Equal(300000 - 8500, Game.Coins());
        Assert.Equal("0", MainLoad.PerData[1]);
        Assert.Equal("船只容量：2", Game.Text(panel, "PanelA/ShipNum"));

        Game.Click(Card(panel, "PanelA", 0), "LookBT");
        // Raising the ship to level 2 costs 200000 coins, lifts its hold from 1500 to 2000 and its
        // speed from 5 to 6.
        Game.Click(panel, "PanelC/UpLvBT");
        Assert.Equal("2", MainLoad.ShipHave_now[0][1]);
        Assert.Equal(300000 - 8500 - 200000, Game.Coins());
        Assert.Equal("载量：2000", Game.Text(panel, "PanelC/CangNum"));
        Assert.Equal("速度：6", Game.Text(panel, "PanelC/Speed"));
        // A second ship upgrade is refused at shipyard level 2, and the ship stays at level 2.
        Game.Click(panel, "PanelC/UpLvBT");
        Assert.Equal("请升级船坞！", Game.LastTip());
        Assert.Equal("2", MainLoad.ShipHave_now[0][1]);

        Game.Click(panel, "PanelC/ExitBT");
        Game.Click(panel, "PanelA/MakeBT");   // a second berth now
        Engine.Step(2);
        // The second kind is now unlocked, but its price is checked first, so PanelD stays closed
        // and no ship row is added.
        Game.Click(Card(panel, "PanelB", 1), "MakeBT");   // unlocked at level 2, but 2000000 coins
        Assert.Equal("银钱不足！", Game.LastTip());
        Assert.False(Game.At(panel, "PanelD").gameObject.activeSelf);
        Assert.Single(MainLoad.ShipHave_now);
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void StaffAndAManagerWonByAnAdSpeedUpBuilding()
    {
        // 3000 coins are 1000 short of one hand, so the first hire is refused.
        var panel = OpenShipyard(3000);
        Game.Make<MainUpdate>();   // loads the first ad
        Engine.Step(2);
        Assert.Equal("建造速度：5", Game.Text(panel, "PanelA/MakeSpeed"));
        Game.Click(panel, "PanelA/AddManBT");   // a hand costs 4000
        Assert.Equal("银钱不足", Game.LastTip());
        // ShopData_Ship_now[2] is the staff count, and it starts at 1.
        Assert.Equal("1", MainLoad.ShopData_Ship_now[2]);
        // The top-up makes exactly 4000, so the hire leaves 0 coins.
        FormulaData.AddOrRemoveCoins(1000, "A");
        Game.Click(panel, "PanelA/AddManBT");
        Assert.Equal("2", MainLoad.ShopData_Ship_now[2]);
        Assert.Equal(0, Game.Coins());
        // Each hand adds 1 to build speed: 5 becomes 6.
        Assert.Equal("建造速度：6", Game.Text(panel, "PanelA/MakeSpeed"));
        Assert.True(Game.At(panel, "PanelA/ManMaxTip").gameObject.activeSelf);   // level 1 takes 2 hands

        // The manager joins at a 50% roll per ad watched; a failed roll changes nothing.
        for (int i = 0; i < 40 && MainLoad.ShopData_Ship_now[0] != "1"; i++)
        {
            Game.Click(panel, "PanelA/Manager/AddBT");
            Engine.Step();
            Assert.Equal(MainLoad.ShopData_Ship_now[0] == "1" ? "招募掌柜成功！" : "招募掌柜失败！", Game.LastTip());
            Engine.Step();   // the next ad loads
        }
        Assert.Equal("1", MainLoad.ShopData_Ship_now[0]);
        // The manager adds 3 to build speed: 6 becomes 9.
        Assert.Equal("建造速度：9", Game.Text(panel, "PanelA/MakeSpeed"));
        Assert.Empty(Engine.Errors);
    }

    // Opens the buy (BuyBT) or sell (SellBT) panel of a ship for the given destination.
    private static Transform Voyage(ShopShipPanel panel, string button, int point, int ship = 0)
    {
        // A frame is stepped between clicks so each newly opened panel has set itself up before
        // the next click uses it.
        Engine.Step();
        Game.Click(Card(panel, "PanelA", ship), "LookBT");
        Engine.Step();
        Game.Click(panel, "PanelC/" + button);
        Engine.Step(2);
        Game.Click(Game.At(panel, "PanelE/SelectPoint/AllPoint/Viewport/Content").GetChild(point), "GoBT");
        Engine.Step();
        // The button name picks which trade panel comes back: BuyBT gives BuyPanel, anything else
        // gives SellPanel.
        return Game.At(panel, button == "BuyBT" ? "PanelE/BuyPanel" : "PanelE/SellPanel");
    }

    [Fact]
    public void BuyingStopsAtTheHoldAndNeedsGoodsAndCoins()
    {
        var panel = OpenShipyard(1000, "0");
        var buy = Voyage(panel, "BuyBT", 0);
        // Destination 0 is 洛阳, 4 voyage days at speed 5.
        Assert.Equal("目的地：洛阳（航程4天）", Game.Text(buy, "ShipPoint"));
        // The game is paused while a trade panel is open; the sell test sees the pause lifted
        // after sailing.
        Assert.True(MainLoad.isGamePause);
        Game.Click(buy, "GoBT");
        Assert.Equal("未选择任何要采购的商品！", Game.LastTip());
        // The 31st step would pass 1500, so it is refused with a tip and the selection stays at
        // 1500.
        Press(buy, "CanSelect", "3", 6 * 30 + 1);   // 31 steps of 50 into a hold of 1500
        Assert.Equal("已达目前最大载量！", Game.LastTip());
        Assert.Equal("已选择商品(1500/1500)", Game.Text(buy, "TipB"));
        // A press on the Selected list takes one 50-unit step back off the ship.
        Press(buy, "Selected", "3");
        Assert.Equal("已选择商品(1450/1500)", Game.Text(buy, "TipB"));
        // 1450 units cost more than 1000 coins. The refusal leaves the coins, the days (index 3)
        // and the first goods slot (index 5) untouched.
        Game.Click(buy, "GoBT");
        Assert.Equal("银钱不足！", Game.LastTip());
        Assert.Equal(1000, Game.Coins());
        Assert.Equal("0", MainLoad.ShipHave_now[0][3]);
        Assert.Equal("null", MainLoad.ShipHave_now[0][5]);
        Game.Click(buy, "ExitBT");
        Assert.True(Game.At(panel, "PanelE/SelectPoint").gameObject.activeSelf);
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void SellingOffersTheShipsGoodsOnlyAndFillsTheHoldExactly()
    {
        // Selling needs no coins, so the test starts with none.
        var panel = OpenShipyard(0, "0");
        MainLoad.PropHave.Add(new List<string> { "1", "30" });
        MainLoad.PropHave.Add(new List<string> { "13", "2000" });
        MainLoad.PropHave.Add(new List<string> { "5", "100" });   // fish: not this ship's trade
        var sell = Voyage(panel, "SellBT", 4);
        // Only goods 1 and 13 belong to this ship's trades, so only two rows are listed.
        Assert.Equal(2, Game.At(sell, "CanSelect/Viewport/Content").childCount);
        Game.Click(sell, "GoBT");
        Assert.Equal("未选择任何要出售的商品！", Game.LastTip());
        Press(sell, "CanSelect", "1");   // fewer than a step: all 30
        Engine.Step();
        Press(sell, "CanSelect", "13", 6 * 30 + 1);
        Assert.Equal("已达目前最大载量！", Game.LastTip());
        Assert.Equal("已选择商品(1500/1500)", Game.Text(sell, "TipB"));
        Assert.Equal("530", Game.Text(sell, "CanSelect/Viewport/Content/13/Num"));   // 29 steps of 50, then the 20 that fit
        // Taking one step back leaves 1420 of goods 13 aboard. Pressing CanSelect again returns
        // the 50 and restores the 530 left.
        Press(sell, "Selected", "13");
        Assert.Equal("1420", Game.Text(sell, "Selected/Viewport/Content/13/Num"));
        Press(sell, "CanSelect", "13");
        Assert.Equal("530", Game.Text(sell, "CanSelect/Viewport/Content/13/Num"));
        Game.Click(sell, "GoBT");
        // Goods 1 sold out and its PropHave entry is removed. Goods 13 keeps 530, and the fish
        // goods are untouched.
        Assert.Equal(new List<List<string>> { new List<string> { "13", "530" }, new List<string> { "5", "100" } }, MainLoad.PropHave);
        Assert.Equal("30", MainLoad.ShipHave_now[0][3]);   // 150 li at speed 5
        Assert.False(MainLoad.isGamePause);
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void ShipsSailOutLeftAndComeHomeRightByTheDaysEnd()
    {
        Game.Start();
        // Ship 0 is two days from home with cargo; ship 1 is idle.
        MainLoad.ShipHave_now.Add(new List<string> { "0", "1", "0", "2", "0", "0|50", "null", "null", "null", "null", "null", "null", "null" });
        MainLoad.ShipHave_now.Add(new List<string> { "1", "1", "0", "0", "0", "null", "null", "null", "null", "null", "null", "null", "null" });
        var harbour = Game.Make<AllShipScene>();
        Game.Make<MainUpdate>();
        // ShipID_Go names the ship that sails out. Its sprite faces left, with x scale -1.
        MainLoad.ShipID_Go = 1;
        Engine.Step(2);
        var leaving = harbour.transform.GetChild(0);
        Assert.Equal(-1, leaving.localScale.x);
        // After 3980 frames the sprite is still in view; 20 frames later it has gone and been
        // removed.
        Engine.Step(3980);
        Assert.Equal(1, harbour.transform.childCount);
        Engine.Step(20);
        Assert.Equal(0, harbour.transform.childCount);   // gone past x = -20

        Days(1);   // one day left: the ship comes home during this day
        var back = harbour.transform.GetChild(0);
        Assert.Equal(1, back.localScale.x);
        Assert.True(back.localPosition.x < -35);
        // The returning sprite is still present 100 frames before the day ends.
        Engine.Step(MainLoad.DayCD - 100);
        Assert.Equal(1, harbour.transform.childCount);
        Engine.Step(102);   // x reaches 0 a frame after the day rolls
        Assert.Equal(0, harbour.transform.childCount);
        // The ship's days reach 0 on that day's roll.
        Assert.Equal("0", MainLoad.ShipHave_now[0][3]);
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void TheDestinationListShowsTheGoodsOfTheShipOpened()
    {
        // Two berths hold kind 0 and kind 1, and each is opened in turn.
        var panel = OpenShipyard(0, "0", "1");   // grain and tea; fish and meat
        var buy = Voyage(panel, "BuyBT", 2);
        Assert.StartsWith("粮市价格：", Game.Text(buy, "PriceA"));
        Game.Click(buy, "ExitBT");
        Game.Click(panel, "PanelE/SelectPoint/ExitBT");
        Game.Click(panel, "PanelC/ExitBT");
        // Ship index 1 is opened through the same route. Its buy panel prices fish, so the panel
        // follows the ship opened, not the first one.
        buy = Voyage(panel, "BuyBT", 2, 1);
        Assert.StartsWith("鱼市价格：", Game.Text(buy, "PriceA"));
        Game.Click(buy, "ExitBT");
        Engine.Step();
        // Back on the destination list, the rows have been redrawn with ship 1's fish and meat
        // markets.
        var row = Game.At(panel, "PanelE/SelectPoint/AllPoint/Viewport/Content").GetChild(2);
        Assert.StartsWith("鱼市价格：", Game.Text(row, "PriceA"));
        Assert.StartsWith("肉市价格：", Game.Text(row, "PriceB"));
        Assert.Empty(Engine.Errors);
    }
}
