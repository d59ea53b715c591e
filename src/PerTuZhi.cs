/*
 * Shows and handles one blueprint slot in a shop's tech panel. indexTuZhiForShop picks a row and a
 * column in MainLoad.ShopData_Tech_now; that entry is an "id|level" string. The id picks a row of
 * MainLoad.AllTuZhi_Data, read here for the name (0), currency flag (1), unlock shop level (5) and
 * max level (6). Every frame, UpdateShow decides which buttons are visible from that string, the
 * ShopLv of the ShopTechPanel four parents up, and the player's coins or the fragments in
 * PerData[1]. CreateBT moves level 0 to 1 and UpLvBT adds a level; both charge the player, grant
 * experience and request a save.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class PerTuZhi : MonoBehaviour
{
    /// <summary>
    /// Must be set before Start: [0] is the row in ShopData_Tech_now and [1] this slot's column;
    /// index 1 of the same row is read as the cap for upgrades.
    /// </summary>
    public List<int> indexTuZhiForShop;
    // Start is called before the first frame update
    void Start()
    {
        transform.Find("UpLvBT").GetComponent<Button>().onClick.AddListener(delegate ()
        {
            UpLvBT();
        });
        transform.Find("CreateBT").GetComponent<Button>().onClick.AddListener(delegate ()
        {
            CreateBT();
        });
        initShow();
    }

    // Update is called once per frame
    void Update()
    {
        UpdateShow();
    }

    private void initShow()
    {
        // Flag "1" means upgrades cost coins and anything else means memory fragments; only the
        // matching cost icon is shown.
        if (MainLoad.AllTuZhi_Data[int.Parse(MainLoad.ShopData_Tech_now[indexTuZhiForShop[0]][indexTuZhiForShop[1]].Split('|')[0])][1] == "1")
        {
            transform.Find("UpLvBT").Find("Conis").gameObject.SetActive(true);
            transform.Find("UpLvBT").Find("Memory").gameObject.SetActive(false);
        }
        else
        {
            transform.Find("UpLvBT").Find("Conis").gameObject.SetActive(false);
            transform.Find("UpLvBT").Find("Memory").gameObject.SetActive(true);
        }
        transform.Find("Name").GetComponent<Text>().text = MainLoad.AllTuZhi_Data[int.Parse(MainLoad.ShopData_Tech_now[indexTuZhiForShop[0]][indexTuZhiForShop[1]].Split('|')[0])][0];
        // These labels are set once; the level and cost numbers are refreshed by UpLvBTShow.
        transform.Find("CreateBT").Find("Text").GetComponent<Text>().text = "研";
        transform.Find("LvMax").GetComponent<Text>().text = "(已满级)";
        // The create button always shows a fragment cost, because CreateBT only charges
        // PerData[1].
        transform.Find("CreateBT").Find("Memory").Find("Num").GetComponent<Text>().text = FormulaData.CostForTuZhi(indexTuZhiForShop[0], indexTuZhiForShop[1]).ToString();
        transform.Find("UnLockTip").GetComponent<Text>().text = "店铺@级解锁".Replace("@", MainLoad.AllTuZhi_Data[int.Parse(MainLoad.ShopData_Tech_now[indexTuZhiForShop[0]][indexTuZhiForShop[1]].Split('|')[0])][5]);
        UpLvBTShow();
    }

    private void UpdateShow()
    {
        // The object four parents up must carry a ShopTechPanel; while its ShopLv is below column
        // 5 of the blueprint, only UnLockTip is shown.
        if (transform.parent.parent.parent.parent.GetComponent<ShopTechPanel>().ShopLv >= int.Parse(MainLoad.AllTuZhi_Data[int.Parse(MainLoad.ShopData_Tech_now[indexTuZhiForShop[0]][indexTuZhiForShop[1]].Split('|')[0])][5]))
        {
            // Level "0" means the blueprint has not been created yet, so only CreateBT is shown.
            if (MainLoad.ShopData_Tech_now[indexTuZhiForShop[0]][indexTuZhiForShop[1]].Split('|')[1] == "0")
            {
                if (transform.Find("Lv").gameObject.activeSelf == true)
                {
                    transform.Find("Lv").gameObject.SetActive(false);
                }
                if (transform.Find("UpLvBT").gameObject.activeSelf == true)
                {
                    transform.Find("UpLvBT").gameObject.SetActive(false);
                }
                if (transform.Find("CreateBT").gameObject.activeSelf == false)
                {
                    transform.Find("CreateBT").gameObject.SetActive(true);
                }
                if (transform.Find("UnLockTip").gameObject.activeSelf == true)
                {
                    transform.Find("UnLockTip").gameObject.SetActive(false);
                }
                if (transform.Find("LvMax").gameObject.activeSelf == true)
                {
                    transform.Find("LvMax").gameObject.SetActive(false);
                }
                //记忆碎片判断
                if ((int.Parse(MainLoad.PerData[1]) >= FormulaData.CostForTuZhi(indexTuZhiForShop[0], indexTuZhiForShop[1])))
                {
                    if (transform.Find("CreateBT").Find("BTBack").gameObject.activeSelf == true)
                    {
                        transform.Find("CreateBT").Find("BTBack").gameObject.SetActive(false);
                    }
                }
                else
                {
                    if (transform.Find("CreateBT").Find("BTBack").gameObject.activeSelf == false)
                    {
                        transform.Find("CreateBT").Find("BTBack").gameObject.SetActive(true);
                    }
                }
            }
            else if (int.Parse(MainLoad.ShopData_Tech_now[indexTuZhiForShop[0]][indexTuZhiForShop[1]].Split('|')[1]) >= int.Parse(MainLoad.AllTuZhi_Data[int.Parse(MainLoad.ShopData_Tech_now[indexTuZhiForShop[0]][indexTuZhiForShop[1]].Split('|')[0])][6]))
            {
                if (transform.Find("Lv").gameObject.activeSelf == false)
                {
                    transform.Find("Lv").gameObject.SetActive(true);
                }
                if (transform.Find("CreateBT").gameObject.activeSelf == true)
                {
                    transform.Find("CreateBT").gameObject.SetActive(false);
                }
                if (transform.Find("UnLockTip").gameObject.activeSelf == true)
                {
                    transform.Find("UnLockTip").gameObject.SetActive(false);
                }
                if (transform.Find("UpLvBT").gameObject.activeSelf == true)
                {
                    transform.Find("UpLvBT").gameObject.SetActive(false);
                }
                if (transform.Find("LvMax").gameObject.activeSelf == false)
                {
                    transform.Find("LvMax").gameObject.SetActive(true);
                }
            }
            else
            {
                if (transform.Find("Lv").gameObject.activeSelf == false)
                {
                    transform.Find("Lv").gameObject.SetActive(true);
                }
                if (transform.Find("CreateBT").gameObject.activeSelf == true)
                {
                    transform.Find("CreateBT").gameObject.SetActive(false);
                }
                if (transform.Find("UnLockTip").gameObject.activeSelf == true)
                {
                    transform.Find("UnLockTip").gameObject.SetActive(false);
                }
                if (transform.Find("UpLvBT").gameObject.activeSelf == false)
                {
                    transform.Find("UpLvBT").gameObject.SetActive(true);
                }
                if (transform.Find("LvMax").gameObject.activeSelf == true)
                {
                    transform.Find("LvMax").gameObject.SetActive(false);
                }
                //卡餐或者记忆碎片判断
                if (((MainLoad.AllTuZhi_Data[int.Parse(MainLoad.ShopData_Tech_now[indexTuZhiForShop[0]][indexTuZhiForShop[1]].Split('|')[0])][1] == "1") && (FormulaData.CoinsBiJiao() >= FormulaData.CostForTuZhi(indexTuZhiForShop[0], indexTuZhiForShop[1]))) || ((MainLoad.AllTuZhi_Data[int.Parse(MainLoad.ShopData_Tech_now[indexTuZhiForShop[0]][indexTuZhiForShop[1]].Split('|')[0])][1] == "0") && (int.Parse(MainLoad.PerData[1]) >= FormulaData.CostForTuZhi(indexTuZhiForShop[0], indexTuZhiForShop[1]))))
                {
                    if (int.Parse(MainLoad.ShopData_Tech_now[indexTuZhiForShop[0]][indexTuZhiForShop[1]].Split('|')[1]) < int.Parse(MainLoad.ShopData_Tech_now[indexTuZhiForShop[0]][1]))
                    {
                        if (transform.Find("UpLvBT").Find("BTBack").gameObject.activeSelf == true)
                        {
                            transform.Find("UpLvBT").Find("BTBack").gameObject.SetActive(false);
                        }
                    }
                    else
                    {
                        if (transform.Find("UpLvBT").Find("BTBack").gameObject.activeSelf == false)
                        {
                            transform.Find("UpLvBT").Find("BTBack").gameObject.SetActive(true);
                        }
                    }
                }
                else
                {
                    if (transform.Find("UpLvBT").Find("BTBack").gameObject.activeSelf == false)
                    {
                        transform.Find("UpLvBT").Find("BTBack").gameObject.SetActive(true);
                    }
                }
            }
        }
        else
        {
            // Still locked: everything is hidden except UnLockTip.
            if (transform.Find("Lv").gameObject.activeSelf == true)
            {
                transform.Find("Lv").gameObject.SetActive(false);
            }
            if (transform.Find("UpLvBT").gameObject.activeSelf == true)
            {
                transform.Find("UpLvBT").gameObject.SetActive(false);
            }
            if (transform.Find("CreateBT").gameObject.activeSelf == true)
            {
                transform.Find("CreateBT").gameObject.SetActive(false);
            }
            if (transform.Find("UnLockTip").gameObject.activeSelf == false)
            {
                transform.Find("UnLockTip").gameObject.SetActive(true);
            }
            if (transform.Find("LvMax").gameObject.activeSelf == true)
            {
                transform.Find("LvMax").gameObject.SetActive(false);
            }
        }
    }

    private void UpLvBTShow()
    {
        // Called after each level change so the Lv label and both cost labels follow CostForTuZhi
        // for the current entry.
        transform.Find("Lv").GetComponent<Text>().text = "Lv " + MainLoad.ShopData_Tech_now[indexTuZhiForShop[0]][indexTuZhiForShop[1]].Split('|')[1];
        // The coin cost is formatted through ShowNumDanweiB, while the fragment cost is shown as a
        // plain number.
        transform.Find("UpLvBT").Find("Conis").Find("Num").GetComponent<Text>().text = FormulaData.ShowNumDanweiB(FormulaData.CostForTuZhi(indexTuZhiForShop[0], indexTuZhiForShop[1]));
        transform.Find("UpLvBT").Find("Memory").Find("Num").GetComponent<Text>().text = FormulaData.CostForTuZhi(indexTuZhiForShop[0], indexTuZhiForShop[1]).ToString();
    }
    private void UpLvBT()
    {
        // Checks run in order: level cap, currency kind, then balance. Each failure queues a tip
        // of type "1" and changes nothing.
        MainLoad.UIAudioID = 1;
        //判断店铺等级
        if (int.Parse(MainLoad.ShopData_Tech_now[indexTuZhiForShop[0]][indexTuZhiForShop[1]].Split('|')[1]) < int.Parse(MainLoad.ShopData_Tech_now[indexTuZhiForShop[0]][1]))
        {
            //判断卡餐或者记忆碎片
            if (MainLoad.AllTuZhi_Data[int.Parse(MainLoad.ShopData_Tech_now[indexTuZhiForShop[0]][indexTuZhiForShop[1]].Split('|')[0])][1] == "1")
            {
                if (FormulaData.CoinsBiJiao() >= FormulaData.CostForTuZhi(indexTuZhiForShop[0], indexTuZhiForShop[1]))
                {
                    // The cost is taken before the level string changes, so the charge is the
                    // amount just checked.
                    FormulaData.AddOrRemoveCoins(FormulaData.CostForTuZhi(indexTuZhiForShop[0], indexTuZhiForShop[1]), "R");
                    // Rebuilds the entry with the level one higher; for example, "12|3" becomes
                    // "12|4".
                    MainLoad.ShopData_Tech_now[indexTuZhiForShop[0]][indexTuZhiForShop[1]] = MainLoad.ShopData_Tech_now[indexTuZhiForShop[0]][indexTuZhiForShop[1]].Split('|')[0] + "|" + (int.Parse(MainLoad.ShopData_Tech_now[indexTuZhiForShop[0]][indexTuZhiForShop[1]].Split('|')[1]) + 1).ToString();
                    FormulaData.AddExp(MainLoad.EXPForAct[4]);
                    UpLvBTShow();
                    MainLoad.TipShow.Add(new List<string> { "0", "等级+1，经验值+@".Replace("@", MainLoad.EXPForAct[4].ToString()) });
                    // After a success, isSaveData requests a save and the tip of type "0" reports
                    // the experience gained.
                    MainLoad.isSaveData = true;
                }
                else
                {
                    MainLoad.TipShow.Add(new List<string> { "1", "银钱不足！" });
                }
            }
            else
            {
                if ((int.Parse(MainLoad.PerData[1]) >= FormulaData.CostForTuZhi(indexTuZhiForShop[0], indexTuZhiForShop[1])))
                {
                    // Fragments are stored in PerData[1] as a string, so the value is parsed,
                    // reduced and written back.
                    MainLoad.PerData[1] = (int.Parse(MainLoad.PerData[1]) - FormulaData.CostForTuZhi(indexTuZhiForShop[0], indexTuZhiForShop[1])).ToString();
                    MainLoad.ShopData_Tech_now[indexTuZhiForShop[0]][indexTuZhiForShop[1]] = MainLoad.ShopData_Tech_now[indexTuZhiForShop[0]][indexTuZhiForShop[1]].Split('|')[0] + "|" + (int.Parse(MainLoad.ShopData_Tech_now[indexTuZhiForShop[0]][indexTuZhiForShop[1]].Split('|')[1]) + 1).ToString();
                    FormulaData.AddExp(MainLoad.EXPForAct[4]);
                    UpLvBTShow();
                    MainLoad.TipShow.Add(new List<string> { "0", "等级+1，经验值+@".Replace("@", MainLoad.EXPForAct[4].ToString()) });
                    MainLoad.isSaveData = true;
                }
                else
                {
                    MainLoad.TipShow.Add(new List<string> { "1", "记忆碎片不足！" });
                }
            }
        }
        else
        {
            MainLoad.TipShow.Add(new List<string> { "1", "请升级店铺！" });
        }

    }
    /// <summary>
    /// Does no lock or level check; it relies on UpdateShow showing CreateBT only for an unlocked
    /// blueprint at level 0.
    /// </summary>
    private void CreateBT()
    {
        MainLoad.UIAudioID = 1;
        if ((int.Parse(MainLoad.PerData[1]) >= FormulaData.CostForTuZhi(indexTuZhiForShop[0], indexTuZhiForShop[1])))
        {
            MainLoad.PerData[1] = (int.Parse(MainLoad.PerData[1]) - FormulaData.CostForTuZhi(indexTuZhiForShop[0], indexTuZhiForShop[1])).ToString();
            // Sets the level to 1 whatever it was (for example, "12|0" becomes "12|1") and grants
            // EXPForAct[3], not the upgrade's EXPForAct[4].
            MainLoad.ShopData_Tech_now[indexTuZhiForShop[0]][indexTuZhiForShop[1]] = MainLoad.ShopData_Tech_now[indexTuZhiForShop[0]][indexTuZhiForShop[1]].Split('|')[0] + "|1";
            FormulaData.AddExp(MainLoad.EXPForAct[3]);
            UpLvBTShow();
            MainLoad.TipShow.Add(new List<string> { "0", "研制成功，经验值+@".Replace("@", MainLoad.EXPForAct[3].ToString()) });
            MainLoad.isSaveData = true;
        }
        else
        {
            MainLoad.TipShow.Add(new List<string> { "1", "记忆碎片不足！" });
        }
    }
}
