/*
 * Runs the game's ticking economy by mutating the shared MainLoad string tables once per frame.
 * Update first retries an ad load if one failed, then advances the in-game clock, takes a
 * countdown scale from the market state, and steps each shop type's countdown. When a countdown
 * finishes, the shop credits income into the matching MainLoad.ShopGetCoinsTip row or asks
 * FormulaData to generate new bills or Dang data. When the clock passes MainLoad.DayCD, the day
 * counter rises and UpdateDay runs the once-a-day refreshes in a fixed order and then requests a
 * save. A separate frame countdown compares the real calendar date and resets the daily counters.
 */
using System.Collections.Generic;
using UnityEngine;

public class MainUpdate : MonoBehaviour
{   
    /// <summary>
    /// Frames left before the next real-date check. It starts at 0, so the first frame checks.
    /// </summary>
    private int CD_updateTask = 0;
    /// <summary>
    /// Amount taken off each shop countdown per frame. While the market is active it is
    /// Market_Data[1], and otherwise it is 1.
    /// </summary>
    private int ShopOut_CD_Scale = 1;
    void Start()
    {
        initData();
    }

    // Update is called once per frame
    void Update()
    {
        // UpdateTime can bring on a day change and UpdateMarketData sets the scale, and both run
        // before the shop updates. This way the shops in the same frame see the new day's data and
        // the current scale.
        loadADAuto();
        UpdateTime();
        UpdateMarketData();
        UpdateShopSell_Basiness();
        UpdateShopTech_Basiness();
        UpdateShopCoins_AddBill();
        UpdateShopHotel_Basiness();
        UpdateShopDang_Basiness();
        UpdateTaskNum_BuQiNum();
    }

    void initData()
    {
        // Dispatches ad request "1" once at startup. loadADAuto repeats that same dispatch.
        ByteDance.Union.Singeton<ADShow>.Instance.FunctionDispatch("1");
    }

    //视频广告加载失败处理
    void loadADAuto()
    {
        if (MainLoad.isLoadADFail)
        {
            // The flag is cleared before dispatching, so each reported failure leads to exactly
            // one retry.
            MainLoad.isLoadADFail = false;
            ByteDance.Union.Singeton<ADShow>.Instance.FunctionDispatch("1");
        }
    }
    
    //游戏时间更新
    void UpdateTime()
    {
        // PerData[12] is the frame clock and only advances while the game is not paused. Counting
        // 0 up to DayCD and then rolling over makes a day last DayCD + 1 frames. For example, a
        // DayCD of 5 rolls over on the sixth frame.
        if (int.Parse(MainLoad.PerData[12])<MainLoad.DayCD)
        {
            if (!MainLoad.isGamePause)
            {
                MainLoad.PerData[12] = (int.Parse(MainLoad.PerData[12]) + 1).ToString();
            }
        }
        else
        {
            // PerData[4] is the day counter. It is incremented before UpdateDay, so every daily
            // step sees the new day number.
            MainLoad.PerData[12] = "0";
            MainLoad.PerData[4] = (int.Parse(MainLoad.PerData[4]) + 1).ToString();
            UpdateDay();
        }
    }

    //黑市数据更新
    void UpdateMarketData()
    {
        // PerData[11] is the count of market days left, which UpdateMarketDaysLast lowers once a
        // day. A scale above 1 shortens every shop cycle that uses it.
        if (int.Parse(MainLoad.PerData[11])>0) {
            ShopOut_CD_Scale = MainLoad.Market_Data[1];
        }else {
            ShopOut_CD_Scale = 1;
        }
    }

    //新的一天数据更新
    void UpdateDay()
    {
        // UpdateKnowData must run first, so that UpdateKnowDataEffect can find an entry for the
        // new day. isSaveData is raised last, after all daily changes.
        UpdateKnowData();
        UpdateKnowDataEffect();
        UpdateHaoMenTrade();
        UpdateShopConis_Bill();
        UpdateShipData();
        UpdateMarketDaysLast();
        UpdateShipPointPrice();
        MainLoad.isSaveData = true;
    }

    //更新知识下一天数据
    void UpdateKnowData()
    {
        FormulaData.CreatKnowData(1);
    }

    //更新知识货物影响数值
    void UpdateKnowDataEffect()
    {
        for (int i = 0; i < MainLoad.KnowData_now.Count; i++)
        {
            if (MainLoad.KnowData_now[i][0] == MainLoad.PerData[4])
            {
                // On a matching day the effect becomes three values: the goods class id from
                // AllKnowData, a percentage, and a step size.
                MainLoad.KnowEffctForGoods = new List<int>{
                    int.Parse(MainLoad.AllKnowData[int.Parse(MainLoad.KnowData_now[i][2])][0]),
                    int.Parse(MainLoad.KnowData_now[i][1]),
                    int.Parse(MainLoad.KnowData_now[i][3])
                };
                break;
            }
        }
        //100为比例基数
        if(MainLoad.KnowEffctForGoods[1] > 100)
        {
            // Step [1] is moved toward 100 by [2] every day, including the day a new entry is
            // loaded. For example, 130 with a step of 20 becomes 110, and the next day it is
            // clamped to 100. With no matching entry, the old values keep decaying.
            MainLoad.KnowEffctForGoods[1] = MainLoad.KnowEffctForGoods[1] - MainLoad.KnowEffctForGoods[2];
            //此变量需要向下趋近于100
            if (MainLoad.KnowEffctForGoods[1] < 100)
            {
                MainLoad.KnowEffctForGoods[1] = 100;
            }
        }else if (MainLoad.KnowEffctForGoods[1] < 100)
        {
            MainLoad.KnowEffctForGoods[1] = MainLoad.KnowEffctForGoods[1] + MainLoad.KnowEffctForGoods[2];
            //此变量需要向上趋近于100
            if (MainLoad.KnowEffctForGoods[1] > 100)
            {
                MainLoad.KnowEffctForGoods[1] = 100;
            }
        }
    }

    //更新世家贸易数据
    void UpdateHaoMenTrade()
    {
        // Trades are regenerated only on days that are multiples of UpateHaoMenTradeCD. With a
        // value of 7 that means days 7, 14, 21 and so on.
        if (int.Parse(MainLoad.PerData[4]) % MainLoad.UpateHaoMenTradeCD == 0)
        {
            FormulaData.CreateHaoMenTrade();
        }
    }

    //商店售卖数据更新
    void UpdateShopSell_Basiness()
    {
        if (!MainLoad.isGamePause)
        {
            // Row layout: [1] "0" means locked, [3] is the countdown, and from index 4 each slot
            // is "goodsId|count" or "null".
            for (int i = 0; i < MainLoad.ShopData_Sell_now.Count; i++)
            {
                //判断商店是否已经解锁
                if (MainLoad.ShopData_Sell_now[i][1] != "0")
                {
                    //判断商店的倒计时是否到了
                    if (int.Parse(MainLoad.ShopData_Sell_now[i][3]) > 0)
                    {
                        // With a scale above 1 the countdown can go below zero. Any value of 0 or
                        // less counts as finished.
                        MainLoad.ShopData_Sell_now[i][3] = (int.Parse(MainLoad.ShopData_Sell_now[i][3]) - ShopOut_CD_Scale).ToString();
                    }
                    else
                    {
                        //获得货架数量
                        List<int> canOuts = new List<int>();
                        // ShopData_Get(0, i)[0] is the number of sales made per finished cycle.
                        for (int j = 0; j < FormulaData.ShopData_Get(0,i)[0]; j++){
                            // The candidate list is rebuilt for every sale, because the previous
                            // sale may have emptied a slot into "null".
                            canOuts = new List<int>();
                            for (int k = 4; k < MainLoad.ShopData_Sell_now[i].Count; k++)
                            {
                                if (MainLoad.ShopData_Sell_now[i][k] != "null")
                                {
                                    canOuts.Add(k);
                                }
                            }
                            if (canOuts.Count > 0){
                                int thisOut = canOuts[TrueRandom.GetRanom(canOuts.Count)];
                                //入账商品
                                if(MainLoad.KnowEffctForGoods[0].ToString() == MainLoad.AllShopData_Sell[i][1] ){
                                    for (int k = 0; k < MainLoad.ShopGetCoinsTip.Count; k++){
                                        if(MainLoad.ShopGetCoinsTip[k][0]=="0" && MainLoad.ShopGetCoinsTip[k][1]==i.ToString()){
                                            // Income goes to the first ShopGetCoinsTip row of type
                                            // "0" for shop i. If there is no such row, nothing is
                                            // credited, but the stock is still used up below.
                                            MainLoad.ShopGetCoinsTip[k][2] = (int.Parse(MainLoad.ShopGetCoinsTip[k][2]) + Mathf.FloorToInt((float.Parse(MainLoad.AllGoods[int.Parse(MainLoad.ShopData_Sell_now[i][thisOut].Split('|')[0])][1]) * ((100 + FormulaData.ShopData_Get(0, i)[1]) / 100f) * (MainLoad.KnowEffctForGoods[1] / 100f)))).ToString();
                                            break;
                                        }
                                    }
                                }else{
                                    for (int k = 0; k < MainLoad.ShopGetCoinsTip.Count; k++){
                                        if(MainLoad.ShopGetCoinsTip[k][0]=="0" && MainLoad.ShopGetCoinsTip[k][1]==i.ToString()){
                                            MainLoad.ShopGetCoinsTip[k][2] = (int.Parse(MainLoad.ShopGetCoinsTip[k][2]) + Mathf.FloorToInt(float.Parse(MainLoad.AllGoods[int.Parse(MainLoad.ShopData_Sell_now[i][thisOut].Split('|')[0])][1]) * ((100 + FormulaData.ShopData_Get(0, i)[1]) / 100f))).ToString();
                                            break;
                                        }
                                    }
                                }
                                // One unit is taken from the chosen slot. The slot becomes "null"
                                // at zero, so later sales never pick it.
                                MainLoad.ShopData_Sell_now[i][thisOut]=MainLoad.ShopData_Sell_now[i][thisOut].Split('|')[0] + "|" + (int.Parse(MainLoad.ShopData_Sell_now[i][thisOut].Split('|')[1]) - 1).ToString();
                                if(int.Parse(MainLoad.ShopData_Sell_now[i][thisOut].Split('|')[1])<=0){
                                    MainLoad.ShopData_Sell_now[i][thisOut]="null";
                                }
                            } 
                        }
                        // The countdown is reset from the shop's column 11 only after all sales in
                        // the cycle are done.
                        MainLoad.ShopData_Sell_now[i][3] = MainLoad.AllShopData_Sell[i][11];
                    }
                }
            }
        }

    }

    //商店制造数据更新
    void UpdateShopTech_Basiness()
    {
        if (!MainLoad.isGamePause)
        {
            for (int i = 0; i < MainLoad.ShopData_Tech_now.Count; i++)
            {
                //判断商店是否已经解锁
                if (MainLoad.ShopData_Tech_now[i][1] != "0")
                {
                    //判断商店的倒计时是否到了
                    if (int.Parse(MainLoad.ShopData_Tech_now[i][3]) > 0)
                    {
                        MainLoad.ShopData_Tech_now[i][3] = (int.Parse(MainLoad.ShopData_Tech_now[i][3]) - ShopOut_CD_Scale).ToString();
                    }
                    else
                    {
                        //获得列表数量上限
                        for (int j = 4; j < MainLoad.ShopData_Tech_now[i].Count; j++)
                        {
                            //判断品位|数量是否是0
                            if (int.Parse(MainLoad.ShopData_Tech_now[i][j].Split('|')[1]) > 0)
                            {
                                //更新到数据缓存中
                                for (int k = 0; k < MainLoad.ShopGetCoinsTip.Count; k++){
                                    // Every slot with a count above zero earns GetConis_TuZhi(i,
                                    // j) times ShopData_Get(1, i)[0] into the type "1" row for
                                    // shop i. Unlike the sell shops, no stock is used up.
                                    if(MainLoad.ShopGetCoinsTip[k][0]=="1" && MainLoad.ShopGetCoinsTip[k][1]==i.ToString()){
                                        MainLoad.ShopGetCoinsTip[k][2] = (int.Parse(MainLoad.ShopGetCoinsTip[k][2]) + FormulaData.GetConis_TuZhi(i, j) * (FormulaData.ShopData_Get(1, i)[0])).ToString();
                                        break;
                                    }
                                }
                            }
                        }
                        // The countdown is refilled from column 11 of the shop's AllShopData_Tech
                        // row.
                        MainLoad.ShopData_Tech_now[i][3] = MainLoad.AllShopData_Tech[i][11];
                    }
                }
            }
        }

    }

    //铜钱账单数据更新
    void UpdateShopCoins_AddBill()
    {
        if (!MainLoad.isGamePause)
        {
            if (MainLoad.ShopData_Coins_now[1] != "0")
            {
                if (int.Parse(MainLoad.ShopData_Coins_now[3]) > 0)
                {
                    // The amount subtracted is ShopData_Get(2, 0)[0] times the scale, rounded
                    // down. For example, 1.5 × 2 takes off 3 per frame.
                    MainLoad.ShopData_Coins_now[3] = (int.Parse(MainLoad.ShopData_Coins_now[3]) - Mathf.FloorToInt(FormulaData.ShopData_Get(2, 0)[0] * ShopOut_CD_Scale)).ToString();
                }
                else
                {
                    // The countdown is refilled from AllShopData_Coins[8], and then a new bill is
                    // generated.
                    MainLoad.ShopData_Coins_now[3] = MainLoad.AllShopData_Coins[8].ToString();
                    FormulaData.CreateConisBill();
                }
            }
        }
    }

    //铜钱账单更新
    void UpdateShopConis_Bill()
    {
        // Runs once per day from UpdateDay. Only bills with status "1" are counted down, using
        // column 5 as days remaining.
        for (int i = 0; i < MainLoad.CoinsBill_now.Count; i++)
        {
            if (MainLoad.CoinsBill_now[i][1] == "1")
            {
                //账单的时间数减少
                if (int.Parse(MainLoad.CoinsBill_now[i][5]) > 0)
                {
                    MainLoad.CoinsBill_now[i][5] = (int.Parse(MainLoad.CoinsBill_now[i][5]) - 1).ToString();
                }
                //是否完成
                if (int.Parse(MainLoad.CoinsBill_now[i][5]) <= 0)
                {
                    //判断是否失控
                    if (TrueRandom.GetRanom(100) < int.Parse(MainLoad.CoinsBill_now[i][4])*(1f-FormulaData.ShopData_Get(2,0)[1]/100f))
                    {
                        // The risk in column 4 is reduced by the ShopData_Get(2, 0)[1] percentage.
                        // A risk of 30 with 50 gives a threshold of 15, so a roll below 15 sets
                        // status "3" and any other roll sets "2".
                        MainLoad.CoinsBill_now[i][1] = "3";
                    }
                    else
                    {
                        MainLoad.CoinsBill_now[i][1] = "2";
                    }
                }
            }
        }
    }

    //宾馆住宿数据更新
    void UpdateShopHotel_Basiness()
    {
        if (!MainLoad.isGamePause)
        {
            if (MainLoad.ShopData_Hotel_Now[1] != "0")
            {
                if (int.Parse(MainLoad.ShopData_Hotel_Now[3]) > 0)
                {
                    MainLoad.ShopData_Hotel_Now[3] = (int.Parse(MainLoad.ShopData_Hotel_Now[3]) - ShopOut_CD_Scale).ToString();
                }
                else
                {
                    // The countdown is refilled before rooms are paid. Each room slot is
                    // "roomType|value".
                    MainLoad.ShopData_Hotel_Now[3] = MainLoad.AllShopData_Hotel[0][8].ToString();
                    for (int i = 4; i < MainLoad.ShopData_Hotel_Now.Count; i++)
                    {
                        // A room pays only if the hotel level in [1] reaches the room type's
                        // column 0.
                        if (int.Parse(MainLoad.ShopData_Hotel_Now[1]) >= MainLoad.AllShopData_Hotel[int.Parse(MainLoad.ShopData_Hotel_Now[i].Split('|')[0])][0])
                        {
                            //更新到数据缓存中
                            for (int j = 0; j < MainLoad.ShopGetCoinsTip.Count; j++)
                            {
                                if(MainLoad.ShopGetCoinsTip[j][0]=="3" && MainLoad.ShopGetCoinsTip[j][1]=="0"){
                                    // Each payment is RoomCost_Price(...)[1] times ShopData_Get(3,
                                    // 0)[0], raised by the [1] percentage and then rounded down.
                                    // It is credited to the single type "3" row with id "0".
                                    MainLoad.ShopGetCoinsTip[j][2] = (int.Parse(MainLoad.ShopGetCoinsTip[j][2]) + Mathf.FloorToInt(FormulaData.RoomCost_Price(int.Parse(MainLoad.ShopData_Hotel_Now[i].Split('|')[0]), int.Parse(MainLoad.ShopData_Hotel_Now[i].Split('|')[1]))[1] * FormulaData.ShopData_Get(3, 0)[0] * ((100 + FormulaData.ShopData_Get(3, 0)[1]) / 100f))).ToString();
                                    break;
                                }
                            }
                        }
                    }
                }
            }
        }
    }

    //当单势力数据更新
    void UpdateShopDang_Basiness()
    {
        if (!MainLoad.isGamePause)
        {
            if (MainLoad.ShopData_Dang_now[1] != "0")
            {
                if (int.Parse(MainLoad.ShopData_Dang_now[3]) > 0)
                {
                    // Steps the same way as the coins shop, with ShopData_Get(5, 0)[0] scaled and
                    // rounded down.
                    MainLoad.ShopData_Dang_now[3] = (int.Parse(MainLoad.ShopData_Dang_now[3]) - Mathf.FloorToInt(FormulaData.ShopData_Get(5, 0)[0] * ShopOut_CD_Scale)).ToString();
                }
                else
                {
                    // The countdown is refilled from AllShopData_Dang[8], and new Dang data is
                    // generated.
                    MainLoad.ShopData_Dang_now[3] = MainLoad.AllShopData_Dang[8].ToString();
                    FormulaData.CreateDangData();
                }
            }
        }
    }




    //更新船数据
    void UpdateShipData()
    {
        for (int i = 0; i < MainLoad.ShipHave_now.Count; i++)
        {
            if (int.Parse(MainLoad.ShipHave_now[i][2]) > 0)
            {
                // Runs daily. Column 2 falls by ShopData_Get(4, 0)[0] and can end below zero.
                // Column 3 falls by 1 and stops at 0.
                MainLoad.ShipHave_now[i][2] = (int.Parse(MainLoad.ShipHave_now[i][2]) - FormulaData.ShopData_Get(4,0)[0]).ToString();
            }
            if (int.Parse(MainLoad.ShipHave_now[i][3]) > 0)
            {
                MainLoad.ShipHave_now[i][3] = (int.Parse(MainLoad.ShipHave_now[i][3]) - 1).ToString();
            }
        }
    }

    //更新黑市数据
    void UpdateMarketDaysLast()
    {
        // Lowers the market days by one each day. The scale returns to 1 once this reaches 0.
        if(int.Parse(MainLoad.PerData[11])>0){
            MainLoad.PerData[11]  = (int.Parse(MainLoad.PerData[11]) -1).ToString();
        }
    }

    //更新船港口运价数据
    void UpdateShipPointPrice()
    {
        // The table is rebuilt completely each day, one list per AllShipPoint row.
        MainLoad.ShipPointData_now = new List<List<int>>();
        for (int i=0;i<MainLoad.AllShipPoint.Count;i++){
            List<int> one = new List<int>();
            for (int j=2;j<MainLoad.AllShipPoint[i].Count;j++){
                // From index 2, each "min|max" entry becomes GetRanom(max - min) + min. For
                // example, "10|30" gives GetRanom(20) + 10.
                one.Add(TrueRandom.GetRanom(int.Parse(MainLoad.AllShipPoint[i][j].Split('|')[1])-int.Parse(MainLoad.AllShipPoint[i][j].Split('|')[0]))+int.Parse(MainLoad.AllShipPoint[i][j].Split('|')[0]));
            }
            MainLoad.ShipPointData_now.Add(one);
        }
    }
    
    //更新任务和不契数据
    void UpdateTaskNum_BuQiNum()
    {
        if (CD_updateTask>0){
            CD_updateTask -= 1;
        }else{
            CD_updateTask = 600;
            // Day stamp joined with separators, as the sign-in's, so two different days never give
            // the same string. It is checked only every 600 frames.
            string today = System.DateTime.Now.Year.ToString()+"|"+System.DateTime.Now.Month.ToString()+"|"+System.DateTime.Now.Day.ToString();
            // This compares the real date, not the in-game day counter. The limits in PerData[16]
            // and PerData[8] are refilled, PerData[5] is zeroed, the date is stored, and a save is
            // requested.
            if(today!=MainLoad.PerData[6])
            {
                MainLoad.PerData[16] = MainLoad.BuQiNumMax;
                MainLoad.PerData[8] = MainLoad.XiShuaiNumMax.ToString();
                MainLoad.PerData[5] = "0";
                MainLoad.PerData[6] = today;
                MainLoad.isSaveData = true;
            }
        }
    }
    
}
