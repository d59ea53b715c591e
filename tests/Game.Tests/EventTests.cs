// Jobs 24 (noble houses), 25 (cricket fight), 26 (memory event), 28 (poetry meeting),
// 29 (famous quiz), 30 (letters) and 33 (rewarded ads through the ad stand-in).
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Each test here begins with Scene() or Game.Start, builds only the panels its job needs, and then
/// drives them through button clicks and Engine.Step frames. Several tests end by checking that
/// Engine.Errors stayed empty.
/// </summary>
public class EventTests
{
    // The main scene's parts these jobs run in, the guide finished: PanelUI and MainUpdate, whose
    // Start loads the first ad (ready a frame later).
    private static PanelUI Scene()
    {
        // Game.Scene restarts MainLoad, sets GuidOrder to 100 and adds PanelUI, so every job below
        // runs with the guide already over.
        var ui = Game.Scene();
        Game.Make<MainUpdate>();
        Engine.Step(2);
        return ui;
    }

    /// <summary>
    /// Puts a new T on a child of an existing panel, found by the same path the scripts use, and
    /// returns that new component.
    /// </summary>
    private static T Sub<T>(Component panel, string path) where T : Component => Game.At(panel, path).gameObject.AddComponent<T>();

    private static bool Active(Component c, string path) => Game.At(c, path).gameObject.activeSelf;

    // A tip the code queued: still waiting, or already shown by PanelUI.
    private static bool Tipped(PanelUI ui, string text)
    {
        // Looks at the tip queue first: each entry's [1] is the tip's text. A tip that PanelUI has
        // already taken off the queue can only be found among its children.
        if (MainLoad.TipShow.Exists(t => t[1] == text)) return true;
        // A shown tip is a "TextTip(Clone)" child of PanelUI whose "Text" child holds the message,
        // so both the name and the text must match.
        for (int i = 0; i < ui.transform.childCount; i++)
            if (ui.transform.GetChild(i).name == "TextTip(Clone)" && ui.transform.GetChild(i).Find("Text").GetComponent<Text>().text == text) return true;
        return false;
    }

    /// <summary>
    /// PerData holds strings, so a value that is not a whole number makes int.Parse throw and fails
    /// the test.
    /// </summary>
    private static int Int(int perData) => int.Parse(MainLoad.PerData[perData]);

    /// <summary>
    /// Gives null when NPCHave has no row for this NPC. Tests use that null to mean the player has
    /// never gained closeness with that guest.
    /// </summary>
    private static string Closeness(string npc) => MainLoad.NPCHave.Find(n => n[0] == npc)?[1];

    private static XiShuaiPanel Crickets(PanelUI ui)
    {
        var panel = Game.Panel<XiShuaiPanel>(ui, "XishuaiPanel");
        var a = Sub<XiShuaiPanelA>(panel, "PanelA");
        Sub<XiShuaiAddOrRemoveCoins>(a, "AddBT");
        // AddOrRemove = 1 turns this copy into the button that lowers the stake. AddBT keeps the
        // default value and raises it.
        Sub<XiShuaiAddOrRemoveCoins>(a, "RemoveBT").AddOrRemove = 1;
        Sub<XiShuaiPanelB>(panel, "PanelB");
        Sub<XiShuaiPanelC>(panel, "PanelC");
        return panel;
    }

    private static MeetingPanel Meeting(PanelUI ui)
    {
        var panel = Game.Panel<MeetingPanel>(ui, "MeetingPanel");
        Sub<MeetingPanelA>(panel, "PanelA");
        Sub<MeetingPanelB>(panel, "PanelB");
        var c = Sub<MeetingPanelC>(panel, "PanelC");
        // The three act slots AllShow/0, 1 and 2 under PanelC each get their own ActForMeet.
        for (int i = 0; i < 3; i++) Sub<ActForMeet>(c, "AllShow/" + i);
        Sub<MeetingPanelD>(panel, "PanelD");
        Game.Prefab<PerMeetFamousNPC>("PerMeetFamousNPC");
        return panel;
    }

    private static LetterPanelC Letters(PanelUI ui)
    {
        var panel = Game.Panel<LetterPanel>(ui, "LetterPanel");
        Sub<LetterPanelA>(panel, "PanelA");
        Sub<LetterPanelB>(panel, "PanelB");
        // Returns PanelC. Its parent transform is the LetterPanel itself, which the letter tests
        // reach through c.transform.parent.
        return Sub<LetterPanelC>(panel, "PanelC");
    }

    [Fact]
    public void NobleHouseOpensWithClosenessAndTradesAtTheOfferedPrice()
    {
        var ui = Scene();
        var main = Game.Make<MainUI>();
        var panel = Game.Panel<HaoMenPanel>(ui, "HaoMenPanel");
        var a = Sub<HaoMenPanelA>(panel, "PanelA");
        var b = Sub<HaoMenPanelB>(panel, "PanelB");
        var c = Sub<HaoMenPanelC>(panel, "PanelC");
        // Loads one PerHaoMen row prefab for each house listed in AllHaoMenData.
        for (int i = 0; i < MainLoad.AllHaoMenData.Count; i++) Game.Prefab<PerHaoMen>("AllHaoMen/" + i);
        Game.Prefab<PerHaoMenTrade>("PerHaoMenTrade");
        Game.Prefab<PerNPCIcon>("AllNPC/Famous/Icon/0");
        MainLoad.NPCHave.Add(new List<string> { "0", "30" });   // 沈括, of the 沈家 (house 0)
        MainLoad.PropHave.Clear();
        var offers = MainLoad.HaoMenTrade_now;                   // house 0's offers need 10, 20, … 80
        offers[0][4] = "1";                                      // the house sells, the player buys
        offers[1][4] = "0";                                      // the house buys
        var buy = offers[0]; var sell = offers[1];
        // One frame lets MainUI's Start run before its button is clicked, since Game.Make runs
        // Start only on the next frame.
        Engine.Step();
        Game.Click(main, "HaoMenBT");
        Engine.Step(3);
        var rows = Game.At(a, "AllHao/Viewport/Content");
        // House 0 shows the closeness of 30 added above. House 1 has no known member, so it shows
        // its locked tip and no trade button.
        Assert.Equal("关系值：30", Game.Text(rows.Find("0"), "Relation"));
        Assert.True(Active(rows.Find("0"), "TradeBT"));
        Assert.False(Active(rows.Find("1"), "TradeBT"));
        Assert.Equal("暂未结交", Game.Text(rows.Find("1"), "UnLockTip"));

        Game.Click(rows.Find("0"), "TradeBT");
        Engine.Step(3);
        var trades = Game.At(b, "AllTrade/Viewport/Content");
        // House 0 lists all eight of its offers. Only those whose closeness need is at most 30 get
        // an active trade button.
        Assert.Equal(8, trades.childCount);
        Assert.True(Active(trades.Find("2"), "TradeBT"));                   // needs 30
        Assert.Equal("(关系需40)", Game.Text(trades.Find("3"), "UnLockNum"));
        Assert.False(Active(trades.Find("3"), "TradeBT"));

        // The price of an offer is its amount [2] times its unit price [3]. This is also the
        // amount the house pays when it buys.
        int cost = int.Parse(buy[2]) * int.Parse(buy[3]);
        Game.Click(trades.Find("0"), "TradeBT");
        Engine.Step();
        // Opening the confirm panel pauses the game until the trade is settled.
        Assert.True(MainLoad.isGamePause);
        Game.Click(c, "SureBT");                                             // no coins yet
        Assert.True(Tipped(ui, "银钱不足！"));
        Assert.Equal(0, Game.Coins());
        // A purchase that fails keeps the offer in HaoMenTrade_now and leaves the coins unchanged.
        Assert.Contains(buy, offers);
        // Gives exactly cost + 7 coins, so the 7 left over prove the full price was taken.
        FormulaData.AddOrRemoveCoins(cost + 7, "A");
        Game.Click(c, "SureBT");
        Assert.Equal(7, Game.Coins());
        // The bought amount is added to PropHave under the goods id buy[1].
        Assert.Equal(buy[2], MainLoad.PropHave.Find(p => p[0] == buy[1])[1]);
        Assert.DoesNotContain(buy, offers);
        Assert.False(MainLoad.isGamePause);                                  // back in PanelB, the day runs on
        Engine.Step(3);
        Assert.True(b.gameObject.activeSelf);
        // The settled offer is gone, so the list drops from 8 rows to 7, and row "0" now holds the
        // selling offer.
        Assert.Equal(7, trades.childCount);

        // Clears any stack of that goods, then holds exactly the amount the house asks for. After
        // the sale the PropHave row must vanish entirely, not stay at 0.
        MainLoad.PropHave.RemoveAll(p => p[0] == sell[1]);
        MainLoad.PropHave.Add(new List<string> { sell[1], sell[2] });        // just enough to sell
        Game.Click(trades.Find("0"), "TradeBT");
        Engine.Step();
        Game.Click(c, "SureBT");
        // Coins grow by amount × unit price on top of the 7 left from the purchase.
        Assert.Equal(7 + int.Parse(sell[2]) * int.Parse(sell[3]), Game.Coins());
        Assert.DoesNotContain(MainLoad.PropHave, p => p[0] == sell[1]);
        Assert.DoesNotContain(sell, offers);
        Assert.False(MainLoad.isGamePause);
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void CricketFightTakesTheStakeAndPaysThroughTheAd()
    {
        var ui = Scene();
        var top = Game.Make<AllTopBT>();
        var panel = Crickets(ui);
        var a = panel.transform.Find("PanelA");
        // 1200 coins are enough for two presses of 500 but not for a third.
        FormulaData.AddOrRemoveCoins(1200, "A");
        Engine.Step();
        Game.Click(top, "DouXishuaiBT");
        Engine.Step(2);
        // Starting with a stake of 0 is refused with a tip.
        Game.Click(a, "StartBT");
        Assert.True(Tipped(ui, "下注金额不能为零！"));
        var add = a.Find("AddBT").GetComponent<XiShuaiAddOrRemoveCoins>();
        // Holding the button down, rather than clicking it, makes the stake repeat while the
        // frames pass.
        add.OnPointerDown(null);
        Engine.Step(13);                     // fires on frames 1, 7 and 13: 500, 1000, then too few coins
        add.OnPointerUp(null);
        // The third step would have made 1500, more than the 1200 coins held, so the stake stops
        // at 1000 and the "not enough money" tip is queued.
        Assert.Equal(1000, panel.ConisNum_XiaZhu);
        Assert.True(Tipped(ui, "银钱不足！"));
        var remove = a.Find("RemoveBT").GetComponent<XiShuaiAddOrRemoveCoins>();
        remove.OnPointerDown(null);
        Engine.Step();
        remove.OnPointerUp(null);
        // One short press of RemoveBT lowers the stake by one step of 500.
        Assert.Equal(500, panel.ConisNum_XiaZhu);
        // Picks cricket "1" as the one the player bets on.
        Game.Click(a, "1");
        int plays = Int(8);
        Game.Click(a, "StartBT");
        // The stake is taken at the start: 1200 − 500 = 700.
        Assert.Equal(700, Game.Coins());
        // Each fight uses one of the plays counted in PerData[8].
        Assert.Equal(plays - 1, Int(8));
        // isNoClose holds the panel open while the fight runs.
        Assert.True(MainLoad.isNoClose);
        var c = panel.transform.Find("PanelC");
        // Waits up to 700 frames for the fight to reach its result on PanelC, since the winner is
        // chosen at random.
        for (int i = 0; i < 700 && !c.gameObject.activeSelf; i++) Engine.Step();
        bool won = panel.XiShuaiID_ShengLi == 1;
        Assert.Equal(won ? "“金甲元帅”赢了，你押对了！" : "“紫金将军”赢了，你押错了！", Game.Text(c, "EndTip"));
        Engine.Step();
        Game.Click(c, "DoubleBT");           // 6× the stake on a win, the stake back on a loss
        Engine.Step();
        // A win gives 700 + 6 × 500 = 3700. A loss gives back the stake: 700 + 500 = 1200.
        Assert.Equal(won ? 3700 : 1200, Game.Coins());
        Assert.False(MainLoad.isOpenXishuaiPanel);
        Engine.Step();
        Game.Click(top, "DouXishuaiBT");     // straight back in: the bet screen, not the old result
        Engine.Step(60);
        Assert.True(a.gameObject.activeSelf);
        Assert.False(c.gameObject.activeSelf);
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void AWinOnEitherCricketHoldsBackUntilItIsTaken()
    {
        var ui = Scene();
        var panel = Crickets(ui);
        var c = panel.transform.Find("PanelC");
        foreach (int cricket in new[] { 1, 0 })
        {
            // Opens the panel through its flag, the same way the top button does.
            MainLoad.isOpenXishuaiPanel = true;
            Engine.Step(2);
            // PanelB hands over the winner: the one the player bet 500 on
            panel.XiShuaiID_Select = panel.XiShuaiID_ShengLi = cricket;
            panel.ConisNum_XiaZhu = 500;
            panel.transform.Find("PanelA").gameObject.SetActive(false);
            c.gameObject.SetActive(true);
            Engine.Step();
            // With the result still waiting, Back must not close the panel.
            Game.Click(ui, "Back");
            Engine.Step();
            Assert.True(MainLoad.isOpenXishuaiPanel);
            // Cricket 1's win is taken through SureBT and cricket 0's through the ad's DoubleBT,
            // so each button is checked once.
            Game.Click(c, cricket == 1 ? "SureBT" : "DoubleBT");
            Engine.Step(2);
            Assert.False(MainLoad.isNoClose);
            Assert.False(MainLoad.isOpenXishuaiPanel);
        }
        // Starting from 0 coins, SureBT pays 2 × 500 = 1000 and DoubleBT pays 6 × 500 = 3000.
        Assert.Equal(1000 + 3000, Game.Coins());
    }

    [Fact]
    public void MemoryEventPaysFragmentsAndRestartsItsCountdown()
    {
        var ui = Scene();
        var events = Game.Make<AllTimeEvents>();
        var panel = Game.Panel<GetMemoryPanel>(ui, "GetMemoryPanel");
        MainLoad.PerData[2] = "5";                    // level 5: 4 fragments
        // 601 frames are enough for the memory event's countdown to run out and for button "0" to
        // show.
        Engine.Step(601);
        Assert.True(Active(events, "0"));
        MainLoad.GuidOrder = 10;
        Game.Click(events, "0");                      // the guide isn't done yet
        Engine.Step();
        Assert.False(panel.gameObject.activeSelf);
        MainLoad.GuidOrder = 100;
        Game.Click(events, "0");
        Engine.Step(2);
        // The panel shows the fragment count before anything is paid.
        Assert.Equal("4", Game.Text(panel, "Memory/Num"));
        Game.Click(panel, "GetBT");
        Engine.Step();
        // GetBT pays the plain 4 fragments into PerData[1].
        Assert.Equal(4, Int(1));
        // Taking the reward restarts the countdown at its full length, less the frame or two that
        // have passed since.
        Assert.InRange(MainLoad.TimeEventsCD_Now[0], MainLoad.TimeEventsCD[0] - 2, MainLoad.TimeEventsCD[0]);
        Assert.False(panel.gameObject.activeSelf);

        MainLoad.PerData[2] = "9";                    // level 9: 6 fragments, ×3 through the ad
        // A countdown of 1 brings the event back after two frames.
        MainLoad.TimeEventsCD_Now[0] = 1;
        Engine.Step(2);
        Game.Click(events, "0");
        Engine.Step(2);
        Game.Click(panel, "DoubleBT");
        Engine.Step();
        // The 4 from before plus 6 × 3 = 18 through the ad.
        Assert.Equal(4 + 18, Int(1));
        Assert.False(MainLoad.isOpenGetMemoryPanel);
        Assert.InRange(MainLoad.TimeEventsCD_Now[0], MainLoad.TimeEventsCD[0] - 2, MainLoad.TimeEventsCD[0]);
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void PoetryMeetingNeedsFameThenTalksToEachGuestOnce()
    {
        var ui = Scene();
        var events = Game.Make<AllTimeEvents>();
        var ask = Game.Panel<MeetAskPanel>(ui, "MeetAskPanel");
        var meet = Meeting(ui);
        // A countdown of 1 makes the meeting button "1" show within two frames.
        MainLoad.TimeEventsCD_Now[1] = 1;
        Engine.Step(2);
        Game.Click(events, "1");
        Engine.Step(2);
        Assert.Equal("湖园诗会", Game.Text(ask, "Name"));    // fame 10 needed, guests 3 and 4
        Game.Click(ask, "MeetBT");
        // Fame starts below the 10 this meeting needs, so joining is refused and the meeting panel
        // stays closed.
        Assert.True(Tipped(ui, "名气不足，无法参加！"));
        Assert.False(MainLoad.isOpenMeetingpanel);
        // Exactly 10 fame is enough to join.
        MainLoad.PerData[14] = "10";
        Game.Click(ask, "MeetBT");
        Engine.Step(3);
        var b = meet.transform.Find("PanelB");
        var d = meet.transform.Find("PanelD");
        // Each guest is given the topic button to choose and the seconds its talk lasts before
        // PanelD shows.
        foreach (var (guest, topic, seconds) in new[] { ("3", "SelectB", 5), ("4", "SelectA", 3) })
        {
            Game.At(meet, "PanelA/AllNPC/" + guest).GetComponent<Button>().onClick.Invoke();
            Engine.Step(2);
            Assert.Equal(MainLoad.AllFamousNPC[int.Parse(guest)][0], Game.Text(b, "Name"));
            Game.Click(b, topic);
            // The talk runs for seconds × 60 frames, plus one frame for PanelD to open.
            Engine.Step(seconds * 60 + 1);
            Assert.True(d.gameObject.activeSelf);
            int fame = Int(14);
            bool liked = Active(d, "DoubleBT");
            // DoubleBT shows only when the guest liked the talk, and only such a talk creates a
            // closeness row for that guest.
            Assert.Equal(liked, Closeness(guest) != null);
            if (liked) Assert.Equal("亲密度：+" + Closeness(guest), Game.Text(d, "Relation"));
            // A liked talk is closed through CancelBT, which turns down the ad. Any other talk is
            // closed through CloseBT.
            Game.Click(d, liked ? "CancelBT" : "CloseBT");
            Engine.Step(2);
        }
        // Fame may rise by at most 6 over the two talks, whichever way they go.
        Assert.InRange(Int(14), 10, 16);
        Game.At(meet, "PanelA/AllNPC/3").GetComponent<Button>().onClick.Invoke();
        // Clicking a guest who has already talked only queues the "talk has ended" tip.
        Assert.True(Tipped(ui, "交谈已经结束！"));
        // Each talked-to guest is marked as "id|1" in NPCIDForMeet.
        Assert.Equal(new List<string> { "3|1", "4|1" }, MainLoad.NPCIDForMeet);
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void MeetingAdTriplesClosenessAndFame()
    {
        var ui = Scene();
        var meet = Meeting(ui);
        // Guest 5 is marked as talked to and guest 6 is not.
        MainLoad.NPCIDForMeet = new List<string> { "5|1", "6|0" };
        MainLoad.isOpenMeetingpanel = true;
        Engine.Step(2);
        var d = meet.transform.Find("PanelD").GetComponent<MeetingPanelD>();
        do
        {   // the act hands over to PanelD, as ActForMeet.EndShow does, until the talk goes well
            d.gameObject.SetActive(false);
            d.NPCID = 5;
            d.ActID = 1;
            d.gameObject.SetActive(true);
        } while (!Active(d, "DoubleBT"));
        Engine.Step();
        int closeness = int.Parse(Closeness("5")), fame = Int(14);
        // Reads the shown gains from the text after "+".
        int gainC = int.Parse(Game.Text(d, "Relation").Split('+')[1]), gainF = int.Parse(Game.Text(d, "MingQi").Split('+')[1]);
        Game.Click(d, "DoubleBT");
        Engine.Step();
        // The ad adds three times the shown gain to what was already paid.
        Assert.Equal(closeness + 3 * gainC, int.Parse(Closeness("5")));
        Assert.Equal(fame + 3 * gainF, Int(14));
        Assert.False(d.gameObject.activeSelf);
    }

    [Fact]
    public void FamousQuizWrongAnswerIsCorrectedThroughTheAdThenTripled()
    {
        var ui = Scene();
        var panel = Game.Panel<FamousQPanel>(ui, "FamousQPanel");
        var a = Sub<FamousQPanelA>(panel, "PanelA");
        var b = Sub<FamousQPanelB>(panel, "PanelB");
        var c = Sub<FamousQPanelC>(panel, "PanelC");
        // perQuestion is private, so it is read by reflection. Its [1] names the right answer, and
        // "0" means SelectA.
        var key = typeof(FamousQPanelA).GetField("perQuestion", BindingFlags.NonPublic | BindingFlags.Instance);
        foreach (string npc in new[] { "1", "0" })
        {
            var person = Game.Make<PerFamous_S>(npc);
            Engine.Step();
            Game.Click(person, "UI/BT");
            Engine.Step(2);
            Assert.Equal(MainLoad.AllFamousNPC[int.Parse(npc)][0], Game.Text(a, "Name"));
            // For guest "0" the choice matches right, so the answer is correct. For guest "1" it
            // is the opposite, so the answer is always wrong.
            bool right = ((List<string>)key.GetValue(a))[1] == "0";
            Game.Click(a, (npc == "0") == right ? "SelectA" : "SelectB");   // 周邦彦 gets a wrong answer
            Engine.Step(2);
            // FamousData_Now[2] becomes "1" once a question is answered, whether right or wrong.
            Assert.Equal("1", MainLoad.FamousData_Now[2]);
            if (npc == "1")
            {
                Assert.True(b.gameObject.activeSelf);
                // The wrong answer leads to PanelB and gives no closeness yet.
                Assert.Null(Closeness("1"));
                // The ad on PanelB corrects the answer and moves on to PanelC with the normal
                // reward.
                Game.Click(b, "ReCorrectBT");
                Engine.Step(2);
            }
            Assert.True(c.gameObject.activeSelf);
            // Both guests end up with 2 closeness before the ad choice on PanelC.
            Assert.Equal("2", Closeness(npc));
            Game.Click(c, npc == "1" ? "DoubleBT" : "CancelBT");
            Engine.Step();
            Assert.False(MainLoad.isOpenFamousQpanel);
        }
        // Guest 1 gets 2 plus 3 × 2 through DoubleBT, which makes 8.
        Assert.Equal("8", Closeness("1"));
        // Fame: guest 1 gives 2 plus 6 through the ad, and guest 0 gives a plain 2.
        Assert.Equal(2 + 6 + 2, Int(14));
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void LetterIsWrittenForFiveSecondsThenPaid()
    {
        var ui = Scene();
        var c = Letters(ui);
        var panel = c.transform.parent;
        // A running total of the coins expected after each letter.
        long coins = 0;
        foreach (string man in new[] { "0", "3" })
        {
            var person = Game.Make<PerNomal_S>(man);
            Engine.Step();
            Game.Click(person, "UI/BT");
            Engine.Step(2);
            // The letter pays NormalData_Now[2], and PanelA shows that amount before writing
            // starts.
            int pay = int.Parse(MainLoad.NormalData_Now[2]);
            Assert.Equal(pay.ToString(), Game.Text(panel, "PanelA/Conis/Num"));
            Game.Click(panel, "PanelA/SureBT");
            Engine.Step();
            // The letter is signed with the writer's name from AllNormalMan followed by "敬上".
            Assert.Equal(MainLoad.AllNormalMan[int.Parse(man)][0] + "敬上", Game.Text(panel, "PanelB/hang4"));
            Game.Click(ui, "Back");                 // can't leave while writing
            // 298 frames into the 300-frame, five-second writing, PanelC has still not shown.
            Engine.Step(298);
            Assert.True(MainLoad.isOpenLetterPanel);
            Assert.False(c.gameObject.activeSelf);
            Engine.Step(2);
            Assert.True(c.gameObject.activeSelf);
            // The first letter is taken through the ad, which pays five times. The second is taken
            // plainly through GetBT.
            Game.Click(c, man == "0" ? "DoubleBT" : "GetBT");
            Engine.Step();
            coins += man == "0" ? 5 * pay : pay;
            Assert.Equal(coins, Game.Coins());
            // NormalData_Now[3] becomes "1" once the letter is paid.
            Assert.Equal("1", MainLoad.NormalData_Now[3]);
            Assert.False(MainLoad.isOpenLetterPanel);
            Assert.False(MainLoad.isNoClose);
        }
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void AdsAreLoadedRetriedShownForTheAskingPanelAndReloaded()
    {
        // Starts without Scene() so the test can build PanelUI and its panels before MainUpdate
        // asks for the first ad.
        Game.Start();
        MainLoad.GuidOrder = 100;
        var ui = Game.Make<PanelUI>();
        var memory = Game.Panel<GetMemoryPanel>(ui, "GetMemoryPanel");
        var letter = Letters(ui);
        Game.Make<MainUpdate>();
        // The ad object that ADShow holds is private, so it is read by reflection to make it fail
        // and to check that it was loaded again.
        var held = typeof(ADShow).GetField("_lgAbsRewardVideoAd", BindingFlags.NonPublic | BindingFlags.Instance);
        MainLoad.isOpenGetMemoryPanel = true;
        Engine.Step();                               // MainUpdate's Start asks for the first ad
        ((ByteDance.Union.LGAbsRewardVideoAd)held.GetValue(ADShow.Instance)).OnLoadError(-1, "no fill");
        Assert.True(MainLoad.isLoadADFail);
        // On the next frame MainUpdate asks for a new ad and clears the flag.
        Engine.Step();                               // MainUpdate asks again
        Assert.False(MainLoad.isLoadADFail);
        Game.Click(memory, "DoubleBT");              // still loading: nothing shows
        Engine.Step();
        Assert.Equal(0, Int(1));
        // By now the ad is ready, so the same click pays.
        Game.Click(memory, "DoubleBT");
        Engine.Step();
        Assert.Equal(3 * FormulaData.MemoryGetNum(), Int(1));
        // The ad's reward goes only to the panel that asked for it, so no coins appear.
        Assert.Equal(0, Game.Coins());
        Assert.NotNull(held.GetValue(ADShow.Instance));   // the panel loaded the next one

        // A letter worth 20 coins, with its [3] still at "0".
        MainLoad.NormalData_Now = new List<string> { "Normal0", "0", "20", "0" };
        MainLoad.isOpenLetterPanel = true;
        Engine.Step(2);
        Game.Click(letter.transform.parent, "PanelA/SureBT");
        // 302 frames cover the 300-frame writing and PanelC's showing.
        Engine.Step(302);
        Game.Click(letter, "DoubleBT");
        Engine.Step();
        // DoubleBT pays 5 × 20 = 100.
        Assert.Equal(100, Game.Coins());
        // The memory reward from before is not paid a second time.
        Assert.Equal(3 * FormulaData.MemoryGetNum(), Int(1));
        Assert.NotNull(held.GetValue(ADShow.Instance));
        Assert.Empty(Engine.Errors);
    }
}
