/*
 * Computes the game's derived numbers and generates its randomized daily content. All of it reads
 * from and writes to the shared static tables on MainLoad. Most values are kept there as strings
 * and parsed at each use. The calculation methods are pure reads. They scale table base values by
 * a current level, mostly linearly or by the square of the level. The Create methods rebuild or
 * append rows in MainLoad lists using TrueRandom, then raise the matching MainLoad update flag so
 * other code knows to refresh. Player level is read from PerData[2] throughout. Coins are kept in
 * PerData[0] as a two-part "high|low" string with a base of 100000000.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Every member is static, so callers use FormulaData.X directly and no instance state is involved.
/// </summary>
public class FormulaData : MonoBehaviour
{
    /// <summary>
    /// Returns three values for one skill: experience gain, crit value and upgrade cost. The
    /// skill's current level is Skill_now[SkillID][0], and the base and per-level figures come from
    /// AllSkill.
    /// </summary>
    public static List<int> SkillData(int SkillID)
    {
        List<int> skilldata = new List<int>();

        // Linear in level: base column 1 plus level times column 5. For example, base 10, level 3
        // and step 5 give 25.
        skilldata.Add(int.Parse(MainLoad.AllSkill[SkillID][1]) + int.Parse(MainLoad.Skill_now[SkillID][0]) * int.Parse(MainLoad.AllSkill[SkillID][5]));//获取经验增量总数
        skilldata.Add(int.Parse(MainLoad.AllSkill[SkillID][2]) + int.Parse(MainLoad.Skill_now[SkillID][0]) * int.Parse(MainLoad.AllSkill[SkillID][6]));//暴击
        // The cost grows with the square of the level, for example column 3 = 100 at level 3 costs
        // 100*3*3 = 900. At level 0 it costs nothing.
        skilldata.Add(int.Parse(MainLoad.AllSkill[SkillID][3]) * int.Parse(MainLoad.Skill_now[SkillID][0]) * int.Parse(MainLoad.Skill_now[SkillID][0]));//升级技能的消费

        return skilldata;
    }
    /// <summary>
    /// Returns {base experience, crit bonus} for one trade. The bonus stays 0 unless the crit roll
    /// succeeds. SkillData is evaluated twice, once for each value.
    /// </summary>
    public static List<float> TanJiaForTrader(int SkillID, int TraderID)
    {
        // Divides the skill's experience by the trader's column 2, then truncates to one decimal.
        // For example, 25 / 4 = 6.25, times 10 is 62.5, floored to 62, divided by 10 gives 6.2.
        float BasisNum = Mathf.FloorToInt(FormulaData.SkillData(SkillID)[0] / float.Parse(MainLoad.AllTrader[TraderID][2]) * 10) / 10f;
        float CritNum = 0;

        // The skill's crit value is compared against a GetRanom(100) roll, so a larger crit value
        // passes more often.
        if (TrueRandom.GetRanom(100) < FormulaData.SkillData(SkillID)[1])
        {
            // The bonus is a quarter of the base, rounded up to one decimal. For example, 6.2 / 4
            // = 1.55, and 15.5 rounded up gives 16, so the bonus is 1.6.
            CritNum = Mathf.CeilToInt((BasisNum / 4) * 10) / 10f;
        }
        List<float> ExpNums = new List<float>() { BasisNum, CritNum };



        return ExpNums;
    }
    //知识
    public static List<int> KnowCostDay(int Lv)
    {
        // Cost to raise knowledge is KnowUpLvCost times the level, so level 0 is free.
        List<int> nums = new List<int>();
        nums.Add(MainLoad.KnowUpLvCost * Lv);
        // The day allowance is KnowDaysInit*(Lv+1). CreatKnowData uses it as the window for
        // scheduling courses.
        nums.Add(MainLoad.KnowDaysInit + MainLoad.KnowDaysInit * Lv);

        return nums;
    }

    //记忆
    public static int MemoryGetNum()
    {
        // Rounds level/4 up and doubles it, so the result is always even. For example, level 5
        // gives 1.25, which rounds up to 2, giving 4. Level 0 gives 0.
        int nums = 2 * Mathf.CeilToInt(float.Parse(MainLoad.PerData[2]) / 4f);

        return nums;
    }

    //商家升级消费
    public static List<int> CostForShop(int classID, int shopID)
    {
        // Returns {level-up cost, second level-scaled cost, per-manager cost} for one shop. An
        // unrecognized classID returns the {0,0} default.
        List<int> Costs = new List<int>() { 0, 0 };
        // Classes 0 and 1 have many shops indexed by shopID, and their table cells pack two
        // numbers as "a|b". Classes 2–5 are single shops, so shopID is ignored there and plain int
        // arrays are used.
        if (classID == 0)
        {
            // In the current row, [1] is the shop level and [2] the manager count. The first cost
            // is level² times a, for example 3*3*100 = 900. The second is level times b. The third
            // is managers times the first part of column 3.
            Costs = new List<int>()
            {
                int.Parse(MainLoad.ShopData_Sell_now[shopID][1]) * int.Parse(MainLoad.ShopData_Sell_now[shopID][1]) * int.Parse(MainLoad.AllShopData_Sell[shopID][2].Split('|')[0]),
                int.Parse(MainLoad.ShopData_Sell_now[shopID][1]) * int.Parse(MainLoad.AllShopData_Sell[shopID][2].Split('|')[1]),
                int.Parse(MainLoad.ShopData_Sell_now[shopID][2]) * int.Parse(MainLoad.AllShopData_Sell[shopID][3].Split('|')[0])
            };
        }
        else if (classID == 1)
        {
            Costs = new List<int>()
            {
                int.Parse(MainLoad.ShopData_Tech_now[shopID][1]) * int.Parse(MainLoad.ShopData_Tech_now[shopID][1]) * int.Parse(MainLoad.AllShopData_Tech[shopID][2].Split('|')[0]),
                int.Parse(MainLoad.ShopData_Tech_now[shopID][1]) * int.Parse(MainLoad.AllShopData_Tech[shopID][2].Split('|')[1]),
                int.Parse(MainLoad.ShopData_Tech_now[shopID][2]) * int.Parse(MainLoad.AllShopData_Tech[shopID][3].Split('|')[0])
            };
        }
        else if (classID == 2)//银行
        {
            Costs = new List<int>()
            {
                int.Parse(MainLoad.ShopData_Coins_now[1]) * int.Parse(MainLoad.ShopData_Coins_now[1]) * MainLoad.AllShopData_Coins[0],
                int.Parse(MainLoad.ShopData_Coins_now[1]) * MainLoad.AllShopData_Coins[10],
                int.Parse(MainLoad.ShopData_Coins_now[2]) * MainLoad.AllShopData_Coins[1]
            };
        }
        else if (classID == 3)//旅馆
        {
            // The hotel's shop-wide constants sit in row 0 of AllShopData_Hotel. The other rows
            // are per-room data read by RoomCost_Price.
            Costs = new List<int>()
            {
                int.Parse(MainLoad.ShopData_Hotel_Now[1]) * int.Parse(MainLoad.ShopData_Hotel_Now[1]) * MainLoad.AllShopData_Hotel[0][0],
                int.Parse(MainLoad.ShopData_Hotel_Now[1]) * MainLoad.AllShopData_Hotel[0][10],
                int.Parse(MainLoad.ShopData_Hotel_Now[2]) * MainLoad.AllShopData_Hotel[0][1]
            };
        }
        else if (classID == 4)//造船厂
        {
            Costs = new List<int>()
            {
                int.Parse(MainLoad.ShopData_Ship_now[1]) * int.Parse(MainLoad.ShopData_Ship_now[1]) * MainLoad.AllShopData_Ship[0],
                int.Parse(MainLoad.ShopData_Ship_now[1]) * MainLoad.AllShopData_Ship[9],
                int.Parse(MainLoad.ShopData_Ship_now[2]) * MainLoad.AllShopData_Ship[1]
            };
        }
        else if (classID == 5)//当铺
        {
            Costs = new List<int>()
            {
                int.Parse(MainLoad.ShopData_Dang_now[1]) * int.Parse(MainLoad.ShopData_Dang_now[1]) * MainLoad.AllShopData_Dang[0],
                int.Parse(MainLoad.ShopData_Dang_now[1]) * MainLoad.AllShopData_Dang[11],
                int.Parse(MainLoad.ShopData_Dang_now[2]) * MainLoad.AllShopData_Dang[1]
            };
        }

        return Costs;
    }
    //商家经理Num
    public static int ShopManNum(int classID, int shopID)
    {
        // The manager cap is the shop level times a per-level factor, so a level-0 shop allows
        // none. An unknown classID also yields 0.
        int Lvmax = 0;
        if (classID == 0)
        {
            Lvmax = int.Parse(MainLoad.ShopData_Sell_now[shopID][1]) * int.Parse(MainLoad.AllShopData_Sell[shopID][3].Split('|')[1]);

        }
        else if (classID == 1)
        {
            Lvmax = int.Parse(MainLoad.ShopData_Tech_now[shopID][1]) * int.Parse(MainLoad.AllShopData_Tech[shopID][3].Split('|')[1]);
        }
        else if (classID == 2)
        {
            Lvmax = int.Parse(MainLoad.ShopData_Coins_now[1]) * MainLoad.AllShopData_Coins[11];
        }
        else if (classID == 3)
        {
            Lvmax = int.Parse(MainLoad.ShopData_Hotel_Now[1]) * MainLoad.AllShopData_Hotel[0][11];
        }
        else if (classID == 4)
        {
            Lvmax = int.Parse(MainLoad.ShopData_Ship_now[1]) * MainLoad.AllShopData_Ship[10];
        }
        else if (classID == 5)
        {
            Lvmax = int.Parse(MainLoad.ShopData_Dang_now[1]) * MainLoad.AllShopData_Dang[12];
        }


        return Lvmax;
    }



    //获取商家对应的当前经理数据
    public static List<int> ShopData_Get(int classID, int shopID)
    {
        // Returns {manager count plus base, level-scaled output times the manager multiplier}. An
        // unknown classID returns an empty list.
        List<int> nums = new List<int>();

        if (classID == 0)
        {
            // The multiplier stays 1 unless the shop's flag [0] is "1". In that case it becomes
            // the linked manager's AllManagerData column 1 as a percentage, for example 150
            // becomes 1.5.
            float mg = 1;
            if (MainLoad.ShopData_Sell_now[shopID][0] == "1")
            {
                mg = float.Parse(MainLoad.AllManagerData[int.Parse(MainLoad.AllShopData_Sell[shopID][7])][1]) / 100;//技能系数
            }
            nums = new List<int>()
            {
                int.Parse(MainLoad.ShopData_Sell_now[shopID][2]) + int.Parse(MainLoad.AllShopData_Sell[shopID][4]),
                Mathf.FloorToInt((int.Parse(MainLoad.AllShopData_Sell[shopID][5]) + int.Parse(MainLoad.AllShopData_Sell[shopID][6]) * int.Parse(MainLoad.ShopData_Sell_now[shopID][1])) * mg)
            };
        }
        else if (classID == 1)
        {
            float mg = 1;
            if (MainLoad.ShopData_Tech_now[shopID][0] == "1")
            {
                mg = float.Parse(MainLoad.AllManagerData[int.Parse(MainLoad.AllShopData_Tech[shopID][7])][1]) / 100;//技能系数
            }
            nums = new List<int>()
            {
                int.Parse(MainLoad.ShopData_Tech_now[shopID][2]) + int.Parse(MainLoad.AllShopData_Tech[shopID][4]),
                Mathf.FloorToInt((int.Parse(MainLoad.AllShopData_Tech[shopID][5].Split('|')[0]) + int.Parse(MainLoad.AllShopData_Tech[shopID][5].Split('|')[1]) * int.Parse(MainLoad.ShopData_Tech_now[shopID][1])) * mg),
            };
        }
        else if (classID == 2)//银行
        {
            float mg = 1;
            if (MainLoad.ShopData_Coins_now[0] == "1")
            {
                mg = float.Parse(MainLoad.AllManagerData[MainLoad.AllShopData_Coins[4]][1]) / 100;//技能系数
            }
            nums = new List<int>()
            {
                int.Parse(MainLoad.ShopData_Coins_now[2]) + MainLoad.AllShopData_Coins[2],
                Mathf.FloorToInt((MainLoad.AllShopData_Coins[3] + MainLoad.AllShopData_Coins[12] * int.Parse(MainLoad.ShopData_Coins_now[1])) * mg)
            };
        }
        else if (classID == 3)//旅馆
        {
            float mg = 1;
            if (MainLoad.ShopData_Hotel_Now[0] == "1")
            {
                mg = float.Parse(MainLoad.AllManagerData[MainLoad.AllShopData_Hotel[0][4]][1]) / 100;//技能系数
            }
            nums = new List<int>()
            {
                int.Parse(MainLoad.ShopData_Hotel_Now[2]) + MainLoad.AllShopData_Hotel[0][2],
                Mathf.FloorToInt((MainLoad.AllShopData_Hotel[0][3] + MainLoad.AllShopData_Hotel[0][12] * int.Parse(MainLoad.ShopData_Hotel_Now[1])) * mg)
            };
        }
        else if (classID == 4)//造船厂
        {
            float mg = 1;
            if (MainLoad.ShopData_Ship_now[0] == "1")
            {
                mg = float.Parse(MainLoad.AllManagerData[MainLoad.AllShopData_Ship[4]][1]) / 100;//技能系数
            }
            // The shipyard is the exception: the multiplier scales the first value (managers plus
            // base) instead of the second. The second is plain level times column 3.
            nums = new List<int>()
            {
                Mathf.FloorToInt( (int.Parse(MainLoad.ShopData_Ship_now[2]) + MainLoad.AllShopData_Ship[2])*mg ),
                int.Parse(MainLoad.ShopData_Ship_now[1]) * MainLoad.AllShopData_Ship[3]
            };
        }
        else if (classID == 5)//当铺
        {
            float mg = 1;
            if (MainLoad.ShopData_Dang_now[0] == "1")
            {
                mg = float.Parse(MainLoad.AllManagerData[MainLoad.AllShopData_Dang[4]][1]) / 100;//技能系数
            }
            nums = new List<int>()
            {
                int.Parse(MainLoad.ShopData_Dang_now[2]) + MainLoad.AllShopData_Dang[2],
                Mathf.FloorToInt((MainLoad.AllShopData_Dang[3] + MainLoad.AllShopData_Dang[13] * int.Parse(MainLoad.ShopData_Dang_now[1])) * mg)
            };
        }


        return nums;
    }

    //图纸信息

    public static int CostForTuZhi(int indexA, int indexB)
    {
        // Each ShopData_Tech_now cell beyond the fixed columns is "blueprintId|level". The id
        // selects an AllTuZhi_Data row.
        int GetConis = 0;
        // At level "0" the price is the fixed column 3. Otherwise column 1 chooses the growth rule
        // for column 4.
        if (MainLoad.ShopData_Tech_now[indexA][indexB].Split('|')[1] == "0")//固定消耗，不需要计算
        {
            GetConis = int.Parse(MainLoad.AllTuZhi_Data[int.Parse(MainLoad.ShopData_Tech_now[indexA][indexB].Split('|')[0])][3]);
        }
        else if (MainLoad.AllTuZhi_Data[int.Parse(MainLoad.ShopData_Tech_now[indexA][indexB].Split('|')[0])][1] == "1")
        {
            // Type "1" is quadratic in level. For example, column 4 = 50 at level 3 costs 50*3*3 =
            // 450. The linear branch below would give 150.
            GetConis = int.Parse(MainLoad.AllTuZhi_Data[int.Parse(MainLoad.ShopData_Tech_now[indexA][indexB].Split('|')[0])][4]) * int.Parse(MainLoad.ShopData_Tech_now[indexA][indexB].Split('|')[1]) * int.Parse(MainLoad.ShopData_Tech_now[indexA][indexB].Split('|')[1]);
        }
        else
        {
            GetConis = int.Parse(MainLoad.AllTuZhi_Data[int.Parse(MainLoad.ShopData_Tech_now[indexA][indexB].Split('|')[0])][4]) * int.Parse(MainLoad.ShopData_Tech_now[indexA][indexB].Split('|')[1]);
        }
        return GetConis;
    }
    //计算图纸额外收益
    public static int GetConis_TuZhi(int indexA, int indexB)
    {
        int GetConis = 0;
        // Income is (a + b*level) from column 2's "a|b", boosted by the tech shop's ShopData_Get
        // percentage. For example, a boost of 20 with a=10, b=5 and level 2 gives 1.2*20 = 24,
        // floored.
        GetConis = Mathf.FloorToInt((100f + ShopData_Get(1, indexA)[1]) / 100 * (float.Parse(MainLoad.AllTuZhi_Data[int.Parse(MainLoad.ShopData_Tech_now[indexA][indexB].Split('|')[0])][2].Split('|')[0]) + float.Parse(MainLoad.AllTuZhi_Data[int.Parse(MainLoad.ShopData_Tech_now[indexA][indexB].Split('|')[0])][2].Split('|')[1]) * float.Parse(MainLoad.ShopData_Tech_now[indexA][indexB].Split('|')[1])));

        return GetConis;
    }

    //房间价格
    public static List<int> RoomCost_Price(int roomID, int Lv)
    {
        // Gives {upgrade cost, price} for one hotel room row. The cost is linear in Lv, and the
        // price is column 3 plus Lv times column 4.
        List<int> nums = new List<int>()
        {
            Lv*MainLoad.AllShopData_Hotel[roomID][1],
            MainLoad.AllShopData_Hotel[roomID][3]+Lv*MainLoad.AllShopData_Hotel[roomID][4]
        };

        return nums;
    }

    public static int ShipUpCost(int shipNow_id)
    {
        // ShipHave_now rows hold {ship type id, level}. The upgrade cost is level times the type's
        // column 6.
        return int.Parse(MainLoad.ShipHave_now[shipNow_id][1]) * int.Parse(MainLoad.AllShip_Data[int.Parse(MainLoad.ShipHave_now[shipNow_id][0])][6]);
    }
    public static List<int> ShipData_Get(int shipNow_id)
    {
        // Both stats are base plus level times step. The first uses column 8 packed as
        // "base|step"; the second uses columns 4 and 5.
        List<int> nums = new List<int>() {
            int.Parse(MainLoad.AllShip_Data[int.Parse(MainLoad.ShipHave_now[shipNow_id][0])][8].Split('|')[0]) + int.Parse(MainLoad.ShipHave_now[shipNow_id][1]) * int.Parse(MainLoad.AllShip_Data[int.Parse(MainLoad.ShipHave_now[shipNow_id][0])][8].Split('|')[1]),
            int.Parse(MainLoad.AllShip_Data[int.Parse(MainLoad.ShipHave_now[shipNow_id][0])][4]) + int.Parse(MainLoad.ShipHave_now[shipNow_id][1]) * int.Parse(MainLoad.AllShip_Data[int.Parse(MainLoad.ShipHave_now[shipNow_id][0])][5])
        };
        return nums;
    }
    //签到奖励
    public static List<int> SignAward()
    {
        // All three rewards scale with player level. The first grows with its square, for example
        // level 4 with SignAwardData[0] = 10 gives 160.
        List<int> Num = new List<int>()
        {
            int.Parse(MainLoad.PerData[2]) * int.Parse(MainLoad.PerData[2]) * MainLoad.SignAwardData[0],
            int.Parse(MainLoad.PerData[2]) * MainLoad.SignAwardData[1],
            int.Parse(MainLoad.PerData[2]) * MainLoad.SignAwardData[2]
        };
        return Num;
    }

    //好门物流
    public static void CreateHaoMenTrade()
    {
        // Rebuilds the whole list each call, so earlier entries are discarded rather than merged.
        MainLoad.HaoMenTrade_now = new List<List<string>>();
        //创建当天商品价格表
        for (int i = 0; i < MainLoad.AllHaoMenData.Count; i++)//遍历地区
        {
            // Each region's row list starts its goods slots at index 2. Each slot holds {class id,
            // qty min, qty max, pct min, pct max, tax-free province}.
            for (int j = 2; j < MainLoad.AllHaoMenData[i].Count; j++)//从应该写数据的地方开始
            {
                //涨跌random
                int ups = TrueRandom.GetRanom(2);
                //商品id random
                int goodsID = MainLoad.GoodsIDForClass[int.Parse(MainLoad.AllHaoMenData[i][j][0])][TrueRandom.GetRanom(MainLoad.GoodsIDForClass[int.Parse(MainLoad.AllHaoMenData[i][j][0])].Count)];
                //涨幅浮动倍数
                int upNum = 0;
                // A percentage change drawn from GetRanom over the slot's span of [4]-[3], offset
                // by [3].
                int haoMenPrice = TrueRandom.GetRanom(int.Parse(MainLoad.AllHaoMenData[i][j][4]) - int.Parse(MainLoad.AllHaoMenData[i][j][3])) + int.Parse(MainLoad.AllHaoMenData[i][j][3]);
                string HaoMenDes = null;
                // A roll of 0 means a price rise, anything else a drop. The value is stored as-is
                // in the row so readers can branch on it.
                if (ups == 0)
                {
                    upNum = 1;
                    HaoMenDes = "↑";
                }
                else
                {
                    upNum = -1;
                    HaoMenDes = "↓";
                }

                // Price is the good's base in AllGoods column 1 times (1 ± pct/100), floored. For
                // example, base 200 at 15 gives 230 on a rise or 170 on a drop.
                MainLoad.HaoMenTrade_now.Add(new List<string>()
                {
                    i.ToString(),//区域id
                    goodsID.ToString(),//商品id
                    (TrueRandom.GetRanom(int.Parse(MainLoad.AllHaoMenData[i][j][2]) - int.Parse(MainLoad.AllHaoMenData[i][j][1])) + int.Parse(MainLoad.AllHaoMenData[i][j][1])).ToString(),//数量
                   Mathf.FloorToInt((1f + upNum * (haoMenPrice / 100f)) * float.Parse(MainLoad.AllGoods[goodsID][1])).ToString(),//价格
                   ups.ToString(),//涨跌
                   MainLoad.AllHaoMenData[i][j][5],//免商业税省份
                   HaoMenDes+haoMenPrice.ToString()//涨跌幅提示
                });
            }
        }

        // Set after the whole table is built, so readers see the completed list.
        MainLoad.isUpdateHaoMenTrade = true;
    }

    //知识create
    public static void CreatKnowData(int id)
    {
        // Drops courses whose deadline day has passed PerData[4]. The decrement after RemoveAt
        // keeps the loop from skipping the element that shifts into slot i.
        for (int i = 0; i < MainLoad.KnowData_now.Count; i++)
        {
            if (int.Parse(MainLoad.PerData[4]) > int.Parse(MainLoad.KnowData_now[i][0]))
            {
                MainLoad.KnowData_now.RemoveAt(i);
                i--;
            }
        }

        // The gap between course deadlines is 8 plus a GetRanom(5) roll. id 0 forces the gap to
        // exactly 8.
        int ran = TrueRandom.GetRanom(5) + 8;
        if (id == 0)
        {
            ran = 8;
        }

        // New deadlines chain after the last remaining course, or start from the current day when
        // none remain. This relies on the list staying in deadline order.
        int time = int.Parse(MainLoad.PerData[4]);
        if (MainLoad.KnowData_now.Count > 0)
        {
            time = int.Parse(MainLoad.KnowData_now[MainLoad.KnowData_now.Count - 1][0]);
        }

        int MinLv = 0;
        // The last TraderOutForLv entry is never tested. MinLv becomes one past the highest
        // threshold the player level reaches, for example 2 if only entries 0 and 1 are met.
        for (int i = 0; i < MainLoad.TraderOutForLv.Count - 1; i++)
        {
            if (int.Parse(MainLoad.PerData[2]) >= MainLoad.TraderOutForLv[i][0])
            {
                MinLv = i + 1;
            }
        }

        // Courses are picked from the first MinLv*6 rows of AllKnowData, so higher levels unlock
        // more course ids.
        int InMinLv = TrueRandom.GetRanom(MinLv * 6);

        // A course is added only if its deadline falls within the current day plus the knowledge
        // level's day allowance. Otherwise nothing is added that call.
        if (time + ran <= int.Parse(MainLoad.PerData[4]) + FormulaData.KnowCostDay(int.Parse(MainLoad.PerData[10]))[1])//日期不超标
        {
            MainLoad.KnowData_now.Add(new List<string>()
            {
                (time+ran).ToString(),//课程到第几天截止
                (TrueRandom.GetRanom(int.Parse(MainLoad.AllKnowData[InMinLv][2]) - int.Parse(MainLoad.AllKnowData[InMinLv][1])) + int.Parse(MainLoad.AllKnowData[InMinLv][1])).ToString(),//持续天数
                InMinLv.ToString(),//课程id
                (TrueRandom.GetRanom(int.Parse(MainLoad.AllKnowData[InMinLv][4]) - int.Parse(MainLoad.AllKnowData[InMinLv][3]) + 1) + int.Parse(MainLoad.AllKnowData[InMinLv][3])).ToString()//经验值
            });

            // Set only when a course was actually added.
            MainLoad.PerData[13] = "1";
        }

        // This is raised even when no course was added, because expired entries may still have
        // been removed.
        MainLoad.isUpdateKnowData = true;//是否update知识
    }

    //产生新任务
    public static void CreatTaskData(int showID)
    {
        // Replaces all current tasks, so any progress on earlier tasks is dropped.
        MainLoad.TaskData_now = new List<List<string>>();
        // The first start always gets tasks 0, 1 and 2. It returns early so the eligibility pool
        // below is skipped.
        if (showID == 0)//首次gamestart
        {
            MainLoad.TaskData_now.Add(new List<string>
            {
                "0",//任务ID
                (int.Parse(MainLoad.AllTask[0][1]) + Mathf.FloorToInt(float.Parse(MainLoad.AllTask[0][2])*float.Parse(MainLoad.PerData[2])/2)).ToString(),//任务目标完成数量
                "0",//玩家完成数量
                (int.Parse(MainLoad.AllTask[0][3]) + int.Parse(MainLoad.AllTask[0][5])*int.Parse(MainLoad.PerData[2])).ToString(),//奖励内容(公式：量a3+a5*当前lv）
                Mathf.CeilToInt(float.Parse(MainLoad.AllTask[0][4])*float.Parse(MainLoad.PerData[2])/4).ToString(),//奖励量（公式：量a4*当前lv/4）
                "0"//是否完成
            });
            MainLoad.TaskData_now.Add(new List<string>
            {
                "1",
                (int.Parse(MainLoad.AllTask[1][1]) + Mathf.FloorToInt(float.Parse(MainLoad.AllTask[1][2])*float.Parse(MainLoad.PerData[2])/2)).ToString(),
                "0",
                (int.Parse(MainLoad.AllTask[1][3]) + int.Parse(MainLoad.AllTask[1][5])*int.Parse(MainLoad.PerData[2])).ToString(),
                Mathf.CeilToInt(float.Parse(MainLoad.AllTask[1][4])*float.Parse(MainLoad.PerData[2])/4).ToString(),
                "0"
            });
            MainLoad.TaskData_now.Add(new List<string>
            {
                "2",
                (int.Parse(MainLoad.AllTask[2][1]) + Mathf.FloorToInt(float.Parse(MainLoad.AllTask[2][2])*float.Parse(MainLoad.PerData[2])/2)).ToString(),
                "0",
                (int.Parse(MainLoad.AllTask[2][3]) + int.Parse(MainLoad.AllTask[2][5])*int.Parse(MainLoad.PerData[2])).ToString(),
                Mathf.CeilToInt(float.Parse(MainLoad.AllTask[2][4])*float.Parse(MainLoad.PerData[2])/4).ToString(),
                "0"
            });
            return;
        }


        // Collects the AllTask ids that are currently offerable. Ids 0–4 depend on game state, and
        // every id above 4 is always eligible.
        List<int> BaoKuan = new List<int>();
        for (int i = 0; i < MainLoad.AllTask.Count; i++)
        {
            if (i == 0)//有等级为0的商家时产生
            {
                bool isCan = false;
                // The else-if chain stops at the first single shop that qualifies. The multi-shop
                // loops below run only when none of the four did.
                if (MainLoad.ShopData_Coins_now[1] == "0")
                {
                    isCan = true;
                }
                else if (MainLoad.ShopData_Hotel_Now[1] == "0")
                {
                    isCan = true;
                }
                else if (MainLoad.ShopData_Ship_now[1] == "0")
                {
                    isCan = true;
                }
                else if (MainLoad.ShopData_Dang_now[1] == "0")
                {
                    isCan = true;
                }
                if (!isCan)
                {
                    for (int j = 0; j < MainLoad.ShopData_Sell_now.Count; j++)
                    {
                        if (MainLoad.ShopData_Sell_now[j][1] == "0")
                        {
                            isCan = true;
                            break;
                        }
                    }
                }
                if (!isCan)
                {
                    for (int j = 0; j < MainLoad.ShopData_Tech_now.Count; j++)
                    {
                        if (MainLoad.ShopData_Tech_now[j][1] == "0")
                        {
                            isCan = true;
                            break;
                        }
                    }
                }
                if (isCan)
                {
                    BaoKuan.Add(i);
                }
            }
            else if (i == 1)//商家等级未全满产生
            {
                bool isCan = false;
                if (int.Parse(MainLoad.ShopData_Coins_now[1]) < MainLoad.ShopLvMax)
                {
                    isCan = true;
                }
                else if (int.Parse(MainLoad.ShopData_Hotel_Now[1]) < MainLoad.ShopLvMax)
                {
                    isCan = true;
                }
                else if (int.Parse(MainLoad.ShopData_Ship_now[1]) < MainLoad.ShopLvMax)
                {
                    isCan = true;
                }
                else if (int.Parse(MainLoad.ShopData_Dang_now[1]) < MainLoad.ShopLvMax)
                {
                    isCan = true;
                }
                if (!isCan)
                {
                    for (int j = 0; j < MainLoad.ShopData_Sell_now.Count; j++)
                    {
                        if (int.Parse(MainLoad.ShopData_Sell_now[j][1]) < MainLoad.ShopLvMax)
                        {
                            isCan = true;
                            break;
                        }
                    }
                }
                if (!isCan)
                {
                    for (int j = 0; j < MainLoad.ShopData_Tech_now.Count; j++)
                    {
                        if (int.Parse(MainLoad.ShopData_Tech_now[j][1]) < MainLoad.ShopLvMax)
                        {
                            isCan = true;
                            break;
                        }
                    }
                }
                if (isCan)
                {
                    BaoKuan.Add(i);
                }
            }
            else if (i == 2)//商家经理数量未满产生
            {
                bool isCan = false;
                // The single-shop classes pass 0 as shopID to ShopManNum, which ignores it for
                // those classes.
                if (int.Parse(MainLoad.ShopData_Coins_now[2]) < FormulaData.ShopManNum(2, 0))
                {
                    isCan = true;
                }
                else if (int.Parse(MainLoad.ShopData_Hotel_Now[2]) < FormulaData.ShopManNum(3, 0))
                {
                    isCan = true;
                }
                else if (int.Parse(MainLoad.ShopData_Ship_now[2]) < FormulaData.ShopManNum(4, 0))
                {
                    isCan = true;
                }
                else if (int.Parse(MainLoad.ShopData_Dang_now[2]) < FormulaData.ShopManNum(5, 0))
                {
                    isCan = true;
                }
                if (!isCan)
                {
                    for (int j = 0; j < MainLoad.ShopData_Sell_now.Count; j++)
                    {
                        if (int.Parse(MainLoad.ShopData_Sell_now[j][2]) < FormulaData.ShopManNum(0, j))
                        {
                            isCan = true;
                            break;
                        }
                    }
                }
                if (!isCan)
                {
                    for (int j = 0; j < MainLoad.ShopData_Tech_now.Count; j++)
                    {
                        if (int.Parse(MainLoad.ShopData_Tech_now[j][2]) < FormulaData.ShopManNum(1, j))
                        {
                            isCan = true;
                            break;
                        }
                    }
                }

                if (isCan)
                {
                    BaoKuan.Add(i);
                }
            }
            else if (i == 3)//知识等级
            {
                if (int.Parse(MainLoad.PerData[10]) < MainLoad.KnowLvMax)
                {
                    BaoKuan.Add(i);
                }
            }
            else if (i == 4)//技能等级未全满产生
            {
                // One skill below SkillLvMax is enough, and the break keeps task 4 from being
                // added twice.
                for (int j = 0; j < MainLoad.Skill_now.Count; j++)
                {
                    if (int.Parse(MainLoad.Skill_now[j][0]) < MainLoad.SkillLvMax)
                    {
                        BaoKuan.Add(i);
                        break;
                    }
                }

            }
            else
            {
                BaoKuan.Add(i);
            }

        }

        // Draws three different tasks: each picked id is removed from the pool, so it cannot be
        // drawn again.
        for (int i = 0; i < 3; i++)
        {
            int ja = TrueRandom.GetRanom(BaoKuan.Count);
            int spell = BaoKuan[ja];//task table  id
            BaoKuan.RemoveAt(ja);
            //把ta存到现在正在进行的任务中
            MainLoad.TaskData_now.Add(new List<string>
            {
                spell.ToString(),//任务ID
                (int.Parse(MainLoad.AllTask[spell][1]) + Mathf.FloorToInt(float.Parse(MainLoad.AllTask[spell][2])*float.Parse(MainLoad.PerData[2])/2)).ToString(),//任务目标完成数量
                "0",//玩家完成数量
                (int.Parse(MainLoad.AllTask[spell][3]) + int.Parse(MainLoad.AllTask[spell][5])*int.Parse(MainLoad.PerData[2])).ToString(),//奖励内容(公式：量a3+a5*当前lv）
                Mathf.CeilToInt(float.Parse(MainLoad.AllTask[spell][4])*float.Parse(MainLoad.PerData[2])/4).ToString(),//奖励量（公式：量a4*当前lv/4)
                "0"//是否完成
            });
        }
        
    }




    /// <summary>
    /// Adds at most one bill per call, and only while the list is below ConisBillNumMax. The
    /// isUpdateBill flag is raised only when a bill is added.
    /// </summary>
    public static void CreateConisBill()//产生新账单
    {
        if (MainLoad.CoinsBill_now.Count < MainLoad.ConisBillNumMax)
        {
            // Nine tiers with fixed values that rise by 5, 5 and 2 per tier. Each tier rolls its
            // own amount of (GetRanom(9)+2) thousand times player level, though only the chosen
            // tier's amount is kept.
            List<List<string>> billKind = new List<List<string>>()
            {
                new List<string>() { (TrueRandom.GetRanom(9)+2)*1000*int.Parse(MainLoad.PerData[2]) +"", "20","10","4" },
                new List<string>() { (TrueRandom.GetRanom(9)+2)*1000*int.Parse(MainLoad.PerData[2]) +"", "25","15","6"},
                new List<string>() { (TrueRandom.GetRanom(9)+2)*1000*int.Parse(MainLoad.PerData[2]) +"", "30","20","8"},
                new List<string>() { (TrueRandom.GetRanom(9)+2)*1000*int.Parse(MainLoad.PerData[2]) +"", "35","25","10"},
                new List<string>() { (TrueRandom.GetRanom(9)+2)*1000*int.Parse(MainLoad.PerData[2]) +"", "40","30","12"},
                new List<string>() { (TrueRandom.GetRanom(9)+2)*1000*int.Parse(MainLoad.PerData[2]) +"", "45","35","14"},
                new List<string>() { (TrueRandom.GetRanom(9)+2)*1000*int.Parse(MainLoad.PerData[2]) +"", "50","40","16"},
                new List<string>() { (TrueRandom.GetRanom(9)+2)*1000*int.Parse(MainLoad.PerData[2]) +"", "55","45","18"},
                new List<string>() { (TrueRandom.GetRanom(9)+2)*1000*int.Parse(MainLoad.PerData[2]) +"", "60","50","20"},
            };
            int Ran = TrueRandom.GetRanom(billKind.Count);
            // The row is {random name, "0", amount, then the tier's three fixed values}.
            MainLoad.CoinsBill_now.Add(new List<string>()
            {
                RandName.RandNameGet(),
                "0",
                billKind[Ran][0],
                billKind[Ran][1],
                billKind[Ran][2],
                billKind[Ran][3]
            });
            MainLoad.isUpdateBill = true;
        }

    }


    //creat典当品
    public static void CreateDangData()
    {
        // Like the bills, this adds at most one pawn item per call while below DangNumMax.
        if (MainLoad.Dang_now.Count < MainLoad.DangNumMax)
        {
            // Five tiers pair a falling price band (random 0–19 on top of 50, 40, 30, 20, 10) with
            // a second value rising from 10 to 50.
            List<List<int>> DangData = new List<List<int>>()
            {
                new List<int>(){TrueRandom.GetRanom(20)+50,10},
                new List<int>(){TrueRandom.GetRanom(20)+40,20},
                new List<int>(){TrueRandom.GetRanom(20)+30,30},
                new List<int>(){TrueRandom.GetRanom(20)+20,40},
                new List<int>(){TrueRandom.GetRanom(20)+10,50}
            };
            int Ran = TrueRandom.GetRanom(DangData.Count);
            MainLoad.Dang_now.Add(new List<string>()
            {
                RandName.RandNameGet(),//名字
                MainLoad.DangPropID[TrueRandom.GetRanom(MainLoad.DangPropID.Count)].ToString(),//道具id
                DangData[Ran][0].ToString(),//道具价格
                DangData[Ran][1].ToString()//道具成色
            });
            MainLoad.isUpdateDang = true;
        }
    }

    //产生交易给的多少钱
    public static List<string> CreaterTraderData(int traderID, int InteractID)
    {
        // Any InteractID other than 0 or 1 leaves money at 0. rebate is always returned as 100.
        int money = 0;
        int rebate = 100;

        if (InteractID == 0)//正常卖
        {
            // Pay is 5 plus trader column 1 times level, plus a roll bounded by a fifth of that
            // product rounded up. For example, factor 3 at level 10 gives 35 plus GetRanom(6).
            money = 5 + int.Parse(MainLoad.AllTrader[traderID][1]) * int.Parse(MainLoad.PerData[2]) + TrueRandom.GetRanom(Mathf.CeilToInt(float.Parse(MainLoad.AllTrader[traderID][1]) * float.Parse(MainLoad.PerData[2]) / 5));
        }
        else if (InteractID == 1)
        {
            // The same formula halved and rounded up, for example (35+3)/2 = 19.
            money = Mathf.CeilToInt((5 + int.Parse(MainLoad.AllTrader[traderID][1]) * int.Parse(MainLoad.PerData[2]) + TrueRandom.GetRanom(Mathf.CeilToInt(float.Parse(MainLoad.AllTrader[traderID][1]) * float.Parse(MainLoad.PerData[2]) / 5))) / 2f);
        }

        List<string> Nums = new List<string>()
            {
                money.ToString(),//价格
                rebate.ToString()
        };
        return Nums;
    }

    //商家遇见NPC，关系+
    public static List<int> AddRelationForMeeting(int FamousNPCID, int ActID)
    {
        // Returns {first gain, second gain}, both 0 when the roll fails.
        List<int> NumAB = new List<int>() { 0, 0 };
        // The NPC's column 3 holds one success chance per action, separated by "|", and ActID
        // selects which chance is used.
        if (TrueRandom.GetRanom(100) < int.Parse(MainLoad.AllFamousNPC[FamousNPCID][3].Split('|')[ActID]))
        {
            NumAB[0] = TrueRandom.GetRanom(2) + 2;
            // ActID 2 raises only the first value. Other actions raise both by separate
            // GetRanom(2)+2 rolls.
            if (ActID != 2)
            {
                NumAB[1] = TrueRandom.GetRanom(2) + 2;
            }
        }

        return NumAB;
    }

    //升级增加的经验值
    public static void AddExp(int expnum)
    {
        // At PlayerLvMax no experience is added at all.
        if (int.Parse(MainLoad.PerData[2]) < MainLoad.PlayerLvMax)
        {
            MainLoad.PerData[3] = (int.Parse(MainLoad.PerData[3]) + expnum).ToString();
            // At most one level is gained per call, and any surplus past the next threshold waits
            // for a later call.
            if (int.Parse(MainLoad.PerData[3]) >= FormulaData.UpLvNeedExp())
            {
                // The requirement is subtracted before the level increments, so it uses the old
                // level's threshold. For example, at level 3 the need is 350, so 370 leaves 20 at
                // level 4.
                MainLoad.PerData[3] = (int.Parse(MainLoad.PerData[3]) - FormulaData.UpLvNeedExp()).ToString();
                MainLoad.PerData[2] = (int.Parse(MainLoad.PerData[2]) + 1).ToString();

                // Queues a tip of kind "6" carrying the new level for display elsewhere.
                MainLoad.TipShow.Add(new List<string>() { "6", MainLoad.PerData[2] });
            }
        }
    }
    public static int UpLvNeedExp()
    {
        // Linear in level: 150 at level 1 and 1050 at level 10.
        return 50 + 100 * int.Parse(MainLoad.PerData[2]);
    }
    //Task完成，进度+
    public static void TaskFinish(string taskClassID)
    {
        // Compares ids as strings and advances only the first matching task by 1. It does not mark
        // completion; it only updates the counter at [2].
        for (int i = 0; i < MainLoad.TaskData_now.Count; i++)
        {
            if (MainLoad.TaskData_now[i][0] == taskClassID)
            {
                MainLoad.TaskData_now[i][2] = (int.Parse(MainLoad.TaskData_now[i][2]) + 1).ToString();
                break;
            }
        }
    }
    //本数产生
    public static string LetterGot()
    {
        // The count grows by 4 per point of PerData[14] on top of a 10-plus-roll base.
        return (TrueRandom.GetRanom(10) + 10 + 4 * int.Parse(MainLoad.PerData[14])).ToString();
    }

    //数量进制变换
    public static int CoinsBiJiao()//比较亿和万数量大小
    {
        int BiJiao = 0;
        if (int.Parse(MainLoad.PerData[0].Split('|')[0]) > 0)
        {
            BiJiao = 100000000;//亿
        }
        else
        {
            BiJiao = int.Parse(MainLoad.PerData[0].Split('|')[1]);
        }
        return BiJiao;
    }
    //转换加数
    public static void AddOrRemoveCoins(int conisAR, string AR)//加减
    {
        // Any AR other than "A" subtracts.
        if (AR == "A")
        {
            // Adds to the low part, then carries one unit into the high part when the low part
            // reaches 100000000. For example, "0|99999990" + 20 becomes "1|10".
            MainLoad.PerData[0] = MainLoad.PerData[0].Split('|')[0] + "|" + (int.Parse(MainLoad.PerData[0].Split('|')[1]) + conisAR);
            // Only one carry is applied per call.
            if (int.Parse(MainLoad.PerData[0].Split('|')[1]) >= 100000000)
            {
                MainLoad.PerData[0] = (int.Parse(MainLoad.PerData[0].Split('|')[0]) + 1) + "|"
                    + (int.Parse(MainLoad.PerData[0].Split('|')[1]) - 100000000);
            }
        }
        else
        {
            // Borrows one high unit when the low part goes negative. For example, "1|5" - 10
            // becomes "1|-5", which turns into "0|99999995".
            MainLoad.PerData[0] = MainLoad.PerData[0].Split('|')[0] + "|" + (int.Parse(MainLoad.PerData[0].Split('|')[1]) - conisAR);
            if (int.Parse(MainLoad.PerData[0].Split('|')[1]) < 0)
            {
                MainLoad.PerData[0] = (int.Parse(MainLoad.PerData[0].Split('|')[0]) - 1) + "|"
                    + (int.Parse(MainLoad.PerData[0].Split('|')[1]) + 100000000);
            }
        }
    }

    //进制变化
    public static string ShowNumDanwei(int num)
    {
        string abc = "0";
        // Below 100000 the number is shown plainly. From 100000 it is scaled by 10000 with one
        // decimal, so 123456 shows as "12.3万".
        if (num >= 100000000)
        {
            abc = (num / 100000000f).ToString("f2") + "亿";
        }
        else if (num >= 100000)
        {
            abc = (num / 10000f).ToString("f1") + "万";
        }
        else
        {
            abc = num.ToString();
        }
        return abc;
    }
    //进制变化B
    public static string ShowNumDanweiB(int num)
    {
        string abc = "0";
        if (num >= 100000000)
        {
            abc = (num / 100000000f).ToString("f2") + "亿";
        }
        else if (num >= 10000)
        {
            abc = (num / 10000f).ToString("f1") + "万";
        }
        else
        {
            abc = num.ToString();
        }
        return abc;
    }

    //展示纯文字金额
    public static string coinsNumShow()
    {
        string num = "0";
        // With a positive high part, it shows high plus low/100000000 to two decimals, so
        // "2|50000000" gives "2.50亿". Otherwise the low part is formatted by ShowNumDanwei.
        if (int.Parse(MainLoad.PerData[0].Split('|')[0]) > 0)
        {
            num = ((int.Parse(MainLoad.PerData[0].Split('|')[0])) + float.Parse(MainLoad.PerData[0].Split('|')[1]) / 100000000f).ToString("f2") + "亿";
        }
        else
        {
            num = ShowNumDanwei(int.Parse(MainLoad.PerData[0].Split('|')[1]));
        }
        return num;
    }
}
