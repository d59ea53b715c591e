/*
 * Writes the game state held in MainLoad's static fields to one XML file. Update runs an autosave
 * counter that advances only while no UI is open and raises MainLoad.isSaveData every 601 frames.
 * Other code can raise the same flag, and whichever way it is set, the next Update clears it and
 * calls SaveAllData. SaveAllData builds the document as one string, then overwrites the save file
 * in a single write. The document holds a fixed a1 element of single values followed by one
 * element per row of each MainLoad list.
 */
using UnityEngine;

public class SaveData : MonoBehaviour
{
    /// <summary>
    /// Rebuilt from the persistent data path and MainLoad.saveName on every save, so changing
    /// saveName redirects the next save.
    /// </summary>
    private string path = null;

    /// <summary>
    /// Holds the XML text while it is built. It is reset at the start of each save, so text from an
    /// earlier save never carries over.
    /// </summary>
    private string save_data = null;

    /// <summary>
    /// Autosave frame counter running from 0 to 600. It counts frames, not seconds, so the interval
    /// depends on the frame rate, about 10 seconds at 60 frames per second.
    /// </summary>
    private int AutoSaveCD;


    void Start()
    {
        AutoSaveCD = 0;
    }

    void Update()
    {
        // While any UI is open the counter pauses but keeps its value, so autosave resumes where
        // it left off once the UI closes.
        if(MainLoad.isOpenUI == false)
        {
            // Starting from 0, it takes 600 increments to reach 600 and one more frame to trigger,
            // so a save is requested every 601 UI-free frames.
            if (AutoSaveCD < 600)
            {
                AutoSaveCD++;
            }
            else
            {
                AutoSaveCD = 0;
                // Autosave only raises the shared flag, so it goes through the same path as a save
                // requested elsewhere.
                MainLoad.isSaveData = true;
            }
        }

        // This check runs even while UI is open, so a save requested by other code is not held
        // back by the autosave pause. The flag is cleared before saving, so several requests
        // raised before this frame still produce a single write.
        if (MainLoad.isSaveData)
        {
            MainLoad.isSaveData = false;
            SaveAllData();
        }
    }

    private void SaveAllData()
    {
        // persistentDataPath is Unity's writable per-application folder, which is kept between
        // runs.
        path = Application.persistentDataPath + "/" + MainLoad.saveName;
        save_data = "<?xml version=\"1.0\" encoding=\"utf-8\" ?><data>";
        // One a1 element carries all single values as attributes ab to bw in a fixed order, with
        // no bb. Each value is inserted through its string form without escaping, so it must
        // contain no double quote, ampersand or angle bracket, or the XML breaks.
        save_data = save_data + "<a1 ab=\"" + MainLoad.PerData[0] + "\" ac=\"" + MainLoad.PerData[1]
            + "\" ad=\"" + MainLoad.PerData[2] + "\" ae=\"" + MainLoad.PerData[3]
             + "\" af=\"" + MainLoad.PerData[4] + "\" ag=\"" + MainLoad.PerData[5]
              + "\" ah=\"" + MainLoad.PerData[6] + "\" ai=\"" + MainLoad.PerData[7]
               + "\" aj=\"" + MainLoad.PerData[8] + "\" ak=\"" + MainLoad.PerData[9]
                + "\" al=\"" + MainLoad.PerData[10] + "\" am=\"" + MainLoad.PerData[11]
                 + "\" an=\"" + MainLoad.PerData[12] + "\" ao=\"" + MainLoad.PerData[13]
                  + "\" ap=\"" + MainLoad.PerData[14] + "\" aq=\"" + MainLoad.PerData[15]
                  + "\" ar=\"" + MainLoad.PerData[16] + "\" as=\"" + MainLoad.TimeEventsCD_Now[0]
                  + "\" at=\"" + MainLoad.TimeEventsCD_Now[1] + "\" au=\"" + MainLoad.SetData[0]
                  + "\" av=\"" + MainLoad.SetData[1] + "\" aw=\"" + MainLoad.ShopData_Coins_now[0]
                  + "\" ax=\"" + MainLoad.ShopData_Coins_now[1] + "\" ay=\"" + MainLoad.ShopData_Coins_now[2]
                  + "\" az=\"" + MainLoad.ShopData_Coins_now[3] + "\" ba=\"" + MainLoad.ShopData_Hotel_Now[0]
                  + "\" bc=\"" + MainLoad.ShopData_Hotel_Now[1] + "\" bd=\"" + MainLoad.ShopData_Hotel_Now[2]
                  + "\" be=\"" + MainLoad.ShopData_Hotel_Now[3] + "\" bf=\"" + MainLoad.ShopData_Hotel_Now[4]
                  + "\" bg=\"" + MainLoad.ShopData_Hotel_Now[5] + "\" bh=\"" + MainLoad.ShopData_Hotel_Now[6]
                  + "\" bi=\"" + MainLoad.ShopData_Hotel_Now[7] + "\" bj=\"" + MainLoad.ShopData_Hotel_Now[8]
                  + "\" bk=\"" + MainLoad.ShopData_Hotel_Now[9] + "\" bl=\"" + MainLoad.ShopData_Hotel_Now[10]
                  + "\" bm=\"" + MainLoad.ShopData_Hotel_Now[11] + "\" bn=\"" + MainLoad.ShopData_Ship_now[0]
                  + "\" bo=\"" + MainLoad.ShopData_Ship_now[1] + "\" bp=\"" + MainLoad.ShopData_Ship_now[2]
                  + "\" bq=\"" + MainLoad.ShopData_Dang_now[0] + "\" br=\"" + MainLoad.ShopData_Dang_now[1]
                  + "\" bs=\"" + MainLoad.ShopData_Dang_now[2] + "\" bt=\"" + MainLoad.ShopData_Dang_now[3]
                  + "\" bu=\"" + MainLoad.KnowEffctForGoods[0] + "\" bv=\"" + MainLoad.KnowEffctForGoods[1]
                  + "\" bw=\"" + MainLoad.KnowEffctForGoods[2]
                  + "\"/>";



        // Each list becomes a run of same-named elements, one per row in list order, so an empty
        // list writes none. Every row here needs at least six entries, written as attributes a to
        // f. A shorter row makes the index throw before the write, leaving the file unchanged and
        // the request already cleared.
        for (int i = 0; i < MainLoad.CoinsBill_now.Count; i++)
        {
            save_data = save_data + "<a2" + " a=\"" + MainLoad.CoinsBill_now[i][0] + "\""
                + " b=\"" + MainLoad.CoinsBill_now[i][1] + "\""
                + " c=\"" + MainLoad.CoinsBill_now[i][2] + "\""
                + " d=\"" + MainLoad.CoinsBill_now[i][3] + "\""
                 + " e=\"" + MainLoad.CoinsBill_now[i][4] + "\""
                  + " f=\"" + MainLoad.CoinsBill_now[i][5] + "\"" + "/>";
        }
        for (int i = 0; i < MainLoad.Dang_now.Count; i++)
        {
            save_data = save_data + "<a3" + " a=\"" + MainLoad.Dang_now[i][0] + "\""
                + " b=\"" + MainLoad.Dang_now[i][1] + "\""
                + " c=\"" + MainLoad.Dang_now[i][2] + "\""
                + " d=\"" + MainLoad.Dang_now[i][3] + "\""
                 + "/>";
        }
        // Ship rows are written with thirteen attributes, a to m, so each row needs at least
        // thirteen entries.
        for (int i = 0; i < MainLoad.ShipHave_now.Count; i++)
        {
            save_data = save_data + "<a4" + " a=\"" + MainLoad.ShipHave_now[i][0] + "\""
                + " b=\"" + MainLoad.ShipHave_now[i][1] + "\""
                + " c=\"" + MainLoad.ShipHave_now[i][2] + "\""
                + " d=\"" + MainLoad.ShipHave_now[i][3] + "\""
                 + " e=\"" + MainLoad.ShipHave_now[i][4] + "\""
                  + " f=\"" + MainLoad.ShipHave_now[i][5] + "\""
                   + " g=\"" + MainLoad.ShipHave_now[i][6] + "\""
                    + " h=\"" + MainLoad.ShipHave_now[i][7] + "\""
                     + " i=\"" + MainLoad.ShipHave_now[i][8] + "\""
                      + " j=\"" + MainLoad.ShipHave_now[i][9] + "\""
                       + " k=\"" + MainLoad.ShipHave_now[i][10] + "\""
                        + " l=\"" + MainLoad.ShipHave_now[i][11] + "\""
                         + " m=\"" + MainLoad.ShipHave_now[i][12] + "\""
                         + "/>";
        }
        // Only index 0 of each skill row is saved; any later entries are not written.
        for (int i = 0; i < MainLoad.Skill_now.Count; i++)
        {
            save_data = save_data + "<a5" + " a=\"" + MainLoad.Skill_now[i][0] + "\""
                 + "/>";
        }
        for (int i = 0; i < MainLoad.KnowData_now.Count; i++)
        {
            save_data = save_data + "<a6" + " a=\"" + MainLoad.KnowData_now[i][0] + "\""
                + " b=\"" + MainLoad.KnowData_now[i][1] + "\""
                + " c=\"" + MainLoad.KnowData_now[i][2] + "\""
                + " d=\"" + MainLoad.KnowData_now[i][3] + "\""

                 + "/>";
        }

        // The a7 and a8 rows each store two values, a and b.
        for (int i = 0; i < MainLoad.PropHave.Count; i++)
        {
            save_data = save_data + "<a7" + " a=\"" + MainLoad.PropHave[i][0] + "\""
                + " b=\"" + MainLoad.PropHave[i][1] + "\""
                 + "/>";
        }

        for (int i = 0; i < MainLoad.NPCHave.Count; i++)
        {
            save_data = save_data + "<a8" + " a=\"" + MainLoad.NPCHave[i][0] + "\""
                + " b=\"" + MainLoad.NPCHave[i][1] + "\""
                 + "/>";
        }

        // Seven values per row, a to g. The closing quote of g is written together with the
        // element end.
        for (int i = 0; i < MainLoad.HaoMenTrade_now.Count; i++)
        {
            save_data = save_data + "<a9" + " a=\"" + MainLoad.HaoMenTrade_now[i][0] + "\""
                + " b=\"" + MainLoad.HaoMenTrade_now[i][1] + "\""
                + " c=\"" + MainLoad.HaoMenTrade_now[i][2] + "\""
                + " d=\"" + MainLoad.HaoMenTrade_now[i][3] + "\""
                 + " e=\"" + MainLoad.HaoMenTrade_now[i][4] + "\""
                 + " f=\"" + MainLoad.HaoMenTrade_now[i][5] + "\"" + " g=\"" + MainLoad.HaoMenTrade_now[i][6]
                 + "\"/>";
        }

        for (int i = 0; i < MainLoad.TaskData_now.Count; i++)
        {
            save_data = save_data + "<a10" + " a=\"" + MainLoad.TaskData_now[i][0] + "\""
                + " b=\"" + MainLoad.TaskData_now[i][1] + "\""
                + " c=\"" + MainLoad.TaskData_now[i][2] + "\""
                + " d=\"" + MainLoad.TaskData_now[i][3] + "\""
                 + " e=\"" + MainLoad.TaskData_now[i][4] + "\""
                 + " f=\"" + MainLoad.TaskData_now[i][5] + "\""
                 + "/>";
        }

        for (int i = 0; i < MainLoad.ShopData_Sell_now.Count; i++)
        {
            save_data = save_data + "<a11" + " a=\"" + MainLoad.ShopData_Sell_now[i][0] + "\""
                + " b=\"" + MainLoad.ShopData_Sell_now[i][1] + "\""
                + " c=\"" + MainLoad.ShopData_Sell_now[i][2] + "\""
                + " d=\"" + MainLoad.ShopData_Sell_now[i][3] + "\""
                 + " e=\"" + MainLoad.ShopData_Sell_now[i][4] + "\""
                 + " f=\"" + MainLoad.ShopData_Sell_now[i][5] + "\""
                  + " g=\"" + MainLoad.ShopData_Sell_now[i][6] + "\""
                   + " h=\"" + MainLoad.ShopData_Sell_now[i][7] + "\""
                  + "/>";
        }
        // Twelve values per row, a to l, so each row needs at least twelve entries.
        for (int i = 0; i < MainLoad.ShopData_Tech_now.Count; i++)
        {
            save_data = save_data + "<a12" + " a=\"" + MainLoad.ShopData_Tech_now[i][0] + "\""
                + " b=\"" + MainLoad.ShopData_Tech_now[i][1] + "\""
                + " c=\"" + MainLoad.ShopData_Tech_now[i][2] + "\""
                + " d=\"" + MainLoad.ShopData_Tech_now[i][3] + "\""
                 + " e=\"" + MainLoad.ShopData_Tech_now[i][4] + "\""
                 + " f=\"" + MainLoad.ShopData_Tech_now[i][5] + "\""
                   + " g=\"" + MainLoad.ShopData_Tech_now[i][6] + "\""
                    + " h=\"" + MainLoad.ShopData_Tech_now[i][7] + "\""
                     + " i=\"" + MainLoad.ShopData_Tech_now[i][8] + "\""
                      + " j=\"" + MainLoad.ShopData_Tech_now[i][9] + "\""
                 + " k=\"" + MainLoad.ShopData_Tech_now[i][10] + "\""
                  + " l=\"" + MainLoad.ShopData_Tech_now[i][11] + "\""

                 + "/>";
        }
        // Three values per row, a to c.
        for (int i = 0; i < MainLoad.ShopGetCoinsTip.Count; i++)
        {
            save_data = save_data + "<a13" + " a=\"" + MainLoad.ShopGetCoinsTip[i][0] + "\""
                + " b=\"" + MainLoad.ShopGetCoinsTip[i][1] + "\""
                + " c=\"" + MainLoad.ShopGetCoinsTip[i][2] + "\""
                 + "/>";
        }

        // a14 holds the single player ID value and is written even when every list is empty.
        save_data = save_data + "<a14" + " a=\"" + MainLoad.PlayeruserID + "\""
            + "/>";

        save_data += "</data>";
        // Replaces the whole file in one call, using UTF-8 to match the encoding named in the XML
        // declaration.
        System.IO.File.WriteAllText(path, save_data, System.Text.Encoding.UTF8);
    }
}
