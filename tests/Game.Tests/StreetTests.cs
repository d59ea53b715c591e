// Jobs 7, 8 and 9: the street's NPCs (NPCSceneShow and the NPC scripts), street trade and haggling
// (TradePanel, TradeInfoPanel, TradeProcessPanel, TradeEndPanel) and the antique trade
// (TradeGuDPanel, TradeGuDPanelA, TradeProcessPanel, TradeGuDPanelC, PerGoodsCanClick).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class StreetTests
{
    [Fact]
    public void StreetFillsWithNPCsWhoseOffersOpenTheirPanels()
    {
        Game.Start();
        MainLoad.GuidOrder = 100;
        MainLoad.isFirstStart = false;
        MainLoad.PerData[2] = "10";   // traders 0, 1, 2 and 8 trade
        var ui = Game.Make<PanelUI>();
        var street = Game.Make<NPCSceneShow>();
        Engine.Step();
        // Counts gives the child counts of the Trader, Nomal, Police, Famous and Other groups in
        // that order, so the first frame places 18 traders, 14 passers-by and one of each other
        // kind.
        Assert.Equal("18 14 1 1 1", Counts(street));
        Engine.Step(100);   // the other visitor's cooldown runs out at frame 51, the famous one's at 101
        Assert.Equal("18 14 1 2 2", Counts(street));

        // Any trader but the one named 8 whose UI/0 offer is showing will do.
        Transform trader = WaitFor(street, "Trader", "UI/0", t => t.name != "8");
        Game.Click(trader, "UI/0");
        // With zero coins the click only posts a type-1 tip and leaves TradeDataNow empty.
        Assert.Equal(new List<string> { "1", "身无分文，无法购买！" }, MainLoad.TipShow.Last());
        Assert.Empty(MainLoad.TradeDataNow);
        FormulaData.AddOrRemoveCoins(500, "A");
        Game.Click(trader, "UI/0");
        // Entries 0 and 3 (an id and the goods "id|count" pair) vary, so they are skipped; the
        // rest must be the trader's name, "0", "100", "0", "0".
        Assert.Equal(new[] { trader.name, "0", "100", "0", "0" }, MainLoad.TradeDataNow.Where((s, i) => i != 0 && i != 3));
        Assert.True(MainLoad.isOpenTradePanel);
        Engine.Step();
        Assert.False(Game.At(trader, "UI/0").gameObject.activeSelf);   // an open panel holds every offer
        Game.Click(ui, "Back");

        // Clicking a passer-by's UI/BT stores its name in NormalData_Now[1] and opens the letter
        // panel.
        Transform man = WaitFor(street, "Nomal", "UI", t => true);
        Game.Click(man, "UI/BT");
        Assert.Equal(man.name, MainLoad.NormalData_Now[1]);
        Assert.True(MainLoad.isOpenLetterPanel);
        Game.Click(ui, "Back");

        Transform other = WaitFor(street, "Other", "UI", t => true);
        Game.Click(other, "UI/BT");
        // OtherData_Now keeps an id at 0, then the visitor's name and "0".
        Assert.Equal(new[] { other.name, "0" }, MainLoad.OtherData_Now.Skip(1));
        Engine.Step();
        // The OtherNPCPanel shows one frame after the click and hides one frame after Back.
        Assert.True(Game.At(ui, "OtherNPCPanel").gameObject.activeSelf);
        Game.Click(ui, "Back");
        Engine.Step();
        Assert.False(Game.At(ui, "OtherNPCPanel").gameObject.activeSelf);

        var police = WaitFor(street, "Police", "body", t => true);
        int dir = police.GetComponent<PerPolice_S>().Dirction;
        // Dirction is read as 1 or -1, so 15.99 * dir puts the officer just inside the edge on its
        // own side; it survives one frame and is gone after the second.
        police.localPosition = new Vector3(15.99f * dir, 0, 0);
        Engine.Step();
        Assert.Equal(1, Game.At(street, "Police").childCount);
        Engine.Step();
        Assert.Equal(0, Game.At(street, "Police").childCount);   // past x = ±16 it is gone

        // An NPCHave row is {NPC id, value}; the icon shows the value in green after the name, and
        // an NPC with no row (id 2 here) shows 0.
        MainLoad.NPCHave.Add(new List<string> { "0", "30" });
        var icons = new[] { Game.Make<PerNPCIcon>("0"), Game.Make<PerNPCIcon>("2") };
        Engine.Step();
        Assert.Equal("沈括<color=#559646ff>(30)</color>", Game.Text(icons[0], "Name"));
        Assert.Equal("苏小妹<color=#559646ff>(0)</color>", Game.Text(icons[1], "Name"));
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void AnOpenMarketCrowdsTheStreetAndSpeedsArrivals()
    {
        Game.Start();
        MainLoad.isFirstStart = false;
        MainLoad.PerData[11] = "1";
        var street = Game.Make<NPCSceneShow>();
        Engine.Step(26);   // the cooldown steps by Market_Data[0] = 2: the other visitor comes at frame 26
        // With the market open there are 28 traders instead of 18, 18 passers-by instead of 14,
        // and two police instead of one.
        Assert.Equal("28 18 2 1 2", Counts(street));
        Assert.Equal("0 1", string.Join(" ", Names(Game.At(street, "Trader")).Split(' ').Distinct().OrderBy(n => n)));   // level 1: trader 0 and the next one
        Assert.Empty(Engine.Errors);
    }

    /// <summary>
    /// Two NPCs of each of the four kinds are clicked in turn: traders through UI/1, the rest
    /// through UI/BT.
    /// </summary>
    [Fact]
    public void EveryNPCOfferCarriesItsOwnIdAndOpensItsPanel()
    {
        Game.Start();
        MainLoad.GuidOrder = 100;
        var npcs = new List<MonoBehaviour>();
        foreach (var n in new[] { "0", "1" }) npcs.Add(Game.Make<PerTrader_S>(n));
        foreach (var n in new[] { "0", "1" }) npcs.Add(Game.Make<PerNomal_S>(n));
        foreach (var n in new[] { "0", "1" }) npcs.Add(Game.Make<PerFamous_S>(n));
        foreach (var n in new[] { "0", "1" }) npcs.Add(Game.Make<PerOther_S>(n));
        Engine.Step(2);
        var ids = new List<string>();
        foreach (var npc in npcs)
        {
            if (npc is PerTrader_S) { Game.Click(npc, "UI/1"); ids.Add(MainLoad.TradeDataNow[0]); }
            else Game.Click(npc, "UI/BT");
            if (npc is PerNomal_S) ids.Add(MainLoad.NormalData_Now[0]);
            if (npc is PerOther_S) ids.Add(MainLoad.OtherData_Now[0]);
            if (npc is PerFamous_S)
            {
                ids.Add(MainLoad.FamousData_Now[0]);
                Assert.Equal(new[] { npc.name, "0" }, MainLoad.FamousData_Now.Skip(1));
            }
        }
        // Nothing closes a panel between clicks, so all four open flags are still set at the end.
        Assert.True(MainLoad.isOpenTradePanel && MainLoad.isOpenLetterPanel && MainLoad.isOpenFamousQpanel && MainLoad.isOpenOtherPanel);
        // The first entry of each NPC's data list is an id, and all eight must differ.
        Assert.Equal(8, ids.Distinct().Count());
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void BuyingAndSellingGoThroughPriceHaggleAndDeal()
    {
        Game.Start();
        MainLoad.GuidOrder = 100;
        // Tasks 9 and 10 are added so the deals can be checked: after the buy, field 2 of the last
        // row (task 10) must become "1".
        MainLoad.TaskData_now.Add(new List<string> { "9", "3", "0", "0", "0", "0" });
        MainLoad.TaskData_now.Add(new List<string> { "10", "3", "0", "0", "0", "0" });
        var ui = Game.Make<PanelUI>();
        var trade = Game.Panel<TradePanel>(ui, "TradePanel", typeof(TradeInfoPanel), typeof(TradeProcessPanel), typeof(TradeEndPanel)).transform;
        var seller = Game.Make<PerTrader_S>("0");
        seller.Dirction = 1;
        FormulaData.AddOrRemoveCoins(100000, "A");
        Engine.Step(2);

        Game.Click(seller, "UI/0");   // the trader sells goods 0 (粟米, 20 each)
        string[] goods = MainLoad.TradeDataNow[3].Split('|');
        Assert.Equal("0", goods[0]);
        Engine.Step(2);
        // Before haggling, the price is the full 20 per unit at 100.0%; for example, 10 units show
        // "200<color=#187D00ff>(100.0%)</color>".
        Assert.Equal(20 * int.Parse(goods[1]) + "<color=#187D00ff>(100.0%)</color>", Game.Text(trade, "PanelA/Conis/Num"));
        Game.Click(trade, "PanelA/SureBT");
        Assert.True(Game.At(trade, "PanelB").gameObject.activeSelf);
        Engine.Step(130);   // level 1: one skill, the trader's answer, then the deal
        Assert.True(Game.At(trade, "PanelC").gameObject.activeSelf);
        // The haggle percent kept in TradeDataNow[5] appears in the result text, and the buy price
        // must end below the full price.
        Assert.Equal("成功砍价" + MainLoad.TradeDataNow[5] + "%", Game.Text(trade, "PanelC/EndData"));
        int price = int.Parse(Game.Text(trade, "PanelC/BuyBT/Conis/Num"));
        Assert.True(price < 20 * int.Parse(goods[1]));
        Game.Click(trade, "PanelC/BuyBT");
        Assert.Equal(100000 - price, Game.Coins());
        Assert.Equal(new List<string> { "0", goods[1] }, MainLoad.PropHave[0]);
        // Each finished deal adds 5 to PerData[3]: 5 after this buy, 10 after the sale below.
        Assert.Equal("5", MainLoad.PerData[3]);
        Assert.Equal("1", MainLoad.TaskData_now.Last()[2]);
        Assert.False(MainLoad.isOpenTradePanel);
        Engine.Step();
        Assert.Equal("null", MainLoad.TradeDataNow[0]);   // the trader saw its deal done

        // Level 2 lets trader 1 trade, and it gives the haggle two skills.
        MainLoad.PerData[2] = "2";
        var buyer = Game.Make<PerTrader_S>("1");
        Engine.Step(2);
        Game.Click(buyer, "UI/1");   // the trader buys goods 4 (咸鱼, 60 each)
        goods = MainLoad.TradeDataNow[3].Split('|');
        Assert.Equal("4", goods[0]);
        Engine.Step(2);
        // With none of goods 4 in stock, the sale stops at a type-1 tip and PanelB stays hidden.
        Game.Click(trade, "PanelA/SureBT");
        Assert.Equal(new List<string> { "1", "您的库存不足！" }, MainLoad.TipShow.Last());
        Assert.False(Game.At(trade, "PanelB").gameObject.activeSelf);
        // Three more than the trader wants are given, so exactly 3 remain after the sale.
        MainLoad.PropHave.Add(new List<string> { "4", (int.Parse(goods[1]) + 3).ToString() });
        Game.Click(trade, "PanelA/SureBT");
        Engine.Step(250);   // level 2: two skills
        Assert.Equal("成功抬价" + MainLoad.TradeDataNow[5] + "%", Game.Text(trade, "PanelC/EndData"));
        long coins = Game.Coins();
        // The price text ends in a colored percent, so only the number before '<' is read; raising
        // the price must beat 60 per unit.
        int gain = int.Parse(Game.Text(trade, "PanelC/Price/Num").Split('<')[0]);
        Assert.True(gain > 60 * int.Parse(goods[1]));
        Game.Click(trade, "PanelC/SellBT");
        Assert.Equal(coins + gain, Game.Coins());
        Assert.Equal(new List<string> { "4", "3" }, MainLoad.PropHave[1]);
        Assert.Equal("10", MainLoad.PerData[3]);
        Assert.Equal("1", MainLoad.TaskData_now[3][2]);
        Engine.Step();
        // One frame after the sale, the whole trade panel is inactive.
        Assert.False(trade.gameObject.activeSelf);
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void AntiquesMoveBetweenTheListsAndSellAfterTheHaggle()
    {
        Game.Start();
        MainLoad.GuidOrder = 100;
        MainLoad.PerData[2] = "9";
        // Only goods 32 and 35 are antiques (ids 32 to 37), so goods 0 never shows in the antique
        // lists.
        MainLoad.PropHave.Add(new List<string> { "32", "2" });
        MainLoad.PropHave.Add(new List<string> { "35", "1" });
        MainLoad.PropHave.Add(new List<string> { "0", "5" });
        var ui = Game.Make<PanelUI>();
        var a = OpenAntiqueTrade(ui);
        Transform gud = a.parent, canSelect = Game.At(a, "CanSelect/Viewport/Content"), selected = Game.At(a, "Selected/Viewport/Content");
        Assert.Equal("32 35|", Names(canSelect) + "|" + Names(selected));
        Game.Click(a, "SureBT");
        Assert.Equal(new List<string> { "1", "未选择任何物品！" }, MainLoad.TipShow.Last());
        Assert.False(Game.At(gud, "PanelB").gameObject.activeSelf);

        // Each tap moves one unit. 32 has 2, so its row stays with 1 left; 35 has only 1, so its
        // row moves whole, for 10000 + 25000 = 35000.
        Tap(canSelect.GetChild(0));
        Tap(canSelect.GetChild(1));
        Assert.Equal("32|32 35|35000", Names(canSelect) + "|" + Names(selected) + "|" + Game.Text(a, "Conis/Num"));
        // Tapping the selected 32 sends its unit back: CanSelect shows 2 again and the total drops
        // to 25000.
        Tap(selected.GetChild(0));
        Assert.Equal("32|35|25000|2", Names(canSelect) + "|" + Names(selected) + "|" + Game.Text(a, "Conis/Num") + "|" + Game.Text(canSelect.GetChild(0), "Num"));
        // FillBT moves every unit left, and 32 is appended after 35: 25000 + 2 × 10000 = 45000.
        Game.Click(a, "FillBT");
        Engine.Step();
        Assert.Equal("|35 32|45000", Names(canSelect) + "|" + Names(selected) + "|" + Game.Text(a, "Conis/Num"));

        Game.Click(a, "SureBT");
        Engine.Step(500);   // level 9: four skills
        Assert.True(Game.At(gud, "PanelC").gameObject.activeSelf);
        Assert.Equal("35 32", Names(Game.At(gud, "PanelC/Selected/Viewport/Content")));
        int pay = int.Parse(Game.Text(gud, "PanelC/Conis/Num"));
        // The payment is the total raised by the haggle percent; for example, 12.5 gives 45000 ×
        // 112.5 / 100 = 50625, to within 1.
        Assert.Equal(45000 * (100 + float.Parse(MainLoad.TradeDataNow[5])) / 100, pay, 1.0);
        Game.Click(gud, "PanelC/SellBT");
        // The new game has no coins, so the balance equals the payment.
        Assert.Equal(pay, Game.Coins());
        // Every antique unit was sold, so both rows are removed and only goods 0 remains.
        Assert.Equal(new List<string> { "0", "5" }, Assert.Single(MainLoad.PropHave));
        Assert.Equal("5", MainLoad.PerData[3]);
        Engine.Step();
        Assert.False(gud.gameObject.activeSelf);
        Assert.Equal("null", MainLoad.TradeDataNow[0]);
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void AQuickSecondTapOnAGoodsRowMovesOneMore()
    {
        Game.Start();
        MainLoad.GuidOrder = 100;
        MainLoad.PerData[2] = "9";
        MainLoad.PropHave.Add(new List<string> { "33", "3" });
        var a = OpenAntiqueTrade(Game.Make<PanelUI>());
        Transform row = Game.At(a, "CanSelect/Viewport/Content").GetChild(0);
        // Two taps in a row move one unit each, so 3 becomes 1 and the total is 2 × 15000 = 30000.
        Tap(row);
        Tap(row);
        Assert.Equal("1", Game.Text(row, "Num"));
        Assert.Equal("30000", Game.Text(a, "Conis/Num"));
    }

    [Fact]
    public void EachHaggleTurnAddsTheCritItShows()
    {
        Game.Start();
        MainLoad.GuidOrder = 100;
        MainLoad.PerData[2] = "5";
        for (int i = 0; i < 4; i++) MainLoad.Skill_now[i][0] = (45 - 5 * i).ToString();   // every skill crits half the time
        // TradeDataNow is set by hand: id "T" and 10 units of goods 0 in entry 3.
        MainLoad.TradeDataNow = new List<string> { "T", "0", "0", "0|10", "100", "0", "0" };
        var trade = Game.Make<TradePanel>();
        Game.At(trade, "PanelA").GetComponent<TradeInfoPanel>();
        Game.At(trade, "PanelB").GetComponent<TradeProcessPanel>();
        Engine.Step();
        for (int round = 0; round < 3; round++)
        {
            // The same panel is reused each round, so the haggle percent and the tips are cleared
            // first.
            MainLoad.TradeDataNow[5] = "0";
            MainLoad.TipShow.Clear();
            Game.Click(trade, "PanelA/SureBT");
            Engine.Step(500);
            Assert.True(Game.At(trade, "PanelC").gameObject.activeSelf);
            // Each tip's number is summed, and type-1 tips count against the player; the total
            // must match TradeDataNow[5] to one decimal place.
            float shown = MainLoad.TipShow.Sum(t => float.Parse(Regex.Match(t[1], @"[\d.]+").Value) * (t[0] == "1" ? -1 : 1));
            Assert.Equal(shown, float.Parse(MainLoad.TradeDataNow[5]), 1);
            // Turning the panel off and on again readies it for the next round's click.
            trade.gameObject.SetActive(false);
            trade.gameObject.SetActive(true);
        }
    }

    [Fact]
    public void TopUpNeedsHalfThePriceAndADailyUseLeft()
    {
        Game.Start();
        MainLoad.GuidOrder = 100;
        ADShow.Instance.FunctionDispatch("1");
        MainLoad.TradeDataNow = new List<string> { "T", "0", "0", "0|10", "100", "0", "0" };
        var trade = Game.Make<TradePanel>();
        Game.At(trade, "PanelA").GetComponent<TradeInfoPanel>();
        Game.At(trade, "PanelB").GetComponent<TradeProcessPanel>();
        Game.At(trade, "PanelC").GetComponent<TradeEndPanel>();
        Engine.Step();
        Game.Click(trade, "PanelA/SureBT");
        Engine.Step(130);
        int price = int.Parse(Game.Text(trade, "PanelC/BuyBT/Conis/Num"));
        var topUp = Game.At(trade, "PanelC/BuADBT").gameObject;

        // PerData[16] holds the top-ups left and PerData[0] the coins. The button stays hidden
        // with no uses left, and also with 1 coin, which is under half the price; it shows with 5
        // uses and price - 1 coins.
        foreach (var (uses, coins, shown) in new[] { ("0", price - 1, false), ("5", 1, false), ("5", price - 1, true) })
        {
            MainLoad.PerData[16] = uses;
            MainLoad.PerData[0] = "0|" + coins;
            Engine.Step();
            Assert.Equal(shown, topUp.activeSelf);
            Assert.True(Game.At(trade, "PanelC/BuyBT/BTBack").gameObject.activeSelf);
        }
        // One coin short, the buy only posts a tip: the coins stay at price - 1 and nothing is
        // added.
        Game.Click(trade, "PanelC/BuyBT");
        Assert.Equal(new List<string> { "1", "银钱不足！" }, MainLoad.TipShow.Last());
        Assert.Equal(price - 1, Game.Coins());
        Assert.Empty(MainLoad.PropHave);

        // The top-up covers the shortfall and completes the buy: the coins drop to 0, one use is
        // spent (5 to 4), the goods arrive, and TradeDataNow[6] becomes "1".
        Game.Click(trade, "PanelC/BuADBT");
        Engine.Step();
        Assert.Equal(0, Game.Coins());
        Assert.Equal("4", MainLoad.PerData[16]);
        Assert.Equal(new List<string> { "0", "10" }, Assert.Single(MainLoad.PropHave));
        Assert.Equal("1", MainLoad.TradeDataNow[6]);
        Assert.Empty(Engine.Errors);
    }

    // The antique trader's offer taken, and the antique panel (step A) it opens.
    private static Transform OpenAntiqueTrade(PanelUI ui)
    {
        var gud = Game.Panel<TradeGuDPanel>(ui, "TradeGuDPanel", typeof(TradeGuDPanelA), typeof(TradeProcessPanel), typeof(TradeGuDPanelC)).transform;
        var trader = Game.Make<PerTrader_S>("8");
        Engine.Step(2);
        // Trader 8's UI/1 offer opens the antique panel at step A.
        Game.Click(trader, "UI/1");
        Engine.Step(2);
        return Game.At(gud, "PanelA");
    }

    // A short press on a goods row: down for one frame, then up.
    private static void Tap(Transform row)
    {
        var click = row.GetComponent<PerGoodsCanClick>();
        click.OnPointerDown(null);
        Engine.Step();
        click.OnPointerUp(null);
        Engine.Step();
    }

    /// <summary>
    /// Names gives the child names joined by spaces, or an empty string when there are none, as in
    /// "|35 32".
    /// </summary>
    private static string Names(Transform t) => string.Join(" ", Enumerable.Range(0, t.childCount).Select(i => t.GetChild(i).name));

    private static string Counts(NPCSceneShow s) => string.Join(" ", new[] { "Trader", "Nomal", "Police", "Famous", "Other" }.Select(g => Game.At(s, g).childCount));

    // Steps frames (as the player waits) until an NPC of the group shows its offer part.
    private static Transform WaitFor(NPCSceneShow s, string group, string part, Func<Transform, bool> pick)
    {
        // The first scan runs without a step, and a frame is stepped after each scan that fails,
        // for at most 6000 frames.
        for (int f = 0; f < 6000; f++, Engine.Step())
        {
            var g = Game.At(s, group);
            for (int i = 0; i < g.childCount; i++)
            {
                Transform npc = g.GetChild(i), shown = npc;
                // The part path is walked one name at a time, and a missing name gives null for
                // the rest of the path.
                foreach (var n in part.Split('/')) shown = shown == null ? null : Child(shown, n);
                if (shown != null && shown.gameObject.activeSelf && pick(npc)) return npc;
            }
        }
        // If no match appears within 6000 frames, the test fails here.
        throw new Exception("no " + group + " offer");
    }

    /// <summary>
    /// Only direct children are searched; the first child with the name is returned, or null if
    /// there is none.
    /// </summary>
    private static Transform Child(Transform t, string name) => Enumerable.Range(0, t.childCount).Select(t.GetChild).FirstOrDefault(c => c.name == name);
}
