// Jobs 3, 4, 5, 6 and 32: the main screen's day cycle and shop income, the guide, the panels and
// tips, the main buttons and map, and the camera and screen scale.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// The tests build only the scene objects a screen's scripts look up, then check MainLoad's statics
/// and the shown texts frame by frame.
/// </summary>
public class MainScreenTests
{
    // A child object of parent carrying a new T, as the scene holds it.
    private static T Add<T>(Component parent, string path) where T : Component => Game.At(parent, path).gameObject.AddComponent<T>();

    [Fact]
    public void TheGuideWalksFromTheLetterThroughTradeAndTheFirstShopToItsEnd()
    {
        // No GuidOrder is set, so the guide runs from its first step.
        Game.Start();
        Game.Prefab<PerNomalGuid>("AllNPC/NewGauid/0");
        Game.Prefab<PerTraderGuid>("AllNPC/NewGauid/1");
        // TradeID is set on the prefab asset's own component, so the copies made from it carry
        // TradeID 1.
        Game.Prefab<PerTraderGuid>("AllNPC/NewGauid/2").TradeID = 1;
        Game.Prefab<PerGoodsCanClick>("AllGoods/click/0");
        var canvas = new GameObject("Canvas");
        canvas.AddComponent<AutoScaleUI>();
        var panels = Add<PanelUI>(canvas.transform, "PanelUI");
        var letter = Game.Panel<LetterPanel>(panels, "LetterPanel", typeof(LetterPanelA), typeof(LetterPanelB), typeof(LetterPanelC));
        var trade = Game.Panel<TradePanel>(panels, "TradePanel", typeof(TradeInfoPanel), typeof(TradeProcessPanel), typeof(TradeEndPanel));
        var buy = Game.Panel<BuyShopPanel>(panels, "BuyShopPanel");
        var sell = Game.Panel<ShopSellPanel>(panels, "ShopSellPanel");
        var guide = Add<GuidUI>(canvas.transform, "GuidUI");
        var camera = new GameObject("Main Camera");
        var npcs = Add<NPCSceneShow>(camera.transform, "NPCSceneShow");
        var map = Add<MapUI>(camera.transform, "MapUI");
        // Building "0" on the map is hidden before PerShopShow and its guide hint are added.
        var shopObj = Game.At(map, "0").gameObject;
        shopObj.SetActive(false);
        shopObj.AddComponent<PerShopShow>();
        var tipShop = Add<GuidShop>(shopObj.transform, "Guid");
        Engine.Step();
        // The guide opens on step "-2" and shows its own Back cover over the screen.
        Assert.True(Game.At(guide, "-2").gameObject.activeSelf);
        Assert.True(Game.At(guide, "Back").gameObject.activeSelf);

        Game.Click(guide, "-2/SureBT");
        // The first guide step gives 500 coins.
        Assert.Equal(500, Game.Coins());
        Game.Click(guide, "-1/SureBT");
        // Leaving step "-1" sets GuidOrder to 0, the first of the numbered steps.
        Assert.Equal(0, MainLoad.GuidOrder);
        Engine.Step();
        var man = npcs.transform.Find("Nomal").GetChild(0);
        Assert.True(Game.At(man, "UI").gameObject.activeSelf);
        Game.Click(man, "UI/BT");
        Engine.Step(2);
        Game.Click(letter.transform, "PanelA/SureBT");
        // 301 frames let the 300-frame letter finish, and the guide moves to step 3.
        Engine.Step(301);
        Assert.Equal(3, MainLoad.GuidOrder);
        Game.Click(letter.transform, "PanelC/GetBT");
        Assert.Equal(4, MainLoad.GuidOrder);
        // The letter pays 15 coins: 500 + 15 = 515.
        Assert.Equal(515, Game.Coins());
        Engine.Step(2);

        var seller = npcs.transform.Find("Trader").GetChild(0);
        // The first trader of the guide is marked "卖".
        Assert.Equal("卖", Game.Text(seller, "UI/0/Tip"));
        Game.Click(seller, "UI/0");
        Engine.Step(2);
        Game.Click(trade.transform, "PanelA/SureBT");
        Assert.Equal(6, MainLoad.GuidOrder);
        Engine.Step(300);
        Assert.Equal(7, MainLoad.GuidOrder);
        // Buying gives 10 of goods 0.
        Game.Click(trade.transform, "PanelC/BuyBT");
        Assert.Equal(8, MainLoad.GuidOrder);
        Assert.Equal("0|10", MainLoad.PropHave[0][0] + "|" + MainLoad.PropHave[0][1]);
        // The cost of 10 goods must fall between 100 and 199: 516 − 200 = 316 and 515 − 100 = 415.
        Assert.InRange(Game.Coins(), 516 - 200, 515 - 100);
        Engine.Step(2);

        var buyer = npcs.transform.Find("Trader").GetChild(0);
        Assert.Equal("买", Game.Text(buyer, "UI/0/Tip"));
        Game.Click(buyer, "UI/0");
        Engine.Step(2);
        Game.Click(trade.transform, "PanelA/SureBT");
        Engine.Step(300);
        Assert.Equal(11, MainLoad.GuidOrder);
        Game.Click(trade.transform, "PanelC/SellBT");
        Assert.Equal(12, MainLoad.GuidOrder);
        // The buyer takes 5 of the 10, leaving 5.
        Assert.Equal("5", MainLoad.PropHave[0][1]);
        Engine.Step(2);
        // The guide panel now shows step 12 and hides step 11.
        Assert.True(Game.At(guide, "12").gameObject.activeSelf);
        Assert.False(Game.At(guide, "11").gameObject.activeSelf);

        Assert.True(Game.At(tipShop, "GuidTipA").gameObject.activeSelf);
        Game.Click(shopObj.transform, "OpenBT");
        Assert.Equal(13, MainLoad.GuidOrder);
        Engine.Step(2);
        Game.Click(buy.transform, "BuyBT");
        Assert.Equal(14, MainLoad.GuidOrder);
        Engine.Step(2);
        // FillBT before any goods are picked leaves the 5 goods untouched and the guide where it
        // was.
        Game.Click(sell.transform, "FillBT");
        Assert.Equal("5", MainLoad.PropHave[0][1]);
        var goods = Game.At(sell.transform, "CanSelect/Viewport/Content").GetChild(0).GetComponent<PerGoodsCanClick>();
        // The goods are pressed and held for one frame before release, which picks them.
        goods.OnPointerDown(null);
        Engine.Step();
        goods.OnPointerUp(null);
        Assert.Equal(15, MainLoad.GuidOrder);
        Game.Click(sell.transform, "FillBT");
        Assert.Equal(16, MainLoad.GuidOrder);
        // The picked goods fill the shop's first slot [4] as "0|5", and PropHave empties.
        Assert.Equal("0|5", MainLoad.ShopData_Sell_now[0][4]);
        Assert.Empty(MainLoad.PropHave);
        Engine.Step();
        // Back at step 16 is allowed and ends the guide at 17.
        Game.Click(panels, "Back");
        Assert.Equal(17, MainLoad.GuidOrder);
        Engine.Step(2);
        Assert.False(guide.gameObject.activeSelf);
        Assert.False(tipShop.gameObject.activeSelf);
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void TakingTheLettersFivefoldRewardByAdAlsoMovesTheGuideOnToTheTraders()
    {
        Game.Start();
        Game.Make<MainUpdate>();
        var panels = Game.Make<PanelUI>();
        var letter = Game.Panel<LetterPanel>(panels, "LetterPanel", typeof(LetterPanelA), typeof(LetterPanelB), typeof(LetterPanelC));
        // Sets the guide step and a letter worth 15 coins, the way the guide's first letter
        // starts.
        MainLoad.GuidOrder = 1;
        MainLoad.NormalData_Now = new List<string> { "newguid0", "0", "15", "0" };
        MainLoad.isOpenLetterPanel = true;
        Engine.Step(2);
        Game.Click(letter.transform, "PanelA/SureBT");
        Engine.Step(301);
        Game.Click(letter.transform, "PanelC/DoubleBT");
        Engine.Step();
        // DoubleBT pays five times: 5 × 15 = 75.
        Assert.Equal(75, Game.Coins());
        Assert.False(MainLoad.isOpenLetterPanel);
        // The guide jumps to step 4, just as it does after GetBT.
        Assert.Equal(4, MainLoad.GuidOrder);
    }

    [Fact]
    public void ADayRollsOverAfterDayCDFramesWhileShopsSellAndTheBankAndPawnshopFillUp()
    {
        Game.Start();
        // Shop 0 has a price of 1200 and goods "0|2" and "1|1" in slots [4] and [5]. The later
        // asserts expect the slots to be emptied by the day's sales.
        MainLoad.ShopData_Sell_now[0] = new List<string> { "0", "1", "1", "1200", "0|2", "1|1", "null", "null" };
        MainLoad.ShopData_Coins_now[1] = "1";
        MainLoad.ShopData_Dang_now[1] = "1";
        MainLoad.PerData[1] = "7";
        // A bill row whose [1] and [5] the rollover changes: [1] goes from 1 to 2 and [5] from 1
        // to 0, and a second row with [1] at "0" is added.
        MainLoad.CoinsBill_now.Add(new List<string> { "张三", "1", "3000", "20", "0", "1" });
        // A ship row whose [2] and [3] the rollover lowers from 12 to 7 and from 2 to 1.
        MainLoad.ShipHave_now.Add(new List<string> { "0", "1", "12", "2", "0", "null", "null", "null", "null", "null", "null", "null", "null" });
        var offers = MainLoad.HaoMenTrade_now;
        var top = Game.Make<TopUI>();
        var state = Game.Make<StateTipUI>();
        Game.Make<MainUpdate>();
        // After exactly DayCD frames the day has not rolled over yet, and the noble-house offers
        // are still the same list.
        Engine.Step(MainLoad.DayCD);
        Assert.Equal("第1天", Game.Text(top, "PlayerLv/Days"));
        Assert.Same(offers, MainLoad.HaoMenTrade_now);
        // The flag is cleared so that the next frame's rollover can be seen setting it again.
        MainLoad.isSaveData = false;
        Engine.Step();
        // PerData[4] holds the day count.
        Assert.Equal("2", MainLoad.PerData[4]);
        Assert.True(MainLoad.isSaveData);
        // TopUI shows the new day one frame after the rollover.
        Engine.Step();
        Assert.Equal("第2天", Game.Text(top, "PlayerLv/Days"));
        Assert.Equal("Lv 1", Game.Text(top, "PlayerLv/Lv"));
        Assert.Equal("7", Game.Text(top, "Memory/Num"));
        Assert.Equal(FormulaData.coinsNumShow(), Game.Text(top, "Conis/Num"));
        // three sales of two goods at price +20%: 2 * 24 + 48
        Assert.Equal("96", MainLoad.ShopGetCoinsTip[0][2]);
        Assert.Equal(new[] { "null", "null", "null", "null" }, MainLoad.ShopData_Sell_now[0].GetRange(4, 4));
        Assert.Equal(new[] { "2", "0" }, new[] { MainLoad.CoinsBill_now[0][1], MainLoad.CoinsBill_now[0][5] });
        Assert.Equal("0", MainLoad.CoinsBill_now[1][1]);
        Assert.Single(MainLoad.Dang_now);
        // This rollover replaces the noble-house offer list with a new one.
        Assert.NotSame(offers, MainLoad.HaoMenTrade_now);
        Assert.Equal(new[] { "7", "1" }, MainLoad.ShipHave_now[0].GetRange(2, 2));
        // At level 1 the player icon is the first prefab, "0".
        Assert.Equal("0(Clone)", Game.At(top, "PlayerLv/Show").GetChild(0).name);
        MainLoad.GuidOrder = 100;
        Game.Click(top, "SetBT");
        Game.Click(top, "PlayerLv");
        Assert.True(MainLoad.isOpenSetPanel && MainLoad.isOpenPlayerDataPanel);
        // StateTip stays hidden when no market is running.
        Assert.False(Game.At(state, "StateTip").gameObject.activeSelf);
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void TheForecastOfTheShopsGoodsScalesItsTakingsOnItsDayAndShowsItsEvent()
    {
        Game.Start();
        // The price is 0, so the takings come only from the goods' own value.
        MainLoad.ShopData_Sell_now[0] = new List<string> { "0", "1", "1", "0", "0|2", "1|1", "null", "null" };
        // One forecast row, whose effect becomes KnowEffctForGoods on the next rollover.
        MainLoad.KnowData_now = new List<List<string>> { new List<string> { "2", "150", "0", "20" } };
        // Sets the day counter to DayCD, so the very next frames roll the day over.
        MainLoad.PerData[12] = MainLoad.DayCD.ToString();
        var state = Game.Make<StateTipUI>();
        Game.Make<MainUpdate>();
        Engine.Step(2);
        // The forecast acts on goods 0 at 130% and lasts 20.
        Assert.Equal(new List<int> { 0, 130, 20 }, MainLoad.KnowEffctForGoods);
        // price +20% and forecast 130%: 2 * floor(31.2) + floor(62.4)
        Assert.Equal("124", MainLoad.ShopGetCoinsTip[0][2]);
        // The forecast's event text from AllKnowData[0][5] is shown in StateTip.
        Assert.True(Game.At(state, "EventTip").gameObject.activeSelf);
        Assert.Equal(MainLoad.AllKnowData[0][5], Game.Text(state, "EventTip/Text"));
    }

    [Fact]
    public void AWorkshopPaysForEachLearntRecipeAndTheInnForEachRoomItsLevelOpens()
    {
        Game.Start();
        // Workshop 0 is set to level 1 and its stored takings [3] to 0.
        MainLoad.ShopData_Tech_now[0][1] = "1";
        MainLoad.ShopData_Tech_now[0][3] = "0";
        // The inn gets the same setup: level 1 in [1] and takings reset in [3].
        MainLoad.ShopData_Hotel_Now[1] = "1";
        MainLoad.ShopData_Hotel_Now[3] = "0";
        Game.Make<MainUpdate>();
        Engine.Step();
        // recipes 0-3 at level 1, +4%, 5 staff: 5 * (12 + 14 + 16 + 18)
        Assert.Equal("300", MainLoad.ShopGetCoinsTip[8][2]);
        // The workshop's stored takings show 1800 after one frame, while the tip shows 300.
        Assert.Equal("1800", MainLoad.ShopData_Tech_now[0][3]);
        // only room type 1 opens at inn level 1: (20 + 2) * 3 staff, raised by the inn's income bonus
        Assert.Equal("68", MainLoad.ShopGetCoinsTip[14][2]);
        Assert.Equal("1800", MainLoad.ShopData_Hotel_Now[3]);
    }

    [Fact]
    public void PauseHoldsTheDayAndAMarketSpeedsTheShopsAndCountsItsDaysDown()
    {
        Game.Start();
        // A shop priced 100 with goods "0|9". The price drops while the market runs.
        MainLoad.ShopData_Sell_now[0] = new List<string> { "0", "1", "1", "100", "0|9", "null", "null", "null" };
        // Day 2, a market with two days left, and a day counter 10 frames short of DayCD.
        MainLoad.PerData[4] = "2";
        MainLoad.PerData[11] = "2";
        MainLoad.PerData[12] = (MainLoad.DayCD - 10).ToString();
        var offers = MainLoad.HaoMenTrade_now;
        var state = Game.Make<StateTipUI>();
        Game.Make<MainUpdate>();
        MainLoad.isGamePause = true;
        Engine.Step(20);
        // While paused, neither the day counter nor the shop price moves.
        Assert.Equal((MainLoad.DayCD - 10).ToString(), MainLoad.PerData[12]);
        Assert.Equal("100", MainLoad.ShopData_Sell_now[0][3]);
        Assert.Equal("集市剩余2天", Game.Text(state, "StateTip/Text"));
        MainLoad.isGamePause = false;
        Engine.Step(10);
        // Ten unpaused frames bring the price from 100 down to 80.
        Assert.Equal("80", MainLoad.ShopData_Sell_now[0][3]);
        Engine.Step(2);
        // Two more frames finish the day: it becomes day 3 and the market has one day left.
        Assert.Equal("3", MainLoad.PerData[4]);
        Assert.Equal("1", MainLoad.PerData[11]);
        Assert.Equal("集市剩余1天", Game.Text(state, "StateTip/Text"));
        // Unlike the rollover in the day test above, this one keeps the same offer list.
        Assert.Same(offers, MainLoad.HaoMenTrade_now);
    }

    [Fact]
    public void DailyLimitsComeBackOnceWhenTheCalendarDateChanges()
    {
        Game.Start();
        // Yesterday's leftovers: PerData[8] at 3, [16] at 0 and [5] at 4. A new date resets them.
        MainLoad.PerData[8] = "3";
        MainLoad.PerData[16] = "0";
        MainLoad.PerData[5] = "4";
        Game.Make<MainUpdate>();
        Engine.Step();
        // Reset values: [5] to 0, [8] to 20 and [16] to 5.
        Assert.Equal(new[] { "0", "20", "5" }, new[] { MainLoad.PerData[5], MainLoad.PerData[8], MainLoad.PerData[16] });
        string today = DateTime.Now.Year + "|" + DateTime.Now.Month + "|" + DateTime.Now.Day;
        // The date is stored as year|month|day, without zero padding.
        Assert.Equal(today, MainLoad.PerData[6]);
        MainLoad.PerData[8] = "3";
        // With the date unchanged, 601 frames later the plays are not refilled.
        Engine.Step(601);
        Assert.Equal("3", MainLoad.PerData[8]);
    }

    [Fact]
    public void OpenFlagsShowTheirPanelsAndBackClosesThemAllAndEndsThePause()
    {
        Game.Start();
        MainLoad.GuidOrder = 100;
        var panels = Game.Make<PanelUI>();
        var cricket = Game.Panel<XiShuaiPanel>(panels, "XishuaiPanel", typeof(XiShuaiPanelA), typeof(XiShuaiPanelB), typeof(XiShuaiPanelC));
        var set = Game.Panel<SetPanel>(panels, "SetPanel");
        Engine.Step();
        // Back is hidden while no panel is open.
        Assert.False(Game.At(panels, "Back").gameObject.activeSelf);
        MainLoad.isOpenXishuaiPanel = true;
        MainLoad.isOpenSetPanel = true;
        MainLoad.isGamePause = true;
        Engine.Step();
        Assert.True(cricket.gameObject.activeSelf && set.gameObject.activeSelf);
        // An opened panel starts on its PanelA, with PanelB closed.
        Assert.True(Game.At(cricket.transform, "PanelA").gameObject.activeSelf);
        Assert.False(Game.At(cricket.transform, "PanelB").gameObject.activeSelf);
        Assert.True(Game.At(panels, "Back").gameObject.activeSelf);
        // An open panel sets isOpenUI, and here the pause is kept as it was set.
        Assert.True(MainLoad.isOpenUI && MainLoad.isGamePause);
        Game.Click(panels, "Back");
        Engine.Step();
        // One Back closes every open panel, hides itself and ends both isOpenUI and the pause.
        Assert.False(cricket.gameObject.activeSelf || set.gameObject.activeSelf);
        Assert.False(Game.At(panels, "Back").gameObject.activeSelf);
        Assert.False(MainLoad.isOpenUI || MainLoad.isGamePause);
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void BackIsHeldByIsNoCloseAndByTheGuideBeforeStep16()
    {
        Game.Start();
        var panels = Game.Make<PanelUI>();
        Engine.Step();
        MainLoad.isOpenSetPanel = true;
        // While GuidOrder is 15, Back does nothing.
        MainLoad.GuidOrder = 15;
        Game.Click(panels, "Back");
        Assert.True(MainLoad.isOpenSetPanel);
        MainLoad.GuidOrder = 100;
        // isNoClose also holds Back, even after the guide is over.
        MainLoad.isNoClose = true;
        Game.Click(panels, "Back");
        Assert.True(MainLoad.isOpenSetPanel);
        MainLoad.isNoClose = false;
        Game.Click(panels, "Back");
        Assert.False(MainLoad.isOpenSetPanel);
    }

    [Fact]
    public void QueuedTipsShowOneEvery16FramesEachThroughItsOwnPrefab()
    {
        Game.Start();
        Game.Prefab<TextTip>("TipShow/TextTip");
        Game.Prefab<CoinsTip>("TipShow/CoinsTip");
        Game.Prefab<MemoryTip>("TipShow/MemoryTip");
        Game.Prefab<PropTip>("TipShow/PropTip");
        Game.Prefab<UpLvTip>("TipShow/UpLvTip");
        Game.Make<AutoScaleUI>();
        var panels = Game.Make<PanelUI>();
        MainLoad.PerData[2] = "2";
        // A level-up tip whose text reads 3 is queued while the level is still 2.
        foreach (var tip in new[] { "0|好", "1|坏", "2|500", "3|7", "4|3|15", "5|20", "6|3", "8|暴击" })   // a level-3 tip queued at level 2
            MainLoad.TipShow.Add(new List<string> { tip.Substring(0, 1), tip.Substring(2) });
        var checks = new Action<Transform>[]
        {
            t => Assert.Equal("好", Game.Text(t, "Text")),
            t => Assert.Equal(new Color(0.7f, 0, 0), Game.At(t, "Text").GetComponent<Text>().color),
            t => Assert.Equal("500", Game.Text(t, "Num")),
            t => Assert.Equal("7", Game.Text(t, "Num")),
            t => Assert.Equal("15", Game.Text(t, "3(Clone)/Num")),
            t => Assert.Equal("经验值+20", Game.Text(t, "Text")),
            t => Assert.Equal("等级成功升至3级 “瓦肆”已解锁", Game.Text(t, "Panel/Lv") + " " + Game.Text(t, "UnlockTip")),
            t => Assert.Equal(new Color(1, 1, 0), Game.At(t, "Text").GetComponent<Text>().color),
        };
        Transform last = null;
        for (int i = 0; i < checks.Length; i++)
        {
            // The first tip shows after one frame. Each later one shows 16 frames after the last,
            // counting the frame taken for each check.
            Engine.Step(i == 0 ? 1 : 15);
            last = panels.transform.GetChild(panels.transform.childCount - 1);
            // The tip being shown has just been taken off the queue, so 8 tips leave 7 − i behind.
            Assert.Equal(7 - i, MainLoad.TipShow.Count);
            // One more frame lets the new tip fill in its texts before they are checked.
            Engine.Step();
            checks[i](last);
        }
        Assert.Equal(new Vector3(1, 1, 1), last.localScale);
        Assert.Equal(4, MainLoad.UIAudioID);
        Engine.Step(89);
        // The last tip is still there after 89 more frames and is destroyed on the next.
        Assert.False(last == null);
        Engine.Step();
        Assert.True(last == null);
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void ShowAnimeFadesInOnEnableAndBSizesItsBackToTheText()
    {
        Game.Start();
        var a = new GameObject("A");
        // Both objects are made inactive first, so enabling them below shows the animation's first
        // frame.
        a.SetActive(false);
        a.AddComponent<ShowAnimeA>().ColorA = 0.5f;
        var b = new GameObject("B");
        b.SetActive(false);
        b.AddComponent<ShowAnimeB>().ColorA = 0.8f;
        // B's back is sized from this text size.
        b.transform.Find("Text").GetComponent<RectTransform>().sizeDelta = new Vector2(200, 30);
        a.SetActive(true);
        b.SetActive(true);
        Assert.Equal(0.5f, a.GetComponent<Image>().color.a);
        Assert.Equal(0.8f, b.GetComponent<Image>().color.a);
        Assert.Equal(1f, b.transform.Find("Text").GetComponent<Text>().color.a);
        // Enabling the animation sets UIAudioID to 3.
        Assert.Equal(3, MainLoad.UIAudioID);
        Engine.Step(6);
        // Six frames later B's back is the text size plus (40, 20): 200 + 40 = 240 and 30 + 20 =
        // 50.
        Assert.Equal(new Vector2(240, 50), b.GetComponent<RectTransform>().sizeDelta);
        Assert.Equal(new Vector2(100, 100), a.GetComponent<RectTransform>().sizeDelta);
    }

    // A building on the map: a hidden PerShopShow (scene data ClassID, ShopID) with its PerBuildShow art.
    private static PerShopShow Shop(MapUI map, string name, int classId, int shopId)
    {
        // The building object is hidden before PerShopShow is added, and the test expects the
        // script to show it only once the player's level allows.
        var go = Game.At(map, name).gameObject;
        go.SetActive(false);
        var shop = go.AddComponent<PerShopShow>();
        shop.ClassID = classId;
        shop.ShopID = shopId;
        var art = Add<PerBuildShow>(go.transform, "Build");
        // PerBuildShow takes its IDs as strings, while PerShopShow takes ints.
        art.ClassID = classId.ToString();
        art.ShopID = shopId.ToString();
        return shop;
    }

    [Fact]
    public void MainButtonsOpenTheirPanelsAndTheMapShowsAndOpensShopsByLevel()
    {
        Game.Start();
        MainLoad.GuidOrder = 100;
        var canvas = new GameObject("Canvas");
        var panels = Add<PanelUI>(canvas.transform, "PanelUI");
        var memory = Game.Panel<GetMemoryPanel>(panels, "GetMemoryPanel");
        var main = Add<MainUI>(canvas.transform, "MainUI");
        var top = Add<AllTopBT>(canvas.transform, "AllTopBT");
        var events = Add<AllTimeEvents>(canvas.transform, "AllTimeEvents");
        var map = Game.Make<MapUI>();
        var grain = Shop(map, "0", 0, 0);
        var fish = Shop(map, "1", 0, 1);
        // 600 coins, the amount the top-button and building hints below are checked against.
        FormulaData.AddOrRemoveCoins(600, "A");
        Engine.Step(2);
        // At level 1 only the grain shop (class 0, shop 0) is shown.
        Assert.True(grain.gameObject.activeSelf);
        Assert.False(fish.gameObject.activeSelf);
        Assert.Equal("粮铺", Game.Text(grain, "OpenBT/Text"));
        // Before the shop is bought its art child is named "0--1". After ShopData_Sell_now[0][1]
        // is set to 3 it is named "0-1".
        Assert.Equal("0--1", grain.transform.Find("Build").GetChild(0).name);
        Assert.True(Game.At(grain, "ActTip").gameObject.activeSelf);
        Assert.True(Game.At(main, "KnowBT/Tip").gameObject.activeSelf);
        Assert.True(Game.At(top, "DaySignBT").gameObject.activeSelf);
        Assert.True(Game.At(top, "DouXishuaiBT/Tip").gameObject.activeSelf);
        Assert.False(Game.At(top, "MarketBT/Tip").gameObject.activeSelf);

        MainLoad.PerData[2] = "2";
        // 21 frames are enough for the map and buttons to pick up the new level.
        Engine.Step(21);
        Assert.True(fish.gameObject.activeSelf);
        Assert.Equal("鱼行", Game.Text(fish, "OpenBT/Text"));
        Assert.True(Game.At(main, "SkillBT/Tip").gameObject.activeSelf);
        Game.Click(fish, "OpenBT");
        Assert.True(MainLoad.isOpenBuyShopPanel);
        // The click stores the shop as [class, shop].
        Assert.Equal(new List<int> { 0, 1 }, MainLoad.Shop_Class_ID_Click);
        Game.Click(panels, "Back");

        MainLoad.ShopData_Sell_now[0][1] = "3";
        MainLoad.ShopGetCoinsTip[0][2] = "30";
        Engine.Step(2);
        Assert.Equal("0-1", grain.transform.Find("Build").GetChild(0).name);
        Assert.True(Game.At(grain, "ShopGetCoinsTip").gameObject.activeSelf);
        // The bought shop's label gets a red "空" mark, and a click opens ShopSellPanel instead of
        // BuyShopPanel.
        Assert.Equal("粮铺<color=#B21A1A>空</color>", Game.Text(grain, "OpenBT/Text"));
        Game.Click(grain, "OpenBT");
        Assert.True(MainLoad.isOpenShopSellPanel);
        Game.Click(panels, "Back");

        foreach (var bt in new[] { "GoodsBT", "SkillBT", "KnowBT", "HaoMenBT", "TaskBT" })
            Game.Click(main, bt);
        Game.Click(top, "DaySignBT");
        Game.Click(top, "MarketBT");
        Game.Click(top, "DouXishuaiBT");
        Assert.True(MainLoad.isOpenAllGoodsPanel && MainLoad.isOpenSkillPanel && MainLoad.isOpenKnowPanel && MainLoad.isOpenHaoMenPanel && MainLoad.isOpenTaskPanel);
        Assert.True(MainLoad.isOpenSignPanel && MainLoad.isOpenMarketPanel && MainLoad.isOpenXishuaiPanel);
        Game.Click(panels, "Back");

        // At TimeEventsCD_Now[0] frames the memory event is not yet shown. It appears one frame
        // later.
        Engine.Step(MainLoad.TimeEventsCD_Now[0]);
        Assert.False(Game.At(events, "0").gameObject.activeSelf);
        Engine.Step();
        Assert.True(Game.At(events, "0").gameObject.activeSelf);
        Assert.False(Game.At(events, "1").gameObject.activeSelf);
        // With one event showing, the Back frame of AllTimeEvents is sized 80 × 90.
        Assert.Equal(new Vector2(80, 90), Game.At(events, "Back").GetComponent<RectTransform>().sizeDelta);
        Game.Click(events, "0");
        Engine.Step();
        Assert.True(memory.gameObject.activeSelf);
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void SceneButtonsWaitForTheGuideAndShopsIgnoreATapThatEndsADrag()
    {
        Game.Start();
        var main = Game.Make<MainUI>();
        var top = Game.Make<AllTopBT>();
        var map = Game.Make<MapUI>();
        var grain = Shop(map, "0", 0, 0);
        Engine.Step(2);
        // At guide step 11 none of these buttons open, including the shop's.
        MainLoad.GuidOrder = 11;
        foreach (var bt in new[] { "GoodsBT", "SkillBT", "KnowBT", "HaoMenBT", "TaskBT" })
            Game.Click(main, bt);
        Game.Click(top, "MarketBT");
        Game.Click(grain, "OpenBT");
        Assert.False(MainLoad.isOpenAllGoodsPanel || MainLoad.isOpenSkillPanel || MainLoad.isOpenKnowPanel || MainLoad.isOpenHaoMenPanel || MainLoad.isOpenTaskPanel);
        Assert.False(MainLoad.isOpenMarketPanel || MainLoad.isOpenBuyShopPanel);
        MainLoad.GuidOrder = 12;
        // isNoOpenSceneBT, which a camera drag sets, stops a shop tap even at the right guide
        // step.
        MainLoad.isNoOpenSceneBT = true;
        Game.Click(grain, "OpenBT");
        Assert.False(MainLoad.isOpenBuyShopPanel);
        MainLoad.isNoOpenSceneBT = false;
        Game.Click(grain, "OpenBT");
        Assert.True(MainLoad.isOpenBuyShopPanel);
        // Opening the shop at step 12 moves the guide on to 13.
        Assert.Equal(13, MainLoad.GuidOrder);
    }

    [Fact]
    public void TopButtonHintsFollowSignInMarketTimeAndCricketPlaysAndAMarketCannotStartTwice()
    {
        Game.Start();
        MainLoad.GuidOrder = 100;
        var top = Game.Make<AllTopBT>();
        MainLoad.PerData[9] = DateTime.Now.Year + "|" + DateTime.Now.Month + "|" + DateTime.Now.Day;
        // The market was last started two hours ago, so the market button's hint shows.
        MainLoad.PerData[15] = DateTime.Now.AddHours(-2).ToString();
        // 499 coins is one short of the 500 the cricket hint asks for.
        FormulaData.AddOrRemoveCoins(499, "A");
        Engine.Step();
        Assert.False(Game.At(top, "DaySignBT").gameObject.activeSelf);
        Assert.True(Game.At(top, "MarketBT/Tip").gameObject.activeSelf);
        Assert.False(Game.At(top, "DouXishuaiBT/Tip").gameObject.activeSelf);
        FormulaData.AddOrRemoveCoins(1, "A");
        Engine.Step();
        Assert.True(Game.At(top, "DouXishuaiBT/Tip").gameObject.activeSelf);
        // With no plays left in PerData[8], the cricket hint goes out again.
        MainLoad.PerData[8] = "0";
        Engine.Step();
        Assert.False(Game.At(top, "DouXishuaiBT/Tip").gameObject.activeSelf);
        // While a market is running, MarketBT queues a tip and opens nothing.
        MainLoad.PerData[11] = "1";
        Game.Click(top, "MarketBT");
        Assert.False(MainLoad.isOpenMarketPanel);
        Assert.Equal("目前已是集市状态！", MainLoad.TipShow[0][1]);
    }

    [Fact]
    public void TaskAndNobleHouseBadgesLightOnlyWhenTheirTermsAreMet()
    {
        Game.Start();
        var main = Game.Make<MainUI>();
        // One noble-house offer: buying 3 at 50, which needs closeness 30. The 150 coins cover
        // exactly 3 × 50.
        MainLoad.HaoMenTrade_now = new List<List<string>> { new List<string> { "1", "4", "3", "50", "1", "30" } };
        MainLoad.NPCHave.Add(new List<string> { "1", "20" });
        FormulaData.AddOrRemoveCoins(150, "A");
        Engine.Step();
        Assert.False(Game.At(main, "TaskBT/Tip").gameObject.activeSelf);
        Assert.False(Game.At(main, "HaoMenBT/Tip").gameObject.activeSelf);
        // Makes every task's [2] equal its [1].
        foreach (var task in MainLoad.TaskData_now) task[2] = task[1];
        MainLoad.NPCHave[0][1] = "30";
        Engine.Step(21);
        Assert.True(Game.At(main, "TaskBT/Tip").gameObject.activeSelf);
        Assert.True(Game.At(main, "HaoMenBT/Tip").gameObject.activeSelf);
        // Four goods cost 4 × 50 = 200, which is more than the 150 coins held, so the badge goes
        // out.
        MainLoad.HaoMenTrade_now[0][2] = "4";
        // Setting the first task's [5] to 1 turns the task badge off.
        MainLoad.TaskData_now[0][5] = "1";
        Engine.Step(21);
        Assert.False(Game.At(main, "TaskBT/Tip").gameObject.activeSelf);
        Assert.False(Game.At(main, "HaoMenBT/Tip").gameObject.activeSelf);
    }

    [Fact]
    public void ThePoetryMeetingComesAfter18000FramesWithTheNextMeetAndItsClickRestartsIt()
    {
        Game.Start();
        MainLoad.GuidOrder = 100;
        MainLoad.PerData[7] = "3";
        var panels = Game.Make<PanelUI>();
        var ask = Game.Panel<MeetAskPanel>(panels, "MeetAskPanel");
        var events = Game.Make<AllTimeEvents>();
        // A very long memory countdown keeps event "0" hidden, so the meeting is the only event
        // showing.
        MainLoad.TimeEventsCD_Now[0] = 100000;
        // After 18000 frames the meeting is not yet shown. It appears on the next frame, at x =
        // 40.
        Engine.Step(18000);
        Assert.False(Game.At(events, "1").gameObject.activeSelf);
        Engine.Step();
        Assert.True(Game.At(events, "1").gameObject.activeSelf);
        Assert.Equal(new Vector3(40, 0, 0), Game.At(events, "1").localPosition);
        // PerData[7] starts at 3, and once the meeting shows it is 0, with the ask panel naming
        // AllMeet[0].
        Assert.Equal("0", MainLoad.PerData[7]);
        Game.Click(events, "1");
        Engine.Step();
        Assert.True(ask.gameObject.activeSelf);
        Assert.Equal(MainLoad.AllMeet[0][0], Game.Text(ask.transform, "Name"));
        Engine.Step(100);
        // Clicking the meeting restarts its countdown at 18000 and hides its button.
        Assert.Equal(18000, MainLoad.TimeEventsCD_Now[1]);
        Assert.False(Game.At(events, "1").gameObject.activeSelf);
        Assert.Empty(Engine.Errors);
    }

    // One frame in which the pointer event reaches OnGUI at x.
    private static void Pointer(EventType type, float x)
    {
        // Sets the mouse position and the pending GUI event, then runs one frame so that OnGUI
        // receives them.
        Input.mousePosition = new Vector3(x, 0, 0);
        Event.current = new Event { type = type };
        Engine.Step();
    }

    [Fact]
    public void DraggingPansTheCameraWhichCoastsAfterReleaseAndStopsAtItsLimits()
    {
        Game.Start();
        MainLoad.GuidOrder = 100;
        // The camera tests first add a Canvas carrying AutoScaleUI.
        Game.Make<AutoScaleUI>("Canvas");
        var camera = Game.Make<CameraMove>("Main Camera").transform;
        Pointer(EventType.MouseDown, 400);
        Pointer(EventType.MouseDrag, 300);
        // Dragging 100 pixels to the left moves the camera 1 unit to the right.
        Assert.Equal(1f, camera.position.x, 3);
        // A drag sets isNoOpenSceneBT, so a tap that ends a drag does not open a shop.
        Assert.True(MainLoad.isNoOpenSceneBT);
        Pointer(EventType.MouseUp, 300);
        Engine.Step(60);
        // coasting from the last step (40, clamped) down to 0: 0.39 + 0.38 + ... + 0.01
        Assert.Equal(8.8f, camera.position.x, 3);
        Assert.Equal(camera.position.x, MainLoad.CameraPosiX);
        Pointer(EventType.MouseDown, 400);
        // A new press clears the flag.
        Assert.False(MainLoad.isNoOpenSceneBT);
        Pointer(EventType.MouseDrag, 100);
        Engine.Step();
        // The camera ends at 10.8, 2 units beyond the 8.8 where the coasting stopped.
        Assert.Equal(10.8f, camera.position.x);
        Pointer(EventType.MouseDrag, 2600);
        Pointer(EventType.MouseUp, 2600);
        Engine.Step();
        // A drag far to the right leaves the camera at its left limit of −11.
        Assert.Equal(-11f, camera.position.x);
    }

    [Fact]
    public void TheCameraHoldsStillWhileAPanelIsOpenOrTheGuideRuns()
    {
        Game.Start();
        Game.Make<AutoScaleUI>("Canvas");
        var camera = Game.Make<CameraMove>("Main Camera").transform;
        // At guide step 16 a drag does not move the camera.
        MainLoad.GuidOrder = 16;
        Pointer(EventType.MouseDown, 400);
        Pointer(EventType.MouseDrag, 300);
        MainLoad.GuidOrder = 100;
        // With the guide over but a panel open, a drag still does not move the camera.
        MainLoad.isOpenUI = true;
        Pointer(EventType.MouseDown, 400);
        Pointer(EventType.MouseDrag, 300);
        Engine.Step(60);
        Assert.Equal(0f, camera.position.x);
    }

    [Fact]
    public void TheCanvasScalesByWidthOnTallScreensAndByHeightOver17OnWideOnes()
    {
        Game.Start();
        try
        {
            Screen.width = 1080;
            Screen.height = 2340;
            // 2340 / 1080 is taller than 1.7, so the scale follows the width: 1080 / 750 = 1.44.
            Assert.Equal(1.44f, Game.Make<AutoScaleUI>().GetComponent<CanvasScaler>().scaleFactor, 4);
            Assert.Equal(1.44f, MainLoad.UIScaler, 4);
            // 1620 / 1080 = 1.5 is below 1.7, so the scale follows the height: 1620 / 1.7 / 750 ≈
            // 1.27.
            Screen.height = 1620;
            Assert.Equal(1620 / 1.7f / 750, Game.Make<AutoScaleUI>().GetComponent<CanvasScaler>().scaleFactor, 4);
            Assert.Equal(1620 / 1.7f / 750, MainLoad.UIScaler, 4);
        }
        finally
        {
            // Restores the default 750 × 1334 screen for the tests that follow.
            Screen.width = 750;
            Screen.height = 1334;
        }
    }

    [Fact]
    public void ThePlayerIconChangesEveryTenLevels()
    {
        Game.Start();
        var top = Game.Make<TopUI>();
        // Level 10 still uses the first icon, "0".
        MainLoad.PerData[2] = "10";
        Engine.Step(2);
        MainLoad.PerData[2] = "11";
        Engine.Step(2);
        var show = Game.At(top, "PlayerLv/Show");
        // At level 11 the old icon is replaced, not added to, so only icon "1" remains.
        Assert.Equal(1, show.childCount);
        Assert.Equal("1(Clone)", show.GetChild(0).name);
        Assert.Equal("Lv 11", Game.Text(top, "PlayerLv/Lv"));
    }
}
