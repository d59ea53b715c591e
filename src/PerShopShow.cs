/*
 * Drives one shop button on a scene map: it labels the button, opens the matching panel on click,
 * and every frame recomputes a red-dot style "ActTip" badge from the shop's current data in
 * MainLoad. ClassID picks one of six branches that read different MainLoad tables, while ShopID
 * selects the row for the two per-shop families. Start resolves the shop's row in
 * MainLoad.ShopGetCoinsTip once, and UpdateShow then reuses that index each frame. UpdateShow also
 * stores isBuy, which OpenBT reads to choose between the shop's own panel and the buy panel, so
 * clicks rely on at least one prior Update.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class PerShopShow : MonoBehaviour
{
    /// <summary>
    /// Selects the branch in every method: 0 and 1 index per-shop tables by ShopID, while 2 to 5
    /// read single-shop tables and use ShopID only for the coin-tip match and the click record.
    /// Other values leave the label and badge untouched.
    /// </summary>
    public int ClassID;
    public int ShopID;
    /// <summary>
    /// Set each frame from column 1 of the shop's current data, where "0" means not bought.
    /// </summary>
    private bool isBuy;
    /// <summary>
    /// Used only by ClassID 0; true when every entry from index 4 onward is the string "null".
    /// </summary>
    private bool isNull_SellShop;
    private bool isActTip;
    private bool ishaveNewAct;
    /// <summary>
    /// Index of this shop's row in MainLoad.ShopGetCoinsTip, or -1 when no row matches, in which
    /// case UpdateShow never touches that child.
    /// </summary>
    private int ShopGetCoinsTip_id;

    // Start is called before the first frame update
    void Start()
    {
        // initData runs before initShow so the child tip component already has its row index when
        // initShow hides it.
        transform.Find("OpenBT").GetComponent<Button>().onClick.AddListener(delegate { OpenBT(); });
        initData();
        initShow();
    }

    // Update is called once per frame
    void Update()
    {
        // Polls MainLoad every frame instead of reacting to events, so any change in shop data
        // shows up on the next frame.
        UpdateShow();
    }

    private void initData()
    { 
        ShopGetCoinsTip_id = -1;
        // Linear scan where the first row matches and breaks. Both ids are compared as strings, so
        // ClassID 2 and ShopID 0 match a row starting "2","0".
        for(int i = 0; i < MainLoad.ShopGetCoinsTip.Count; i++)
        {
            if(MainLoad.ShopGetCoinsTip[i][0] == ClassID.ToString() && MainLoad.ShopGetCoinsTip[i][1] == ShopID.ToString())
            {
                ShopGetCoinsTip_id = i;
                transform.Find("ShopGetCoinsTip").GetComponent<ShopGetCoinsTip>().id = i;
                break;
            }
        }
    }

    private void initShow()
    {
        // Starts hidden; only UpdateShow re-enables it, once the row's column 2 is above zero.
        transform.Find("ShopGetCoinsTip").gameObject.SetActive(false);
        if (ClassID == 0)
        {
            // Per-shop families take the name from column 0 of their row; ClassID 2 to 5 use fixed
            // labels below.
            transform.Find("OpenBT").Find("Text").GetComponent<Text>().text = MainLoad.AllShopData_Sell[ShopID][0];
        }else if(ClassID == 1)
        {
            transform.Find("OpenBT").Find("Text").GetComponent<Text>().text = MainLoad.AllShopData_Tech[ShopID][0];
        }else if (ClassID == 2)
        {
            transform.Find("OpenBT").Find("Text").GetComponent<Text>().text = @"银号";
            
        }
        else if (ClassID == 3)
        {
            transform.Find("OpenBT").Find("Text").GetComponent<Text>().text = @"客栈";

        }else if(ClassID == 4)
        {
            transform.Find("OpenBT").Find("Text").GetComponent<Text>().text = @"船坞";
        }
        else if (ClassID == 5)
        {
            transform.Find("OpenBT").Find("Text").GetComponent<Text>().text = @"当铺";

        }
    }

    private void UpdateShow()
    { 
        if(ClassID == 0)
        {
            if (MainLoad.ShopData_Sell_now[ShopID][1] == "0")
            {
                isBuy = false;
                // Unbought shop: badge lit when CoinsBiJiao() reaches the purchase price in column
                // 10 of the shop's row.
                if(FormulaData.CoinsBiJiao() >= int.Parse(MainLoad.AllShopData_Sell[ShopID][10]))
                {
                    isActTip = true;
                }
                else
                {
                    isActTip = false;
                }
                // The activeSelf check avoids calling SetActive every frame when nothing changed;
                // the same pattern repeats in each branch.
                if (transform.Find("ActTip").gameObject.activeSelf != isActTip) { transform.Find("ActTip").gameObject.SetActive(isActTip); }
            }
            else
            {
                isBuy = true;
                // && binds tighter than ||, so this is (level below ShopLvMax and below PerData[2]
                // and both upgrade costs met) or (staff in column 2 below ShopManNum and cost [2]
                // met). Example: level 5 with PerData[2] 5 blocks the first half, so only hiring
                // can light the badge.
                if ((int.Parse(MainLoad.ShopData_Sell_now[ShopID][1]) < MainLoad.ShopLvMax && int.Parse(MainLoad.ShopData_Sell_now[ShopID][1]) < int.Parse(MainLoad.PerData[2]) && FormulaData.CoinsBiJiao() >= FormulaData.CostForShop(0, ShopID)[0] && int.Parse(MainLoad.PerData[1]) >= FormulaData.CostForShop(0, ShopID)[1])
                    || int.Parse(MainLoad.ShopData_Sell_now[ShopID][2]) < FormulaData.ShopManNum(0, ShopID) && FormulaData.CoinsBiJiao() >= FormulaData.CostForShop(0, ShopID)[2])
                {
                    isActTip = true;
                }
                else
                {
                    isActTip = false;
                }
                if (transform.Find("ActTip").gameObject.activeSelf != isActTip) { transform.Find("ActTip").gameObject.SetActive(isActTip); }

                // Scans slots from index 4 and any value other than "null" marks the shop as
                // stocked. A row with four or fewer entries counts as empty.
                isNull_SellShop = true;
                for (int i = 4; i < MainLoad.ShopData_Sell_now[ShopID].Count; i++)
                {
                    if(MainLoad.ShopData_Sell_now[ShopID][i] != "null")
                    {
                        isNull_SellShop = false;
                        break;
                    }
                }
                if(isNull_SellShop == true)
                {
                    // Comparing first keeps the label from being rewritten each frame. An empty
                    // shop gets a red suffix appended to its name.
                    if (transform.Find("OpenBT").Find("Text").GetComponent<Text>().text != MainLoad.AllShopData_Sell[ShopID][0]+"<color=#B21A1A>空</color>")
                    {
                        transform.Find("OpenBT").Find("Text").GetComponent<Text>().text = MainLoad.AllShopData_Sell[ShopID][0] + "<color=#B21A1A>空</color>";
                    }
                }
                else
                {
                    if (transform.Find("OpenBT").Find("Text").GetComponent<Text>().text != MainLoad.AllShopData_Sell[ShopID][0])
                    {
                        transform.Find("OpenBT").Find("Text").GetComponent<Text>().text = MainLoad.AllShopData_Sell[ShopID][0];
                    }
                }
            }
        }
        else if(ClassID == 1)
        {
            if (MainLoad.ShopData_Tech_now[ShopID][1] == "0")
            {
                isBuy = false;
                if (FormulaData.CoinsBiJiao() >= int.Parse(MainLoad.AllShopData_Tech[ShopID][10]))
                {
                    isActTip = true;
                }
                else
                {
                    isActTip = false;
                }
                if (transform.Find("ActTip").gameObject.activeSelf != isActTip) { transform.Find("ActTip").gameObject.SetActive(isActTip); }
            }
            else
            {
                isBuy = true;
                // Starts false; each check below can only turn it on.
                isActTip = false;
                for (int i = 4; i < MainLoad.ShopData_Tech_now[ShopID].Count; i++)
                {
                    //待解锁图纸(未购买)
                    if (MainLoad.ShopData_Tech_now[ShopID][i].Split('|')[1] == "0")
                    {
                        // A locked blueprint entry has the form "id|0"; it lights the badge when
                        // the shop level reaches column 5 of AllTuZhi_Data[id] and PerData[1]
                        // covers CostForTuZhi(ShopID, i). Example: "7|0" reads row 7.
                        if (int.Parse(MainLoad.ShopData_Tech_now[ShopID][1]) >= int.Parse(MainLoad.AllTuZhi_Data[int.Parse(MainLoad.ShopData_Tech_now[ShopID][i].Split('|')[0])][5])
                            && int.Parse(MainLoad.PerData[1]) >= FormulaData.CostForTuZhi(ShopID, i))
                        {
                            isActTip = true;
                            break;
                        }
                    }
                    //已解锁图纸(判断是否可升级)
                    else if (int.Parse(MainLoad.ShopData_Tech_now[ShopID][i].Split('|')[1]) < int.Parse(MainLoad.AllTuZhi_Data[int.Parse(MainLoad.ShopData_Tech_now[ShopID][i].Split('|')[0])][6])
                        && int.Parse(MainLoad.ShopData_Tech_now[ShopID][i].Split('|')[1]) < int.Parse(MainLoad.ShopData_Tech_now[ShopID][1])
                        && int.Parse(MainLoad.AllTuZhi_Data[int.Parse(MainLoad.ShopData_Tech_now[ShopID][i].Split('|')[0])][5]) <= int.Parse(MainLoad.ShopData_Tech_now[ShopID][1]))
                    {
                        // An unlocked entry lands here only if its level is below both the row's
                        // column 6 cap and the shop level, and the shop meets column 5. Column 1
                        // of the row then picks the resource: "0" checks PerData[1], "1" checks
                        // CoinsBiJiao(), and any other value never lights.
                        if((MainLoad.AllTuZhi_Data[int.Parse(MainLoad.ShopData_Tech_now[ShopID][i].Split('|')[0])][1] == "0" && int.Parse(MainLoad.PerData[1]) >= FormulaData.CostForTuZhi(ShopID, i))
                            || (MainLoad.AllTuZhi_Data[int.Parse(MainLoad.ShopData_Tech_now[ShopID][i].Split('|')[0])][1] == "1" && FormulaData.CoinsBiJiao() >= FormulaData.CostForTuZhi(ShopID, i)))
                        {
                            isActTip = true;
                            break;
                        }
                    }
                }
                // Runs after the blueprint loop and only sets true, so a blueprint hit is kept.
                // The staff check runs only when the upgrade check fails.
                if (int.Parse(MainLoad.ShopData_Tech_now[ShopID][1]) < MainLoad.ShopLvMax 
                    && int.Parse(MainLoad.ShopData_Tech_now[ShopID][1]) < int.Parse(MainLoad.PerData[2]) 
                    && FormulaData.CoinsBiJiao() >= FormulaData.CostForShop(1, ShopID)[0]
                    && int.Parse(MainLoad.PerData[1]) >= FormulaData.CostForShop(1, ShopID)[1])
                {
                    isActTip = true;
                }else if(int.Parse(MainLoad.ShopData_Tech_now[ShopID][2]) < FormulaData.ShopManNum(1, ShopID) 
                    && FormulaData.CoinsBiJiao() >= FormulaData.CostForShop(1, ShopID)[2])
                {
                    isActTip = true;
                }
            }
            // Shared sync for both tech branches.
            if (transform.Find("ActTip").gameObject.activeSelf != isActTip) { transform.Find("ActTip").gameObject.SetActive(isActTip); }
        }else if(ClassID == 2)
        {
            if (MainLoad.ShopData_Coins_now[1] == "0")
            {
                isBuy = false;
                // Single-shop tables such as AllShopData_Coins are flat rows whose column 7 is
                // read as a number, not parsed.
                if (FormulaData.CoinsBiJiao() >= MainLoad.AllShopData_Coins[7])
                {
                    isActTip = true;
                }
                else
                {
                    isActTip = false;
                }
                if (transform.Find("ActTip").gameObject.activeSelf != isActTip) { transform.Find("ActTip").gameObject.SetActive(isActTip); }
            }
            else
            {
                isBuy = true;
                
                isActTip = false;
                // Same upgrade-or-hire rule as the sell branch, against this shop's CostForShop(2,
                // 0).
                if ((int.Parse(MainLoad.ShopData_Coins_now[1]) < MainLoad.ShopLvMax
                    && int.Parse(MainLoad.ShopData_Coins_now[1]) < int.Parse(MainLoad.PerData[2])
                    && FormulaData.CoinsBiJiao() >= FormulaData.CostForShop(2, 0)[0]
                    && int.Parse(MainLoad.PerData[1]) >= FormulaData.CostForShop(2, 0)[1])
                    ||(int.Parse(MainLoad.ShopData_Coins_now[2]) < FormulaData.ShopManNum(2, 0)
                    && FormulaData.CoinsBiJiao() >= FormulaData.CostForShop(2, 0)[2]))
                {
                    isActTip = true;
                }
                // Any bill whose column 1 is not "1" lights the badge; an empty bill list adds
                // nothing.
                for(int i = 0; i < MainLoad.CoinsBill_now.Count; i++)
                {
                    if(MainLoad.CoinsBill_now[i][1] != "1")
                    {
                        isActTip = true;
                        break;
                    }
                }
                if (transform.Find("ActTip").gameObject.activeSelf != isActTip) { transform.Find("ActTip").gameObject.SetActive(isActTip); }
            }
        }else if(ClassID == 3)
        {
            if (MainLoad.ShopData_Hotel_Now[1] == "0")
            {
                isBuy = false;
                // The unbought hotel price comes from row 0 of AllShopData_Hotel.
                if (FormulaData.CoinsBiJiao() >= MainLoad.AllShopData_Hotel[0][7])
                {
                    isActTip = true;
                }
                else
                {
                    isActTip = false;
                }
                if (transform.Find("ActTip").gameObject.activeSelf != isActTip) { transform.Find("ActTip").gameObject.SetActive(isActTip); }
            }
            else
            {
                isBuy = true;
                isActTip = false;
                if ((int.Parse(MainLoad.ShopData_Hotel_Now[1]) < MainLoad.ShopLvMax
                    && int.Parse(MainLoad.ShopData_Hotel_Now[1]) < int.Parse(MainLoad.PerData[2])
                    && FormulaData.CoinsBiJiao() >= FormulaData.CostForShop(3, 0)[0]
                    && int.Parse(MainLoad.PerData[1]) >= FormulaData.CostForShop(3, 0)[1])
                    || (int.Parse(MainLoad.ShopData_Hotel_Now[2]) < FormulaData.ShopManNum(3, 0)
                    && FormulaData.CoinsBiJiao() >= FormulaData.CostForShop(3,0)[2]))
                {
                    isActTip = true;
                }
                // Room entries from index 4 are "type|level". For "2|3", the badge lights when the
                // shop level reaches AllShopData_Hotel[2][0], 3 is below both
                // AllShopData_Hotel[2][2] and the shop level, and RoomCost_Price(2, 3)[0] is
                // affordable.
                for(int i = 4; i < MainLoad.ShopData_Hotel_Now.Count;i++)
                {
                    if (int.Parse(MainLoad.ShopData_Hotel_Now[1]) >= MainLoad.AllShopData_Hotel[int.Parse(MainLoad.ShopData_Hotel_Now[i].Split('|')[0])][0]
                        && int.Parse(MainLoad.ShopData_Hotel_Now[i].Split('|')[1]) < MainLoad.AllShopData_Hotel[int.Parse(MainLoad.ShopData_Hotel_Now[i].Split('|')[0])][2]
                        && int.Parse(MainLoad.ShopData_Hotel_Now[i].Split('|')[1]) < int.Parse(MainLoad.ShopData_Hotel_Now[1])
                        && FormulaData.CoinsBiJiao() >= FormulaData.RoomCost_Price(
                            int.Parse(MainLoad.ShopData_Hotel_Now[i].Split('|')[0]),
                            int.Parse(MainLoad.ShopData_Hotel_Now[i].Split('|')[1]))[0])
                    {
                        isActTip = true;
                        break;
                    }
                }
                if (transform.Find("ActTip").gameObject.activeSelf != isActTip) { transform.Find("ActTip").gameObject.SetActive(isActTip); }
            }
        }else if(ClassID == 4)
        {
            if (MainLoad.ShopData_Ship_now[1] == "0")
            {
                isBuy = false;
                if (FormulaData.CoinsBiJiao() >= MainLoad.AllShopData_Ship[7])
                {
                    isActTip = true;
                }
                else
                {
                    isActTip = false;
                }
                if (transform.Find("ActTip").gameObject.activeSelf != isActTip) { transform.Find("ActTip").gameObject.SetActive(isActTip); }
            }
            else
            {
                isBuy = true;
                isActTip = false;

                // Precedence groups this as (four upgrade conditions) || (staff below ShopManNum
                // and cost [2] met), like the other shops.
                if (int.Parse(MainLoad.ShopData_Ship_now[1])< MainLoad.ShopLvMax
                    && int.Parse(MainLoad.ShopData_Ship_now[1]) < int.Parse(MainLoad.PerData[2])
                    && FormulaData.CoinsBiJiao() >= FormulaData.CostForShop(4, 0)[0]
                    && int.Parse(MainLoad.PerData[1]) >= FormulaData.CostForShop(4, 0)[1] || int.Parse(MainLoad.ShopData_Ship_now[2]) 
                    < FormulaData.ShopManNum(4, 0) 
                    &&  FormulaData.CoinsBiJiao() >= FormulaData.CostForShop(4,0)[2])
                {
                    isActTip = true;
                }

                // Buying is considered only while the owned count is below ShopData_Get(4,0)[1].
                // Any catalogue ship whose column 1 level is met and whose column 2 price is
                // affordable lights the badge.
                if(MainLoad.ShipHave_now.Count < FormulaData.ShopData_Get(4,0)[1])
                {
                    for(int i = 0; i < MainLoad.AllShip_Data.Count; i++)
                    {
                        if (int.Parse(MainLoad.ShopData_Ship_now[1]) >= int.Parse(MainLoad.AllShip_Data[i][1])
                            && FormulaData.CoinsBiJiao() >= int.Parse(MainLoad.AllShip_Data[i][2]))
                        {
                            isActTip = true;
                            break;
                        }
                    }
                }
                // The inner break leaves only the column scan. The break after the upgrade check
                // leaves the outer loop once the badge is lit, including when it was lit before
                // this loop.
                for(int i = 0; i < MainLoad.ShipHave_now.Count; i++)
                {
                    for(int j = 5; j < MainLoad.ShipHave_now[i].Count; j++)
                    {
                        if(MainLoad.ShipHave_now[i][j] != "null")
                        {
                            isActTip = true;
                            break;
                        }
                    }

                    // Groups as (ShipUpCost(i) affordable, level below column 7 of its catalogue
                    // row and below the shop level) || column 4 above zero.
                    if(FormulaData.CoinsBiJiao() >= FormulaData.ShipUpCost(i)
                        && int.Parse(MainLoad.ShipHave_now[i][1]) < int.Parse(MainLoad.AllShip_Data[int.Parse(MainLoad.ShipHave_now[i][0])][7])
                        && int.Parse(MainLoad.ShipHave_now[i][1]) < int.Parse(MainLoad.ShopData_Ship_now[1])
                        || int.Parse(MainLoad.ShipHave_now[i][4]) > 0
                        )
                    {
                        isActTip = true;
                    }

                    if (isActTip == true)
                    { break; }
                }
                for(int i = 0; i < MainLoad.ShipHave_now.Count; i++)
                {
                    // A separate pass over all owned ships: columns 2 and 3 both at or below zero,
                    // plus either column 4 above zero or a first '|' field of column 5 other than
                    // "null".
                    if ((int.Parse(MainLoad.ShipHave_now[i][2]) <= 0
                        && int.Parse(MainLoad.ShipHave_now[i][3]) <= 0
                        && int.Parse(MainLoad.ShipHave_now[i][4]) > 0) 
                        || (int.Parse(MainLoad.ShipHave_now[i][2]) <= 0
                        && int.Parse(MainLoad.ShipHave_now[i][3]) <= 0
                        && MainLoad.ShipHave_now[i][5].Split('|')[0] != "null"))
                    {
                        isActTip = true;
                        break;
                    }
                }
                if (transform.Find("ActTip").gameObject.activeSelf != isActTip) { transform.Find("ActTip").gameObject.SetActive(isActTip); }
            }
        }
        else if (ClassID == 5)
        {
            if (MainLoad.ShopData_Dang_now[1] == "0")
            {
                isBuy = false;
                if (FormulaData.CoinsBiJiao() >= MainLoad.AllShopData_Dang[7])
                {
                    isActTip = true;
                }
                else
                {
                    isActTip = false;
                }
                if (transform.Find("ActTip").gameObject.activeSelf != isActTip) { transform.Find("ActTip").gameObject.SetActive(isActTip); }
            }
            else
            {
                isBuy = true;
                isActTip = false;

                if (int.Parse(MainLoad.ShopData_Dang_now[1]) < MainLoad.ShopLvMax
                    && int.Parse(MainLoad.ShopData_Dang_now[1]) < int.Parse(MainLoad.PerData[2])
                    && FormulaData.CoinsBiJiao() >= FormulaData.CostForShop(5, 0)[0]
                    && int.Parse(MainLoad.PerData[1]) >= FormulaData.CostForShop(5, 0)[1]
                    || int.Parse(MainLoad.ShopData_Dang_now[2])
                    < FormulaData.ShopManNum(5, 0)
                    && FormulaData.CoinsBiJiao() >= FormulaData.CostForShop(5, 0)[2])
                {
                    isActTip = true;
                }
                // Any entry in Dang_now lights the badge regardless of cost.
                if(MainLoad.Dang_now.Count > 0) { isActTip = true; }

                if (transform.Find("ActTip").gameObject.activeSelf != isActTip) { transform.Find("ActTip").gameObject.SetActive(isActTip); }
            }
        }
        // With no matching row, the child keeps the hidden state initShow gave it.
        if(ShopGetCoinsTip_id >= 0)
        {
            if (int.Parse(MainLoad.ShopGetCoinsTip[ShopGetCoinsTip_id][2]) > 0)
            {
                if (!transform.Find("ShopGetCoinsTip").gameObject.activeSelf)
                {
                    transform.Find("ShopGetCoinsTip").gameObject.SetActive(true);
                }
            }
            else
            {
                if (transform.Find("ShopGetCoinsTip").gameObject.activeSelf)
                {
                    transform.Find("ShopGetCoinsTip").gameObject.SetActive(false);
                }
            }
        }
    }

    private void OpenBT()
    {
        // Clicks are ignored unless GuidOrder is exactly 12 or at least 17 and isNoOpenSceneBT is
        // false.
        if (MainLoad.GuidOrder >= 17 || MainLoad.GuidOrder == 12)
        {
            if (MainLoad.isNoOpenSceneBT == false)
            {
                MainLoad.UIAudioID = 1;
                if (isBuy == true)
                {
                    // Records which shop was clicked for the opened panel, then raises only the
                    // panel flag for this ClassID.
                    MainLoad.Shop_Class_ID_Click = new List<int> { ClassID, ShopID };
                    if (ClassID == 0)
                    {
                        MainLoad.isOpenShopSellPanel = true;
                    }
                    else if (ClassID == 1)
                    {
                        MainLoad.isOpenShopTechPanel = true;
                    }else if (ClassID == 2)
                    {
                        MainLoad.isOpenShopCoinsPanel = true;
                    }
                    else if (ClassID == 3)
                    {
                        MainLoad.isOpenShopHotelPanel = true;
                    }
                    else if (ClassID == 4)
                    {
                        MainLoad.isOpenShopShipPanel = true;
                    }
                    else if (ClassID == 5)
                    {
                        MainLoad.isOpenShopDangPanel = true;
                    }
                }
                else
                {
                    // Raises the guide step to at least 13 without lowering it: 12 becomes 13,
                    // while 20 stays 20.
                    if(MainLoad.GuidOrder < 13) { MainLoad.GuidOrder = 13; }

                    MainLoad.Shop_Class_ID_Click = new List<int> { ClassID, ShopID };
                    MainLoad.isOpenBuyShopPanel = true;
                }
            }
            
        }
    }
}
