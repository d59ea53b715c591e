// Jobs 18 (skills), 19 (foresight), 20 (inventory), 21 (daily tasks), 22 (daily sign-in),
// 23 (settings and sound), 27 (market) and 31 (player data): each panel opened by its button,
// under PanelUI, as the player reaches it.
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class PlayerPanelTests
{
    /// <summary>
    /// Reads activeSelf, the object's own active flag. It stays true even when a parent is hidden,
    /// so these checks look only at the named object.
    /// </summary>
    private static bool On(Component c, string path) => Game.At(c, path).gameObject.activeSelf;

    /// <summary>
    /// With 1000 coins, a level-1 skill is refused while the player is also level 1. Raising
    /// PerData[2] to 3 lets skills 0 and 1 each rise to level 2. Together they take 600 coins,
    /// leaving 400, and add 40 to PerData[3]. Skill 0's next cost becomes 800, so a third upgrade
    /// is refused for lack of coins and changes nothing.
    /// </summary>
    [Fact]
    public void SkillsUpgradeForCoinsCappedByThePlayerLevel()
    {
        var ui = Game.Scene();
        var main = Game.Make<MainUI>();
        var panel = Game.Panel<SkillPanel>(ui);
        // One row prefab is registered for each of the four skill slots, matching the four rows
        // counted below.
        for (int i = 0; i < 4; i++) Game.Prefab<PerSkill>("AllSkill/" + i);
        FormulaData.AddOrRemoveCoins(1000, "A");
        // A frame passes before the click so the scene's objects finish starting up.
        Engine.Step();
        Game.Click(main, "SkillBT");
        // Several frames let the panel open and build its rows before they are read.
        Engine.Step(3);
        var rows = Game.At(panel, "AllSkill/Viewport/Content");
        Assert.Equal(4, rows.childCount);
        Assert.Equal("动之以情", Game.Text(rows, "1/Name"));
        Assert.Equal("200", Game.Text(rows, "0/UpBT/Conis/Num"));

        Game.Click(rows, "0/UpBT");                                   // level 1 player, level 1 skill
        Assert.Equal("技能等级无法超过角色等级！", Game.LastTip());
        Assert.Equal("1", MainLoad.Skill_now[0][0]);

        // PerData[2] is the player level here, the value the skill cap is checked against.
        MainLoad.PerData[2] = "3";
        Game.Click(rows, "0/UpBT");
        Game.Click(rows, "1/UpBT");
        // The new level and cost text are checked as well as the stored data, so the row must
        // refresh straight after a purchase.
        Assert.Equal(400, Game.Coins());
        Assert.Equal("2", MainLoad.Skill_now[0][0]);
        Assert.Equal("2", MainLoad.Skill_now[1][0]);
        Assert.Equal("Lv 2", Game.Text(rows, "0/Lv"));
        Assert.Equal("800", Game.Text(rows, "0/UpBT/Conis/Num"));
        Assert.Equal("40", MainLoad.PerData[3]);

        Game.Click(rows, "0/UpBT");                                   // 800 needed, 400 held
        Assert.Equal("铜钱不足！", Game.LastTip());
        Assert.Equal("2", MainLoad.Skill_now[0][0]);
        Assert.Equal(400, Game.Coins());

        // After one more frame the row that can no longer be afforded shows its BTBack overlay.
        // Skill 3 hides its upgrade button and shows the unlock note instead.
        Engine.Step();
        Assert.True(On(rows, "0/UpBT/BTBack"));
        Assert.False(On(rows, "3/UpBT"));                             // unlocks at level 5
        Assert.True(On(rows, "3/UnlockTip"));
        Assert.Equal("(Lv5解锁)", Game.Text(rows, "3/UnlockTip"));
        Assert.Empty(Engine.Errors);
    }

    /// <summary>
    /// Foresight starts at level 1 in PerData[10], costs 10 memory fragments and lists one coming
    /// event. With PerData[1] set to 35, two upgrades spend 30 fragments in total, so 10 then 20,
    /// and leave 5. Level 3 shows 20 days ahead, which is far enough to add a second event row.
    /// </summary>
    [Fact]
    public void ForesightUpgradesForMemoryFragmentsAndListsTheComingEvents()
    {
        var ui = Game.Scene();
        var main = Game.Make<MainUI>();
        var panel = Game.Panel<KnowPanel>(ui);
        Game.Prefab<PerKnow>("PerKnow");
        Engine.Step();
        Game.Click(main, "KnowBT");
        Engine.Step(3);
        var rows = Game.At(panel, "AllKnows/Viewport/Content");
        Assert.Equal(1, rows.childCount);
        Assert.Equal("第9天", Game.Text(rows, "0/DayNum"));
        // The row text is column 5 of the AllKnowData entry, picked by column 2 of the current
        // event.
        Assert.Equal(MainLoad.AllKnowData[int.Parse(MainLoad.KnowData_now[0][2])][5], Game.Text(rows, "0/EventShow"));
        Assert.Equal("10", Game.Text(panel, "UpBT/Memory/Num"));

        Game.Click(panel, "UpBT");                                    // no fragments yet
        Assert.Equal("记忆碎片不足！", Game.LastTip());
        Assert.Equal("1", MainLoad.PerData[10]);

        MainLoad.PerData[1] = "35";
        Game.Click(panel, "UpBT");
        Game.Click(panel, "UpBT");
        Assert.Equal("5", MainLoad.PerData[1]);
        Assert.Equal("3", MainLoad.PerData[10]);
        Assert.Equal("等级：3", Game.Text(panel, "Lv"));
        Assert.Equal("预知未来：20天", Game.Text(panel, "DayNum"));
        // KnowData_now grows as soon as the level changes. The extra row only appears after the
        // frames that follow.
        Assert.Equal(2, MainLoad.KnowData_now.Count);                // day 1 + 20 reaches a second event
        Engine.Step(2);
        Assert.Equal(2, rows.childCount);
        Assert.Equal("第" + MainLoad.KnowData_now[1][0] + "天", Game.Text(rows, "1/DayNum"));
        Assert.Empty(Engine.Errors);
    }

    /// <summary>
    /// Each PropHave entry is an id and a count. Rows are named after the id with a "(Clone)"
    /// suffix, in list order, and show the count. While GuidOrder is low the button does nothing.
    /// The list is rebuilt on each opening, so after the first entry is removed only item 20
    /// remains.
    /// </summary>
    [Fact]
    public void InventoryListsTheGoodsHeldEachTimeItOpens()
    {
        var ui = Game.Scene();
        var main = Game.Make<MainUI>();
        var panel = Game.Panel<AllGoodsPanel>(ui);
        // Item 3 held 15 times and item 20 held twice.
        MainLoad.PropHave.Add(new List<string> { "3", "15" });
        MainLoad.PropHave.Add(new List<string> { "20", "2" });
        Engine.Step();
        MainLoad.GuidOrder = 10;
        Game.Click(main, "GoodsBT");                                  // locked during the guide
        Assert.False(MainLoad.isOpenAllGoodsPanel);
        MainLoad.GuidOrder = 100;
        Game.Click(main, "GoodsBT");
        Engine.Step(2);
        var rows = Game.At(panel, "AllProp/Viewport/Content");
        Assert.Equal(new[] { "3(Clone)", "20(Clone)" }, new[] { rows.GetChild(0).name, rows.GetChild(1).name });
        Assert.Equal("2", Game.Text(rows, "20(Clone)/Num"));
        Assert.Equal("库存", Game.Text(panel, "Title"));

        // The panel is closed first so that the next click opens it afresh.
        Game.Click(ui, "Back");
        Engine.Step();
        MainLoad.PropHave.RemoveAt(0);
        Game.Click(main, "GoodsBT");
        Engine.Step(2);
        Assert.Equal(1, rows.childCount);
        Assert.Equal("20(Clone)", rows.GetChild(0).name);
        Assert.Empty(Engine.Errors);
    }

    /// <summary>
    /// Three tasks pay 1100 coins and 3 fragments together. Claiming before every task is finished
    /// gives a tip and no coins. Once all three are finished, the claim pays out and marks the old
    /// list's first entry with "1" in column 5. It then swaps in a new list and counts one refresh
    /// in PerData[5]. The double-reward button hides after the claim.
    /// </summary>
    [Fact]
    public void DailyTasksPayOnceAllAreDoneAndTheListRenews()
    {
        var ui = Game.Scene();
        var main = Game.Make<MainUI>();
        var panel = Game.Panel<TaskPanel>(ui);
        Game.Prefab<PerTask>("PerTask");
        Engine.Step();
        Game.Click(main, "TaskBT");
        Engine.Step(3);
        var rows = Game.At(panel, "AllTask");
        Assert.Equal(3, rows.childCount);
        Assert.Equal("购买店铺<color=#B50000ff>（0/1）</color>", Game.Text(rows, "0/Info"));
        Assert.Equal("1100", Game.Text(panel, "Conis/Num"));          // 400 + 400 + 300
        Assert.Equal("3", Game.Text(panel, "Memory/Num"));

        Game.Click(panel, "GetAward");                                // nothing done yet
        Assert.Equal("任务未完成！", Game.LastTip());
        Assert.Equal(0, Game.Coins());

        Game.Click(ui, "Back");
        Engine.Step();
        // The tasks are finished while the panel is closed, so reopening shows the green completed
        // counts.
        foreach (var id in new[] { "0", "1", "2" }) FormulaData.TaskFinish(id);
        Game.Click(main, "TaskBT");
        Engine.Step(2);
        Assert.Equal("升级店铺<color=#187D00ff>（1/1）</color>", Game.Text(rows, "1/Info"));
        Assert.True(On(panel, "DoubleBT"));
        // The old list is kept so its claimed flag can be read after the swap.
        var done = MainLoad.TaskData_now;
        Game.Click(panel, "GetAward");
        Assert.Equal(1100, Game.Coins());
        Assert.Equal("3", MainLoad.PerData[1]);
        Assert.Equal("1", done[0][5]);
        Assert.NotSame(done, MainLoad.TaskData_now);                  // a new list, one refresh used
        Assert.Equal("1", MainLoad.PerData[5]);
        Assert.Equal("今日刷新次数：1/10", Game.Text(panel, "UpdateNum"));
        Assert.False(On(panel, "DoubleBT"));
        Assert.Empty(Engine.Errors);
    }

    /// <summary>
    /// At level 1, signing in pays 500 coins, 2 fragments and 10 experience, then the panel closes
    /// and the top button hides. After PerData[9] changes and a frame passes, the button shows
    /// again. At level 2 it offers 2000 coins.
    /// </summary>
    [Fact]
    public void SignInPaysOnceADayAndHidesItsButton()
    {
        var ui = Game.Scene();
        var top = Game.Make<AllTopBT>();
        var panel = Game.Panel<SignPanel>(ui);
        Engine.Step();
        MainLoad.GuidOrder = 5;
        Game.Click(top, "DaySignBT");                                 // locked during the guide
        Assert.False(MainLoad.isOpenSignPanel);
        MainLoad.GuidOrder = 100;
        Game.Click(top, "DaySignBT");
        Engine.Step(2);
        Assert.Equal("500", Game.Text(panel, "Conis/Num"));
        Assert.Equal("2", Game.Text(panel, "Memory/Num"));
        Game.Click(panel, "GetBT");
        Assert.Equal(500, Game.Coins());
        Assert.Equal("2", MainLoad.PerData[1]);
        Assert.Equal("10", MainLoad.PerData[3]);
        Engine.Step();
        Assert.False(panel.gameObject.activeSelf);
        Assert.False(top.transform.Find("DaySignBT").gameObject.activeSelf);

        MainLoad.PerData[9] = "2000|1|1";                             // the next day, at level 2
        MainLoad.PerData[2] = "2";
        Engine.Step();
        Assert.True(top.transform.Find("DaySignBT").gameObject.activeSelf);
        Game.Click(top, "DaySignBT");
        Engine.Step();
        Assert.Equal("2000", Game.Text(panel, "Conis/Num"));
        Assert.Empty(Engine.Errors);
    }

    /// <summary>
    /// Both toggles start on. Switching them off writes "0","0" into SetData and writes the save
    /// file. While sound is off, a requested sound id is left unplayed. Turning sound back on plays
    /// the queued coin sound, which switches itself off once its source stops playing. Reloading
    /// from the save restores music off and sound on.
    /// </summary>
    [Fact]
    public void SettingsSwitchMusicAndSoundAndAreSaved()
    {
        var ui = Game.Scene();
        string dir = Application.persistentDataPath;
        var topUI = Game.Make<TopUI>();
        var music = Game.Make<MusicPlay>();
        // The six effect objects start inactive so the test can see each one switch on when its
        // sound plays.
        foreach (var name in new[] { "ClickS", "CoinS", "TipYS", "UpLvS", "SkillS", "TipSS" })
        {
            Game.At(music, name).gameObject.SetActive(false);
            Game.At(music, name).GetComponent<PerAudio>();
        }
        Game.Make<SaveData>();
        var panel = Game.Panel<SetPanel>(ui);
        // Many frames pass so the background music can settle at half volume before the checks.
        Engine.Step(100);
        Assert.True(On(music, "BGM2"));
        Assert.Equal(0.5f, music.transform.Find("BGM2").GetComponent<AudioSource>().volume, 2);
        Game.Click(topUI, "SetBT");
        Engine.Step(2);
        Assert.Equal(0, MainLoad.UIAudioID);                          // the click sound played
        Assert.True(Game.At(panel, "MusicBT").GetComponent<Toggle>().isOn);

        // Setting isOn directly fires the toggles' handlers, and SetData is checked with no frame
        // in between.
        Game.At(panel, "MusicBT").GetComponent<Toggle>().isOn = false;
        Game.At(panel, "AudioBT").GetComponent<Toggle>().isOn = false;
        Assert.Equal(new List<string> { "0", "0" }, MainLoad.SetData);
        MainLoad.UIAudioID = 2;
        Engine.Step();
        Assert.False(On(music, "BGM2"));
        Assert.Equal(2, MainLoad.UIAudioID);                          // no sound while it is off
        Assert.False(On(music, "CoinS"));
        Assert.True(File.Exists(Path.Combine(dir, MainLoad.saveName)));

        // isPlaying is set by hand so the test can choose when the sound counts as finished.
        Game.At(music, "CoinS").GetComponent<AudioSource>().isPlaying = true;
        Game.At(panel, "AudioBT").GetComponent<Toggle>().isOn = true;
        Engine.Step(3);
        Assert.True(On(music, "CoinS"));                              // the queued sound plays
        Game.At(music, "CoinS").GetComponent<AudioSource>().isPlaying = false;
        Engine.Step();
        Assert.False(On(music, "CoinS"));                             // and switches off when done

        // Game.Start reloads the game data from the folder used for saving, which proves the file
        // holds the last toggle states.
        Game.Start(dir);
        Assert.Equal(new List<string> { "0", "1" }, MainLoad.SetData);
        Assert.Empty(Engine.Errors);
    }

    /// <summary>
    /// The market can only be hosted an hour after the time in PerData[15]. Until then the button
    /// shows the wait and refuses. With that time two hours back, hosting sets PerData[11] to 3
    /// market days and adds 30 experience. The open shop's countdown in column 3 then falls by 2
    /// each frame. A second opening is refused while the market runs.
    /// </summary>
    [Fact]
    public void MarketOpensAfterTheHourAndSpeedsTheShops()
    {
        var ui = Game.Scene();
        var top = Game.Make<AllTopBT>();
        var tip = Game.Make<StateTipUI>();
        Game.Make<MainUpdate>();
        var panel = Game.Panel<MarketPanel>(ui);
        // Column 1 marks the shop as open. Only open shops are expected to speed up.
        MainLoad.ShopData_Sell_now[0][1] = "1";                       // one shop open
        Engine.Step();
        Game.Click(top, "MarketBT");
        Engine.Step(3);
        Assert.Equal("60分钟后组织", Game.Text(panel, "HostBT/Text"));
        Assert.False(On(panel, "DoubleBT"));
        Game.Click(panel, "HostBT");                                  // the hour has not passed
        Assert.Equal("等一会才能组织集市哦！", Game.LastTip());
        Assert.Equal("0", MainLoad.PerData[11]);

        MainLoad.PerData[15] = DateTime.Now.AddHours(-2).ToString();
        Engine.Step();
        Assert.Equal("组织", Game.Text(panel, "HostBT/Text"));
        Assert.Equal("持续6天", Game.Text(panel, "DoubleBT/Text"));
        int cd = int.Parse(MainLoad.ShopData_Sell_now[0][3]);
        Game.Click(panel, "HostBT");
        Assert.Equal("3", MainLoad.PerData[11]);
        Assert.Equal("30", MainLoad.PerData[3]);
        Engine.Step(2);
        Assert.False(panel.gameObject.activeSelf);
        // Two frames at 2 each: a countdown of, say, 50 would read 46.
        Assert.Equal(cd - 2 - 2, int.Parse(MainLoad.ShopData_Sell_now[0][3]));   // 2 a frame, not 1
        Assert.Equal("集市剩余3天", Game.Text(tip, "StateTip/Text"));
        Game.Click(top, "MarketBT");
        Assert.Equal("目前已是集市状态！", Game.LastTip());
        Assert.False(MainLoad.isOpenMarketPanel);
        Assert.Empty(Engine.Errors);
    }

    /// <summary>
    /// At level 1 the panel shows 0 of 150 experience. Adding 200 reaches level 2 with 200 - 150 =
    /// 50 left toward the next 250. The bar's x scale is 50 / 250 = 0.2. PerData[14] feeds the fame
    /// line.
    /// </summary>
    [Fact]
    public void PlayerDataShowsLevelFameAndExperience()
    {
        var ui = Game.Scene();
        var top = Game.Make<TopUI>();
        var panel = Game.Panel<PlayerDataPanel>(ui);
        Engine.Step();
        MainLoad.GuidOrder = 3;
        Game.Click(top, "PlayerLv");                                  // locked during the guide
        Assert.False(MainLoad.isOpenPlayerDataPanel);
        MainLoad.GuidOrder = 100;
        Game.Click(top, "PlayerLv");
        Engine.Step();
        Assert.Equal("等级：1", Game.Text(panel, "Lv"));
        Assert.Equal("名气：0", Game.Text(panel, "MingQi"));
        Assert.Equal("经验值：0/150", Game.Text(panel, "JinDu/ExpNum"));

        Game.Click(ui, "Back");
        Engine.Step();
        FormulaData.AddExp(200);
        MainLoad.PerData[14] = "7";
        Game.Click(top, "PlayerLv");
        Engine.Step();
        Assert.Equal("等级：2", Game.Text(panel, "Lv"));
        Assert.Equal("名气：7", Game.Text(panel, "MingQi"));
        Assert.Equal("经验值：50/250", Game.Text(panel, "JinDu/ExpNum"));
        Assert.Equal(0.2f, Game.At(panel, "JinDu/T").localScale.x, 3);
        Assert.Empty(Engine.Errors);
    }

    /// <summary>
    /// The ad button triples the task reward, 3 × 1100 = 3300 coins and 3 × 3 = 9 fragments, but
    /// not the 10 experience. Refreshing at 9 of 10 uses the last refresh and shows the BTBack
    /// overlay. A further refresh keeps the same list and gives a tip. With PerData[6] at -1, the
    /// count returns to 0 within 600 frames.
    /// </summary>
    [Fact]
    public void AnAdTriplesTheTaskRewardAndRefreshesStopAtTheDailyCount()
    {
        var ui = Game.Scene();
        Game.Make<MainUpdate>();                                      // loads the first ad
        var panel = Game.Panel<TaskPanel>(ui);
        Game.Prefab<PerTask>("PerTask");
        foreach (var id in new[] { "0", "1", "2" }) FormulaData.TaskFinish(id);
        // Setting the open flag directly opens the panel without a button, as other tests do after
        // the guide.
        MainLoad.isOpenTaskPanel = true;
        Engine.Step(3);
        Game.Click(panel, "DoubleBT");
        Engine.Step(2);
        Assert.Equal(3300, Game.Coins());
        Assert.Equal("9", MainLoad.PerData[1]);
        Assert.Equal("10", MainLoad.PerData[3]);                      // experience is not tripled

        MainLoad.PerData[5] = "9";
        var list = MainLoad.TaskData_now;
        Game.Click(panel, "UpdateBT");
        Engine.Step(2);
        Assert.NotSame(list, MainLoad.TaskData_now);
        Assert.Equal("10", MainLoad.PerData[5]);
        Assert.True(On(panel, "UpdateBT/BTBack"));
        list = MainLoad.TaskData_now;
        Game.Click(panel, "UpdateBT");
        Engine.Step();
        Assert.Same(list, MainLoad.TaskData_now);
        Assert.Equal("今日刷新次数已达上限！", Game.LastTip());
        MainLoad.PerData[6] = "-1";                                   // a new real day
        Engine.Step(600);
        Assert.Equal("0", MainLoad.PerData[5]);
        Assert.Empty(Engine.Errors);
    }

    /// <summary>
    /// At level 2 the ad triples the 2000-coin sign-in to 6000 but leaves experience at 20. The
    /// market's double button gives 6 days, twice the 3 that plain hosting gives.
    /// </summary>
    [Fact]
    public void AnAdTriplesTheSignInAndDoublesTheMarket()
    {
        var ui = Game.Scene();
        Game.Make<MainUpdate>();
        var sign = Game.Panel<SignPanel>(ui);
        var market = Game.Panel<MarketPanel>(ui);
        MainLoad.PerData[2] = "2";
        MainLoad.isOpenSignPanel = true;
        Engine.Step(3);
        Game.Click(sign, "DoubleBT");
        Engine.Step(2);
        Assert.Equal(6000, Game.Coins());                             // 2 * 2 * 500, three times
        Assert.Equal("12", MainLoad.PerData[1]);
        Assert.Equal("20", MainLoad.PerData[3]);                      // experience is not tripled
        Assert.False(sign.gameObject.activeSelf);

        MainLoad.PerData[15] = DateTime.Now.AddHours(-2).ToString();
        MainLoad.isOpenMarketPanel = true;
        Engine.Step(3);
        Game.Click(market, "DoubleBT");
        Engine.Step(2);
        Assert.Equal("6", MainLoad.PerData[11]);
        Assert.False(market.gameObject.activeSelf);
        Assert.Empty(Engine.Errors);
    }

    /// <summary>
    /// PerData[4] is set to the day before the first foreseen event, and PerData[12] to DayCD, so
    /// the next frames roll into the event's day. On that day the price factors come from the
    /// event's columns. The event tip shows its text, and the single remaining market day runs out,
    /// which hides the state tip.
    /// </summary>
    [Fact]
    public void TheForeseenDaysEventSetsThePriceFactorAndTheMarketRunsOut()
    {
        Game.Scene();
        Game.Make<MainUpdate>();
        var tip = Game.Make<StateTipUI>();
        var ev = MainLoad.KnowData_now[0];
        MainLoad.PerData[11] = "1";
        Engine.Step();
        Assert.False(On(tip, "EventTip"));
        Assert.Equal("集市剩余1天", Game.Text(tip, "StateTip/Text"));

        MainLoad.PerData[4] = (int.Parse(ev[0]) - 1).ToString();     // the eve of the event's day
        MainLoad.PerData[12] = MainLoad.DayCD.ToString();
        Engine.Step(2);
        Assert.Equal(ev[0], MainLoad.PerData[4]);
        Assert.Equal(0, MainLoad.KnowEffctForGoods[0]);               // grain, the first events' goods
        Assert.Equal(int.Parse(ev[3]), MainLoad.KnowEffctForGoods[2]);
        // Column 3 pulls factor 1 toward 100. If column 1 were 130 and column 3 were 10, factor 1
        // would end 20 away from 100.
        Assert.Equal(Math.Abs(int.Parse(ev[1]) - 100) - int.Parse(ev[3]), Math.Abs(MainLoad.KnowEffctForGoods[1] - 100));
        Assert.True(On(tip, "EventTip"));
        Assert.Equal(MainLoad.AllKnowData[int.Parse(ev[2])][5], Game.Text(tip, "EventTip/Text"));
        Assert.Equal("0", MainLoad.PerData[11]);
        Assert.False(On(tip, "StateTip"));
        Assert.Empty(Engine.Errors);
    }

    /// <summary>
    /// At the top foresight level the upgrade button hides and the max note shows. A click still
    /// only gives a tip and spends none of the 10000 fragments. In the skill list only row 2, at
    /// SkillLvMax, swaps its button for the max note. Row 1 keeps its button.
    /// </summary>
    [Fact]
    public void AtTheMaxLevelsTheUpgradeButtonsGiveWayToTheMaxNote()
    {
        var ui = Game.Scene();
        var know = Game.Panel<KnowPanel>(ui);
        var skills = Game.Panel<SkillPanel>(ui);
        for (int i = 0; i < 4; i++) Game.Prefab<PerSkill>("AllSkill/" + i);
        MainLoad.PerData[10] = MainLoad.KnowLvMax.ToString();
        MainLoad.PerData[1] = "10000";
        MainLoad.PerData[2] = "30";
        MainLoad.Skill_now[2][0] = MainLoad.SkillLvMax.ToString();
        MainLoad.isOpenKnowPanel = MainLoad.isOpenSkillPanel = true;
        // Both panels are opened through their flags in the same frames, so each refresh is
        // checked without any clicks.
        Engine.Step(4);
        Assert.False(On(know, "UpBT"));
        Assert.True(On(know, "LvMaxTip"));
        Game.Click(know, "UpBT");
        Assert.Equal("预知等级已达上限！", Game.LastTip());
        Assert.Equal("10000", MainLoad.PerData[1]);
        var rows = Game.At(skills, "AllSkill/Viewport/Content");
        Assert.False(On(rows, "2/UpBT"));
        Assert.True(On(rows, "2/LvMaxTip"));
        Assert.True(On(rows, "1/UpBT"));
        Assert.False(On(rows, "1/LvMaxTip"));
        Assert.Empty(Engine.Errors);
    }

    /// <summary>
    /// The first music holds full volume while child "3" is hidden. Once it shows, the volume falls
    /// to 0.5 in 50 frames, about 0.01 a frame. The other half takes about 50 more frames, so after
    /// 52 frames the music object has switched itself off.
    /// </summary>
    [Fact]
    public void TheFirstMusicFadesOutOnceThePageThreeShows()
    {
        Game.Start();
        var music = new GameObject("Music");
        var page = Game.At(music.GetComponent<Transform>(), "3").gameObject;
        page.SetActive(false);
        var bgm = Game.At(music.GetComponent<Transform>(), "BGMS1").GetComponent<MusicBGMS1>();
        var source = bgm.GetComponent<AudioSource>();
        Engine.Step(10);
        Assert.Equal(1f, source.volume);
        page.SetActive(true);
        Engine.Step(50);
        Assert.Equal(0.5f, source.volume, 2);
        Engine.Step(52);
        Assert.False(bgm.gameObject.activeSelf);
        Assert.Empty(Engine.Errors);
    }
}
