// Jobs 1 and 2: starting a new game or continuing from a save (MainLoad, TrueRandom, FormulaData),
// and saving it (SaveData) and reading it back (MainLoad.ReadData).
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class StartAndSaveTests
{
    /// <summary>
    /// A new game must reach the Story scene with the guide at its first step, load the fixed
    /// tables and an ID, and write no save file yet.
    /// </summary>
    [Fact]
    public void NewGameLoadsTablesAndOpensTheStoryWithTheGuide()
    {
        string dir = Game.Start(switchScene: false);
        // 58 frames are not enough for the scene change, and two more (60 in all) are.
        Engine.Step(58);
        Assert.Null(SceneManager.LoadedSceneName);   // the switch waits one second
        Engine.Step(2);
        Assert.Equal("Story", SceneManager.LoadedSceneName);
        // -2 is the guide step of a fresh game; the continued game in the next test reads 100
        // instead.
        Assert.Equal(-2, MainLoad.GuidOrder);
        Assert.True(MainLoad.isFirstStart);
        Assert.Equal(38, MainLoad.AllGoods.Count);
        Assert.Equal(15, MainLoad.ShopGetCoinsTip.Count);
        Assert.Equal(new List<int> { 32, 33, 34, 35, 36, 37 }, MainLoad.DangPropID);
        Assert.False(string.IsNullOrEmpty(MainLoad.PlayeruserID));
        Assert.False(File.Exists(Path.Combine(dir, MainLoad.saveName)));
        Assert.Empty(Engine.Errors);
    }

    /// <summary>
    /// The save is written by SaveData in the first game, and a second Start on the same folder
    /// reads it back.
    /// </summary>
    [Fact]
    public void ASaveWrittenBySaveDataContinuesInTheMainScene()
    {
        string dir = Game.Start();
        Game.Make<SaveData>();
        // Setting isSaveData makes the SaveData component write the file within the next frame.
        MainLoad.isSaveData = true;
        Engine.Step();
        Game.Start(dir);
        Assert.Equal("MainScene", SceneManager.LoadedSceneName);
        Assert.Equal(100, MainLoad.GuidOrder);
        Assert.False(MainLoad.isFirstStart);
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void TimedSaveWaits601FramesWithNoInterfaceOpen()
    {
        string dir = Game.Start();
        string file = Path.Combine(dir, MainLoad.saveName);
        Game.Make<SaveData>();
        // While isOpenUI is true, even 700 frames write nothing, so the timed save's count must
        // not pass while a panel is open.
        MainLoad.isOpenUI = true;
        Engine.Step(700);
        Assert.False(File.Exists(file));
        MainLoad.isOpenUI = false;
        // Once the interface closes, 600 frames still leave no file and the 601st writes it.
        Engine.Step(600);
        Assert.False(File.Exists(file));
        Engine.Step(1);
        Assert.True(File.Exists(file));
    }

    [Fact]
    public void SaveRoundTripKeepsCoinsDayAndLists()
    {
        string dir = Game.Start();
        var saver = Game.Make<SaveData>();
        FormulaData.AddOrRemoveCoins(12345, "A");
        MainLoad.PerData[4] = "7";
        MainLoad.PerData[1] = "42";
        MainLoad.PropHave.Add(new List<string> { "3", "15" });
        MainLoad.PropHave.Add(new List<string> { "20", "2" });
        MainLoad.NPCHave.Add(new List<string> { "5", "30" });
        MainLoad.Skill_now[2][0] = "4";
        MainLoad.ShopData_Sell_now[1][0] = "1";
        MainLoad.SetData[0] = "0";
        string id = MainLoad.PlayeruserID;
        var tasks = MainLoad.TaskData_now;
        MainLoad.isSaveData = true;
        Engine.Step();

        Game.Start(dir);
        Assert.Equal(12345, Game.Coins());
        Assert.Equal("7", MainLoad.PerData[4]);
        Assert.Equal("42", MainLoad.PerData[1]);
        Assert.Equal(new[] { "3|15", "20|2" }, MainLoad.PropHave.ConvertAll(p => p[0] + "|" + p[1]));
        Assert.Equal("5", MainLoad.NPCHave[0][0]);
        Assert.Equal("4", MainLoad.Skill_now[2][0]);
        // Loading must replace these tables, not append to them: Skill_now stays at 4 rows and
        // ShopData_Sell_now at 8 after the round trip.
        Assert.Equal(4, MainLoad.Skill_now.Count);
        Assert.Equal("1", MainLoad.ShopData_Sell_now[1][0]);
        Assert.Equal(8, MainLoad.ShopData_Sell_now.Count);
        Assert.Equal(15, MainLoad.ShopGetCoinsTip.Count);
        Assert.Equal("0", MainLoad.SetData[0]);
        Assert.Equal(id, MainLoad.PlayeruserID);
        Assert.Equal(tasks.Count, MainLoad.TaskData_now.Count);
    }

    /// <summary>
    /// PerData[0] keeps coins as "high|low", and the low part holds at most 99999999: 99999999 + 2
    /// = 100000001 gives "1|1", and taking 3 off borrows back to "0|99999998".
    /// </summary>
    [Fact]
    public void CoinsCarryAcrossTheHundredMillionPart()
    {
        Game.Start();
        FormulaData.AddOrRemoveCoins(99999999, "A");
        FormulaData.AddOrRemoveCoins(2, "A");
        Assert.Equal("1|1", MainLoad.PerData[0]);
        FormulaData.AddOrRemoveCoins(3, "R");
        Assert.Equal("0|99999998", MainLoad.PerData[0]);
    }

    /// <summary>
    /// GetRanom(n) gives 0 to n-1 and gives 0 when n is zero or negative; 400 draws with n = 4
    /// should hit all of 0, 1, 2 and 3.
    /// </summary>
    [Fact]
    public void TrueRandomStaysInRangeAndGivesZeroForNoRange()
    {
        Assert.Equal(0, TrueRandom.GetRanom(0));
        Assert.Equal(0, TrueRandom.GetRanom(-5));
        var seen = new HashSet<int>();
        for (int i = 0; i < 400; i++)
        {
            int r = TrueRandom.GetRanom(4);
            Assert.InRange(r, 0, 3);
            seen.Add(r);
        }
        Assert.Equal(4, seen.Count);
    }
}
