// Jobs 10-15: buying a shop (BuyShopPanel), sell shops (ShopSellPanel, PerGoodsCanClick,
// ShopGetCoinsTip), workshops (ShopTechPanel, PerTuZhi), the bank (ShopCoinsPanel, PerBill), the
// pawnshop (ShopDangPanel, PerDang) and the inn (ShopHotelPanel, PerRoom), with the map's shop
// buttons (PerShopShow), PanelUI's flags and MainUpdate's takings.
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class ShopTests
{
    // A started game past the guide, with coins, PanelUI and the shop panel T as its (closed) child.
    private static T Scene<T>(int coins, out PanelUI ui) where T : Component
    {
        ui = Game.Scene();
        FormulaData.AddOrRemoveCoins(coins, "A");
        return Game.Panel<T>(ui);
    }

    // The map's button of a shop (scene data: ClassID, ShopID).
    private static PerShopShow ShopButton(int classID, int shopID)
    {
        // The object is named "Shop" plus class and id. Callers step a frame after these fields
        // are set, before clicking.
        var s = Game.Make<PerShopShow>("Shop" + classID + shopID);
        s.ClassID = classID;
        s.ShopID = shopID;
        return s;
    }

    // The rest of the day's frames pass: MainUpdate rolls the day over on the next frame.
    private static void NextDay()
    {
        // Same rollover as in the ship tests: forcing PerData[12] to DayCD ends the day on the
        // next frame.
        MainLoad.PerData[12] = MainLoad.DayCD.ToString();
        Engine.Step();
    }

    // Units of goods `id` left in a shop's "id|count" slots.
    private static int Left(List<string> shop, string id)
    {
        int n = 0;
        // Goods slots start at index 4. A "null" slot splits to "null" and never matches, so {..,
        // "1|5", "3|3", "null"} gives Left(shop, "1") = 5.
        for (int i = 4; i < shop.Count; i++)
            if (shop[i].Split('|')[0] == id) n += int.Parse(shop[i].Split('|')[1]);
        return n;
    }

    // A goods row held down for one frame (it acts on the press frame) and let go.
    private static void Press(Transform row)
    {
        var click = row.GetComponent<PerGoodsCanClick>();
        click.OnPointerDown(null);
        Engine.Step();
        click.OnPointerUp(null);
    }

    [Fact]
    public void BuyingAShopPaysItsPriceAndOpensItsPanel()
    {
        // 5000 coins cover the grain shop's 100 but not the meat shop.
        var buy = Scene<BuyShopPanel>(5000, out var ui);
        var sell = Game.Panel<ShopSellPanel>(ui);
        var grain = ShopButton(0, 0);
        var meat = ShopButton(0, 2);
        Engine.Step();

        Game.Click(meat, "OpenBT");
        Engine.Step(2);
        Assert.True(buy.gameObject.activeSelf);
        Assert.Equal("肉铺", Game.Text(buy, "Name"));
        Game.Click(buy, "BuyBT");
        Assert.Equal("银钱不足！", Game.LastTip());
        Assert.Equal(5000, Game.Coins());
        // Index 1 of a sell shop's data is its level, and "0" means not yet bought.
        Assert.Equal("0", MainLoad.ShopData_Sell_now[2][1]);

        // Back closes the buy panel, so the next shop button opens it fresh with the grain shop's
        // name.
        Game.Click(ui, "Back");
        Engine.Step();
        Assert.False(buy.gameObject.activeSelf);
        Game.Click(grain, "OpenBT");
        Engine.Step();
        Assert.Equal("粮铺", Game.Text(buy, "Name"));
        Game.Click(buy, "BuyBT");
        Assert.Equal("成功买下本店铺，经验值+100", Game.LastTip());
        Assert.Equal(4900, Game.Coins());
        // Buying sets the level to 1. One frame later the buy panel closes and the sell panel
        // opens with the shop's title.
        Assert.Equal("1", MainLoad.ShopData_Sell_now[0][1]);
        Engine.Step();
        Assert.False(buy.gameObject.activeSelf);
        Assert.True(sell.gameObject.activeSelf);
        Assert.Equal("粮铺", Game.Text(sell, "Title"));
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void SellShopUpgradesHiresStocksSellsAndPaysOnTheMap()
    {
        var sell = Scene<ShopSellPanel>(10000, out var ui);
        Game.Make<MainUpdate>();
        var grain = ShopButton(0, 0);
        // Grain shop bought at level 1, with the character at level 3, which caps the shop's
        // level.
        MainLoad.ShopData_Sell_now[0][1] = "1";
        MainLoad.PerData[2] = "3";
        MainLoad.PropHave.Add(new List<string> { "1", "5" });   // 小麦 40
        MainLoad.PropHave.Add(new List<string> { "4", "2" });   // 咸鱼, another shop's goods
        MainLoad.PropHave.Add(new List<string> { "3", "3" });   // 黄豆 80
        Engine.Step();
        Game.Click(grain, "OpenBT");
        Engine.Step(2);

        Game.Click(sell, "UpLvBT");
        // No fragments yet, so the first upgrade is refused.
        Assert.Equal("记忆碎片不足！", Game.LastTip());
        MainLoad.PerData[1] = "10";
        Game.Click(sell, "UpLvBT");
        Game.Click(sell, "UpLvBT");
        Assert.Equal("等级：3", Game.Text(sell, "Lv"));
        // Two upgrades cost 100 + 400 coins and 6 fragments (10 becomes 4).
        Assert.Equal(10000 - 100 - 400, Game.Coins());
        Assert.Equal("4", MainLoad.PerData[1]);
        Game.Click(sell, "UpLvBT");
        Assert.Equal("店铺等级无法超过角色等级！", Game.LastTip());
        Game.Click(sell, "AddManBT");
        // One more hand costs 100 coins.
        Assert.Equal("伙计：2(6)", Game.Text(sell, "manNum"));
        Assert.Equal(9500 - 100, Game.Coins());
        // Index 0 is the manager flag. The roll is retried up to 30 times, and the recruit button
        // hides once the manager joins.
        for (int i = 0; i < 30 && MainLoad.ShopData_Sell_now[0][0] != "1"; i++)
        {
            Game.Click(sell, "Manager/AddBT");
            Engine.Step(2);
        }
        Assert.Equal("1", MainLoad.ShopData_Sell_now[0][0]);
        Assert.False(Game.At(sell, "Manager/AddBT").gameObject.activeSelf);

        var content = Game.At(sell, "CanSelect/Viewport/Content");
        // Only grain goods 1 and 3 are listed; goods 4 belongs to another shop.
        Assert.Equal(2, content.childCount);
        Press(content.Find("1"));
        // One press moves a single unit into the first shop slot and takes it from PropHave (5
        // becomes 4).
        Assert.Equal("1|1", MainLoad.ShopData_Sell_now[0][4]);
        Assert.Equal("4", MainLoad.PropHave[0][1]);
        Engine.Step();
        Press(Game.At(sell, "Selected/Viewport/Content").Find("1"));
        // The Selected press returns that unit, and the slot reads "null" again.
        Assert.Equal("null", MainLoad.ShopData_Sell_now[0][4]);
        Assert.Equal("5", MainLoad.PropHave[0][1]);
        Press(content.Find("1"));
        Game.Click(sell, "FillBT");
        // FillBT stocks everything the shop can take. Goods 1 and 3 are used up and their PropHave
        // entries are removed, so only goods 4 stays.
        Assert.Equal(new[] { "1|5", "3|3", "null", "null" }, MainLoad.ShopData_Sell_now[0].GetRange(4, 4));
        Assert.Equal(new[] { "4" }, MainLoad.PropHave.ConvertAll(p => p[0]));
        Game.Click(sell, "OutBT");
        // OutBT empties the slots back into PropHave, so the three entries return. The stock is
        // then refilled before leaving.
        Assert.Equal(new[] { "null", "null", "null", "null" }, MainLoad.ShopData_Sell_now[0].GetRange(4, 4));
        Assert.Equal(3, MainLoad.PropHave.Count);
        Game.Click(sell, "FillBT");

        Game.Click(ui, "Back");
        // 1200 frames make one sales cycle, the value the sale countdown at index 3 is reset to.
        Engine.Step(1200);
        int wheat = 5 - Left(MainLoad.ShopData_Sell_now[0], "1"), beans = 3 - Left(MainLoad.ShopData_Sell_now[0], "3");
        Assert.Equal(4, wheat + beans);   // staff 2 + 2 a cycle
        // Each unit is floored: 40 × 164 / 100 = 65.6 gives 65 and 80 × 164 / 100 = 131.2 gives
        // 131.
        int takings = wheat * 65 + beans * 131;   // price x (100 + bonus 64) / 100
        // ShopGetCoinsTip[shop][2] holds the takings waiting on the map button.
        Assert.Equal(takings.ToString(), MainLoad.ShopGetCoinsTip[0][2]);
        long before = Game.Coins();
        // A frame passes so the map button can show its tip before it is clicked.
        Engine.Step();
        Game.Click(grain, "ShopGetCoinsTip");
        Assert.Equal(before + takings, Game.Coins());
        // Collecting pays the takings and sets the waiting amount back to "0".
        Assert.Equal("0", MainLoad.ShopGetCoinsTip[0][2]);
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void WorkshopResearchesAndUpgradesRecipesAndEarnsEvery1800Frames()
    {
        var tech = Scene<ShopTechPanel>(100000, out var ui);
        Game.Make<MainUpdate>();
        var theatre = ShopButton(1, 0);
        // Workshop level 4, with the character at 6, so one upgrade to 5 is allowed.
        MainLoad.ShopData_Tech_now[0][1] = "4";
        MainLoad.PerData[2] = "6";
        Engine.Step();
        Game.Click(theatre, "OpenBT");
        Engine.Step(3);
        var rows = Game.At(tech, "AllTuZhi/Viewport/Content");
        Assert.Equal(8, rows.childCount);
        // Recipe 4 needs shop level 5, so it shows its unlock tip until the upgrade.
        Transform song = rows.GetChild(0), folk = rows.GetChild(4);   // 小唱 (coins), 民谣 (fragments, shop Lv 5)
        Assert.Equal("民谣", Game.Text(folk, "Name"));
        Assert.True(Game.At(folk, "UnLockTip").gameObject.activeSelf);

        Game.Click(tech, "UpLvBT");
        Assert.Equal("记忆碎片不足！", Game.LastTip());
        MainLoad.PerData[1] = "30";
        Game.Click(tech, "UpLvBT");
        Assert.Equal("等级：5", Game.Text(tech, "Lv"));
        // The upgrade from 4 to 5 costs 16 fragments (30 becomes 14).
        Assert.Equal("14", MainLoad.PerData[1]);
        Engine.Step();
        Assert.True(Game.At(folk, "CreateBT").gameObject.activeSelf);
        Game.Click(folk, "CreateBT");
        // Recipes are kept as "index|level" in slot 4 + index, so recipe 4 lands in slot 8.
        // Creating it costs 8 fragments (14 becomes 6).
        Assert.Equal("4|1", MainLoad.ShopData_Tech_now[0][8]);
        Assert.Equal("6", MainLoad.PerData[1]);
        Game.Click(folk, "UpLvBT");
        Assert.Equal("4|2", MainLoad.ShopData_Tech_now[0][8]);
        long coins = Game.Coins();
        Game.Click(song, "UpLvBT");
        Assert.Equal("0|2", MainLoad.ShopData_Tech_now[0][4]);
        // Raising the coin recipe to level 2 costs 40 coins; its row label updates a frame later.
        Assert.Equal(coins - 40, Game.Coins());
        Engine.Step();
        Assert.Equal("Lv 2", Game.Text(song, "Lv"));

        Engine.Step(1800);
        // (staff 1 + 4) x recipes 15 + 15 + 17 + 20 + 31 (base + step x level, bonus 12%)
        Assert.Equal("490", MainLoad.ShopGetCoinsTip[8][2]);
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void BankLendsToNamedBorrowersAndCollectsWhenTheDaysRunOut()
    {
        var bank = Scene<ShopCoinsPanel>(0, out var ui);
        Game.Prefab<PerBill>("PerBill");
        Game.Make<MainUpdate>();
        var button = ShopButton(2, 0);
        // Bank bought at level 1. Its offer countdown at index 3 resets to 72000 after each offer.
        MainLoad.ShopData_Coins_now[1] = "1";
        Engine.Step(13);   // the first offer comes when the countdown of 60 runs out at 5 a frame
        Assert.Single(MainLoad.CoinsBill_now);
        Assert.Equal("72000", MainLoad.ShopData_Coins_now[3]);
        MainLoad.ShopData_Coins_now[3] = "0";   // the next 72000 / 5 frames pass
        Engine.Step();
        Assert.Equal(2, MainLoad.CoinsBill_now.Count);
        // A bill is [0] borrower, [1] state, [2] amount, [3] interest %, [4] risk, [5] days. State
        // "0" is an offer still waiting.
        foreach (var bill in MainLoad.CoinsBill_now)
        {
            Assert.Contains(RandName.XingName, x => bill[0].StartsWith(x));
            Assert.Equal("0", bill[1]);
        }
        Game.Click(button, "OpenBT");
        Engine.Step(3);
        var rows = Game.At(bank, "AllBill/Viewport/Content");
        Assert.Equal(2, rows.childCount);
        Assert.Empty(Engine.Errors);
        // NoBT drops the second offer, and the list is rebuilt with one row.
        Game.Click(rows.GetChild(1), "NoBT");
        Engine.Step(2);
        Assert.Single(MainLoad.CoinsBill_now);
        // The old row "1" lives to the end of the frame that rebuilds the list and reads its
        // removed bill once (as in Unity; left as is).
        Assert.Single(Engine.Errors);
        Engine.Errors.Clear();
        var row = rows.GetChild(0);
        var lent = MainLoad.CoinsBill_now[0];
        Assert.Equal(lent[0] + "借贷一笔！", Game.Text(row, "Info"));
        // Lending needs the full amount in coins. It stays an offer until the coins are there,
        // then takes them all (the balance returns to 0).
        Game.Click(row, "YesBT");
        Assert.Equal("银钱不足", Game.LastTip());
        Assert.Equal("0", lent[1]);
        int amount = int.Parse(lent[2]);
        FormulaData.AddOrRemoveCoins(amount, "A");
        Game.Click(row, "YesBT");
        Assert.Equal("1", lent[1]);
        Assert.Equal(0, Game.Coins());

        // Each day end takes one day off index 5 while the bill stays lent.
        int days = int.Parse(lent[5]);
        for (int d = 1; d <= days; d++)
        {
            Assert.Equal("1", lent[1]);
            NextDay();
        }
        Assert.Equal("0", lent[5]);
        // At 0 days the bill is either repaid ("2", GetBT) or defaulted ("3", GiveUpBT).
        Assert.Contains(lent[1], new[] { "2", "3" });
        Engine.Step();
        if (lent[1] == "2")
        {
            Assert.True(Game.At(row, "GetBT").gameObject.activeSelf);
            Game.Click(row, "GetBT");
            // Floor of a float product: one coin short at 30, 40 and 55% (left as is).
            Assert.InRange(Game.Coins(), amount * (100 + int.Parse(lent[3])) / 100 - 1, amount * (100 + int.Parse(lent[3])) / 100);
        }
        else
        {
            Assert.True(Game.At(row, "GiveUpBT").gameObject.activeSelf);
            Game.Click(row, "GiveUpBT");
            Assert.Equal(0, Game.Coins());
        }
        // Either way the bill is removed from the list once it is settled.
        Assert.DoesNotContain(lent, MainLoad.CoinsBill_now);
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void PawnshopTakesAPledgeGenuineIntoGoodsOrFakeForExperience()
    {
        var dang = Scene<ShopDangPanel>(0, out var ui);
        Game.Prefab<PerDang>("PerDang");
        Game.Make<MainUpdate>();
        var button = ShopButton(5, 0);
        // Pawnshop bought at level 1; its offer countdown at index 3 works like the bank's.
        MainLoad.ShopData_Dang_now[1] = "1";
        Engine.Step(13);   // the countdown of 60 runs out at 5 a frame
        Assert.Single(MainLoad.Dang_now);
        MainLoad.ShopData_Dang_now[3] = "0";   // the next 72000 / 5 frames pass
        Engine.Step();
        Assert.Equal(2, MainLoad.Dang_now.Count);
        // An offer is [0] customer, [1] goods id from DangPropID, and [2] percent of that goods'
        // price.
        foreach (var offer in MainLoad.Dang_now)
        {
            Assert.Contains(RandName.XingName, x => offer[0].StartsWith(x));
            Assert.Contains(int.Parse(offer[1]), MainLoad.DangPropID);
        }
        Game.Click(button, "OpenBT");
        Engine.Step(3);
        var rows = Game.At(dang, "AllDang/Viewport/Content");
        Assert.Equal(2, rows.childCount);
        Assert.Empty(Engine.Errors);
        Game.Click(rows.GetChild(1), "NoBT");
        Engine.Step(2);
        Assert.Single(MainLoad.Dang_now);
        Assert.Single(Engine.Errors);   // the old row "1" reads its removed offer once (left as is)
        Engine.Errors.Clear();

        var row = rows.GetChild(0);
        var pledge = MainLoad.Dang_now[0];
        Assert.Equal(pledge[0] + "要当一件“" + MainLoad.AllGoods[int.Parse(pledge[1])][0] + "”", Game.Text(row, "Info"));
        Game.Click(row, "YesBT");
        Assert.Equal("银钱不足！", Game.LastTip());
        Assert.Single(MainLoad.Dang_now);
        // Price is the goods' base price in AllGoods[id][1] times the offer percent / 100.
        int price = int.Parse(MainLoad.AllGoods[int.Parse(pledge[1])][1]) * int.Parse(pledge[2]) / 100;
        FormulaData.AddOrRemoveCoins(50000, "A");
        string exp = MainLoad.PerData[3];
        // 50000 covers the price. The offer is removed whichever way the pledge turns out.
        Game.Click(row, "YesBT");
        Assert.InRange(50000 - Game.Coins(), price - 1, price);   // floor of a float product
        Assert.Empty(MainLoad.Dang_now);
        // A fake gives no goods and +10 experience in PerData[3]. A genuine pledge gives one unit
        // into PropHave, +5 experience and a tip of "id|1".
        if (Game.LastTip() == "此物为赝品，经验值+10")
        {
            Assert.Empty(MainLoad.PropHave);
            Assert.Equal(int.Parse(exp) + 10, int.Parse(MainLoad.PerData[3]));
        }
        else
        {
            Assert.Equal(pledge[1] + "|1", Game.LastTip());
            Assert.Equal(new[] { pledge[1], "1" }, MainLoad.PropHave[0]);
            Assert.Equal(int.Parse(exp) + 5, int.Parse(MainLoad.PerData[3]));
        }
    }

    [Fact]
    public void InnRoomsRiseToTheInnLevelAndPayWithItsIncomeBonus()
    {
        var hotel = Scene<ShopHotelPanel>(5000, out var ui);
        // The eight room rows come from prefabs named AllRoom/1 to AllRoom/8.
        for (int i = 1; i <= 8; i++) Game.Prefab<PerRoom>("AllRoom/" + i);
        Game.Make<MainUpdate>();
        var button = ShopButton(3, 0);
        // Inn level 1, character 2, 10 fragments: enough for one inn upgrade.
        MainLoad.ShopData_Hotel_Now[1] = "1";
        MainLoad.PerData[2] = "2";
        MainLoad.PerData[1] = "10";
        Engine.Step();
        Game.Click(button, "OpenBT");
        Engine.Step(3);
        var rows = Game.At(hotel, "AllRoom/Viewport/Content");
        Assert.Equal(8, rows.childCount);
        Transform one = rows.Find("1"), two = rows.Find("2");
        Assert.True(Game.At(two, "UnLockTip").gameObject.activeSelf);

        // A room's level cannot pass the inn level, so at inn level 1 room 1 stays "1|1".
        Game.Click(one, "UpLvBT");
        Assert.Equal("请升级客栈等级！", Game.LastTip());
        Assert.Equal("1|1", MainLoad.ShopData_Hotel_Now[4]);
        Game.Click(hotel, "UpLvBT");
        Assert.Equal("等级：2", Game.Text(hotel, "Lv"));
        // Inn level 2 raises the income bonus to 6% and unlocks room 2.
        Assert.Equal("收入加成：6%", Game.Text(hotel, "SellPrice"));
        Engine.Step();
        Assert.True(Game.At(two, "UpLvBT").gameObject.activeSelf);
        Game.Click(one, "UpLvBT");
        Game.Click(two, "UpLvBT");
        // Rooms are kept as "room|level" from slot 4 on.
        Assert.Equal(new[] { "1|2", "2|2" }, MainLoad.ShopData_Hotel_Now.GetRange(4, 2));
        // The inn upgrade costs 1200, room 1 costs 500 and room 2 costs 1000.
        Assert.Equal(5000 - 1200 - 500 - 1000, Game.Coins());
        Assert.Equal("Lv2", Game.Text(two, "Lv"));

        Engine.Step(1800);
        // rooms (20 + 2 x 2) and (30 + 2 x 2), x staff 1 + 2, x (100 + 6) / 100, each floored
        Assert.Equal("184", MainLoad.ShopGetCoinsTip[14][2]);
        Engine.Step();
        Game.Click(button, "ShopGetCoinsTip");
        Assert.Equal(2300 + 184, Game.Coins());
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void WorkshopRecruitRollsAgainstTheWorkshopsOwnChance()
    {
        var tech = Scene<ShopTechPanel>(0, out var ui);
        Game.Make<MainUpdate>();
        var tavern = ShopButton(1, 1);
        MainLoad.ShopData_Tech_now[1][1] = "1";
        // The two chances are set to opposite extremes, so a certain success shows the roll reads
        // AllShopData_Tech at index 8.
        MainLoad.AllShopData_Tech[1][8] = "100";   // the workshop's chance: sure
        MainLoad.AllShopData_Sell[1][8] = "0";     // the fish shop's: never
        Engine.Step();
        Game.Click(tavern, "OpenBT");
        Engine.Step(2);
        Game.Click(tech, "Manager/AddBT");
        Engine.Step();
        Assert.Equal("招募掌柜成功！", Game.LastTip());
        Assert.Equal("1", MainLoad.ShopData_Tech_now[1][0]);
        Assert.False(Game.At(tech, "Manager/AddBT").gameObject.activeSelf);
    }

    [Fact]
    public void AForecastOnAShopsGoodsScalesOnlyThatShopsSales()
    {
        Game.Start();
        Game.Make<MainUpdate>();
        MainLoad.KnowEffctForGoods = new List<int> { 0, 150, 10 };   // grain at 150%
        foreach (int shop in new[] { 0, 1 })
        {
            MainLoad.ShopData_Sell_now[shop][1] = "1";
            // Index 3 at 0 makes both shops sell on the next frame.
            MainLoad.ShopData_Sell_now[shop][3] = "0";
        }
        MainLoad.ShopData_Sell_now[0][4] = "0|1";   // 粟米 20
        MainLoad.ShopData_Sell_now[1][4] = "4|1";   // 咸鱼 60
        Engine.Step();
        Assert.Equal("36", MainLoad.ShopGetCoinsTip[0][2]);   // 20 x 120% x 150%
        Assert.Equal("72", MainLoad.ShopGetCoinsTip[1][2]);   // 60 x 120%
        Assert.Equal("null", MainLoad.ShopData_Sell_now[0][4]);
        // After the sale the slot is empty and the countdown is back at 1200.
        Assert.Equal("1200", MainLoad.ShopData_Sell_now[0][3]);
    }

    [Fact]
    public void LentBillsEndByTheirRiskOffersWaitAndNewOffersStopAtTheCap()
    {
        Game.Start();
        Game.Make<MainUpdate>();
        Engine.Step();
        // 甲 has risk 0 and 乙 risk 200, both lent; 丙 is an unaccepted offer.
        MainLoad.CoinsBill_now.Add(new List<string> { "甲", "1", "1000", "20", "0", "1" });
        MainLoad.CoinsBill_now.Add(new List<string> { "乙", "1", "1000", "20", "200", "2" });
        MainLoad.CoinsBill_now.Add(new List<string> { "丙", "0", "1000", "20", "0", "1" });
        NextDay();
        // After one day 甲 is repaid ("2") and 乙, with a day left, is still lent.
        Assert.Equal(new[] { "2", "1", "0" }, MainLoad.CoinsBill_now.ConvertAll(b => b[1]));
        NextDay();
        // 乙 defaults ("3"), while 丙's offer keeps its day count and waits.
        Assert.Equal(new[] { "2", "3", "0" }, MainLoad.CoinsBill_now.ConvertAll(b => b[1]));
        Assert.Equal("1", MainLoad.CoinsBill_now[2][5]);

        while (MainLoad.CoinsBill_now.Count < MainLoad.ConisBillNumMax) FormulaData.CreateConisBill();
        while (MainLoad.Dang_now.Count < MainLoad.DangNumMax) FormulaData.CreateDangData();
        MainLoad.ShopData_Coins_now[1] = "1";
        MainLoad.ShopData_Coins_now[3] = "0";
        MainLoad.ShopData_Dang_now[1] = "1";
        MainLoad.ShopData_Dang_now[3] = "0";
        // With both lists at their cap of 10, a zero countdown adds no new entry, but it still
        // resets to 72000.
        Engine.Step();
        Assert.Equal(10, MainLoad.CoinsBill_now.Count);
        Assert.Equal(10, MainLoad.Dang_now.Count);
        Assert.Equal("72000", MainLoad.ShopData_Coins_now[3]);
        Assert.Equal("72000", MainLoad.ShopData_Dang_now[3]);
    }
}
