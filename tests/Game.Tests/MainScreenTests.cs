// Jobs 3, 4, 5, 6 and 32: the main screen's day cycle and shop income, the guide, the panels and
// tips, the main buttons and map, and the camera and screen scale.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MainScreenTests
{
    // A child object of parent carrying a new T, as the scene holds it.
    private static T Add<T>(Component parent, string path) where T : Component => Game.At(parent, path).gameObject.AddComponent<T>();

    // A panel under PanelUI with its script and its sub-panels' scripts, closed as the scene holds it.
    private static GameObject Panel<T>(PanelUI panels, string name, params Type[] parts) where T : Component
    {
        var panel = Game.At(panels, name).gameObject;
        panel.SetActive(false);
        panel.AddComponent<T>();
        for (int i = 0; i < parts.Length; i++)
            Game.At(panel.transform, "Panel" + (char)('A' + i)).gameObject.AddComponent(parts[i]);
        return panel;
    }

    private static GameObject Prefab(string path) => (GameObject)Resources.Load(path);

    [Fact]
    public void TheGuideWalksFromTheLetterThroughTradeAndTheFirstShopToItsEnd()
    {
        Game.Start();
        Prefab("AllNPC/NewGauid/0").AddComponent<PerNomalGuid>();
        Prefab("AllNPC/NewGauid/1").AddComponent<PerTraderGuid>();
        Prefab("AllNPC/NewGauid/2").AddComponent<PerTraderGuid>().TradeID = 1;
        Prefab("AllGoods/click/0").AddComponent<PerGoodsCanClick>();
        var canvas = new GameObject("Canvas");
        canvas.AddComponent<AutoScaleUI>();
        var panels = Add<PanelUI>(canvas.transform, "PanelUI");
        var letter = Panel<LetterPanel>(panels, "LetterPanel", typeof(LetterPanelA), typeof(LetterPanelB), typeof(LetterPanelC));
        var trade = Panel<TradePanel>(panels, "TradePanel", typeof(TradeInfoPanel), typeof(TradeProcessPanel), typeof(TradeEndPanel));
        var buy = Panel<BuyShopPanel>(panels, "BuyShopPanel");
        var sell = Panel<ShopSellPanel>(panels, "ShopSellPanel");
        var guide = Add<GuidUI>(canvas.transform, "GuidUI");
        var camera = new GameObject("Main Camera");
        var npcs = Add<NPCSceneShow>(camera.transform, "NPCSceneShow");
        var map = Add<MapUI>(camera.transform, "MapUI");
        var shopObj = Game.At(map, "0").gameObject;
        shopObj.SetActive(false);
        shopObj.AddComponent<PerShopShow>();
        var tipShop = Add<GuidShop>(shopObj.transform, "Guid");
        Engine.Step();
        Assert.True(Game.At(guide, "-2").gameObject.activeSelf);
        Assert.True(Game.At(guide, "Back").gameObject.activeSelf);

        Game.Click(guide, "-2/SureBT");
        Assert.Equal(500, Game.Coins());
        Game.Click(guide, "-1/SureBT");
        Assert.Equal(0, MainLoad.GuidOrder);
        Engine.Step();
        var man = npcs.transform.Find("Nomal").GetChild(0);
        Assert.True(Game.At(man, "UI").gameObject.activeSelf);
        Game.Click(man, "UI/BT");
        Engine.Step(2);
        Game.Click(letter.transform, "PanelA/SureBT");
        Engine.Step(301);
        Assert.Equal(3, MainLoad.GuidOrder);
        Game.Click(letter.transform, "PanelC/GetBT");
        Assert.Equal(4, MainLoad.GuidOrder);
        Assert.Equal(515, Game.Coins());
        Engine.Step(2);

        var seller = npcs.transform.Find("Trader").GetChild(0);
        Assert.Equal("卖", Game.Text(seller, "UI/0/Tip"));
        Game.Click(seller, "UI/0");
        Engine.Step(2);
        Game.Click(trade.transform, "PanelA/SureBT");
        Assert.Equal(6, MainLoad.GuidOrder);
        Engine.Step(300);
        Assert.Equal(7, MainLoad.GuidOrder);
        Game.Click(trade.transform, "PanelC/BuyBT");
        Assert.Equal(8, MainLoad.GuidOrder);
        Assert.Equal("0|10", MainLoad.PropHave[0][0] + "|" + MainLoad.PropHave[0][1]);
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
        Assert.Equal("5", MainLoad.PropHave[0][1]);
        Engine.Step(2);

        Assert.True(Game.At(tipShop, "GuidTipA").gameObject.activeSelf);
        Game.Click(shopObj.transform, "OpenBT");
        Assert.Equal(13, MainLoad.GuidOrder);
        Engine.Step(2);
        Game.Click(buy.transform, "BuyBT");
        Assert.Equal(14, MainLoad.GuidOrder);
        Engine.Step(2);
        var goods = Game.At(sell.transform, "CanSelect/Viewport/Content").GetChild(0).GetComponent<PerGoodsCanClick>();
        goods.OnPointerDown(null);
        Engine.Step();
        goods.OnPointerUp(null);
        Assert.Equal(15, MainLoad.GuidOrder);
        Game.Click(sell.transform, "FillBT");
        Assert.Equal(16, MainLoad.GuidOrder);
        Assert.Equal("0|5", MainLoad.ShopData_Sell_now[0][4]);
        Assert.Empty(MainLoad.PropHave);
        Engine.Step();
        Game.Click(panels, "Back");
        Assert.Equal(17, MainLoad.GuidOrder);
        Engine.Step(2);
        Assert.False(guide.gameObject.activeSelf);
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void ADayRollsOverAfterDayCDFramesWhileShopsSellAndTheBankAndPawnshopFillUp()
    {
        Game.Start(Game.NewSaveDir());
        MainLoad.ShopData_Sell_now[0] = new List<string> { "0", "1", "1", "1200", "0|2", "1|1", "null", "null" };
        MainLoad.ShopData_Coins_now[1] = "1";
        MainLoad.ShopData_Dang_now[1] = "1";
        MainLoad.PerData[1] = "7";
        var offers = MainLoad.HaoMenTrade_now;
        var top = Game.Make<TopUI>();
        var state = Game.Make<StateTipUI>();
        Game.Make<MainUpdate>();
        Engine.Step(MainLoad.DayCD);
        Assert.Equal("第1天", Game.Text(top, "PlayerLv/Days"));
        Assert.Same(offers, MainLoad.HaoMenTrade_now);
        MainLoad.isSaveData = false;
        Engine.Step();
        Assert.Equal("2", MainLoad.PerData[4]);
        Assert.True(MainLoad.isSaveData);
        Engine.Step();
        Assert.Equal("第2天", Game.Text(top, "PlayerLv/Days"));
        Assert.Equal("Lv 1", Game.Text(top, "PlayerLv/Lv"));
        Assert.Equal("7", Game.Text(top, "Memory/Num"));
        Assert.Equal(FormulaData.coinsNumShow(), Game.Text(top, "Conis/Num"));
        // three sales of two goods at price +20%: 2 * 24 + 48
        Assert.Equal("96", MainLoad.ShopGetCoinsTip[0][2]);
        Assert.Equal(new[] { "null", "null", "null", "null" }, MainLoad.ShopData_Sell_now[0].GetRange(4, 4));
        Assert.Single(MainLoad.CoinsBill_now);
        Assert.Single(MainLoad.Dang_now);
        Assert.NotSame(offers, MainLoad.HaoMenTrade_now);
        Assert.False(Game.At(state, "StateTip").gameObject.activeSelf);
        Assert.Empty(Engine.Errors);
    }
}
