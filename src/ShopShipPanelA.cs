/*
 * Drives the dock panel. On Start it wires four buttons, fills the fixed labels and draws the
 * manager slot, level, worker count, dock stats and the row of owned ships. Each frame it
 * refreshes the "can build" marker, the overlays on the upgrade and hire buttons, and the
 * ad-reward check. All state lives in static fields on MainLoad (the dock row ShopData_Ship_now,
 * PerData, ShipHave_now, AllShip_Data) and in FormulaData helpers called with (4, 0). Handlers
 * change those fields, redraw the labels they affect and set MainLoad.isSaveData. MakeBT hands
 * over to the sibling PanelB under the same parent.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class ShopShipPanelA : MonoBehaviour
{
    /// <summary>
    /// Recomputed from false by updateShow every frame, so it carries nothing from one frame to the
    /// next.
    /// </summary>
    bool isMakeTip;
    /// <summary>
    /// Listeners are added once here, and initShow runs once. On the first activation Unity calls
    /// OnEnable before Start, so the tween is already running when the labels are filled.
    /// </summary>
    void Start()
    {
        transform.Find("UpLvBT").GetComponent<Button>().onClick.AddListener(() =>
        {
            UpLvBT();
        });

        transform.Find("AddManBT").GetComponent<Button>().onClick.AddListener(() =>
        {
            AddManBT();
        });


        transform.Find("Manager").Find("AddBT").GetComponent<Button>().onClick.AddListener(() =>
        {
            AddManagerBT();
        });


        transform.Find("MakeBT").GetComponent<Button>().onClick.AddListener(() =>
        {
            MakeBT();
        });
        initShow();
    }
    /// <summary>
    /// Runs on every activation, including the return from PanelB. Resetting to y=500 first makes
    /// the 0.3 s OutBack drop always start from the same place.
    /// </summary>
    void OnEnable()
    {
        transform.localPosition = new Vector3(0,500,0);
        //播放窗体动画动画
        transform.DOLocalMoveY(0, 0.3f).SetEase(Ease.OutBack, 1);
    }
    /// <summary>
    /// updateADGet runs last in the frame, which is where its own comment requires the ad display
    /// to be.
    /// </summary>
    void Update()
    {
        updateShow();
        updateBTBackShow();
        updateADGet();
    }
    /// <summary>
    /// Called only from Start, so AllShipShow builds the owned-ship row from ShipHave_now as it is
    /// at that moment. ManangerShow is redrawn again only after a successful recruit.
    /// </summary>
    void initShow()
    {
        transform.Find("Title").GetComponent<Text>().text = "船坞";
        transform.Find("TipA").GetComponent<Text>().text = "掌柜";
        transform.Find("TipB").GetComponent<Text>().text = "当前船只";
        transform.Find("UpLvBT").Find("Text").GetComponent<Text>().text = "升级";
        transform.Find("AddManBT").Find("Text").GetComponent<Text>().text = "招聘";
        transform.Find("MakeBT").Find("Text").GetComponent<Text>().text = "研制船只";
        transform.Find("LvMaxTip").GetComponent<Text>().text = "(已满级)";
        transform.Find("ManMaxTip").GetComponent<Text>().text = "(已招满)";
        transform.Find("Manager").Find("AddBT").Find("Text").GetComponent<Text>().text = "招募";
        ManangerShow();
        UpLvShow();
        AddManShow();
        ShopDataShow();
        AllShipShow();
    }
    void updateShow()
    {
        isMakeTip = false;
        // The marker is only possible while owned ships number fewer than ShopData_Get(4, 0)[1],
        // which ShopDataShow labels as capacity. MakeBT uses the same test.
        if (MainLoad.ShipHave_now.Count < FormulaData.ShopData_Get(4, 0)[1])
        {
            for (int i = 0; i < MainLoad.AllShip_Data.Count; i++)
            {
                // A ship qualifies when the dock level ShopData_Ship_now[1] is at least its column
                // 1 and CoinsBiJiao() is at least its column 2, and the first match ends the scan.
                // For example, with level 3 and 500 coins, a row holding 2 and 400 qualifies.
                if (int.Parse(MainLoad.ShopData_Ship_now[1])>=int.Parse(MainLoad.AllShip_Data[i][1]) && FormulaData.CoinsBiJiao()>=int.Parse(MainLoad.AllShip_Data[i][2]))
                {
                    isMakeTip = true;
                    break;
                }
            }
        }
        // Reading activeSelf first avoids calling SetActive every frame when nothing has changed.
        if (transform.Find("MakeBT").Find("MakeTip").gameObject.activeSelf != isMakeTip)
        {
            transform.Find("MakeBT").Find("MakeTip").gameObject.SetActive(isMakeTip);
        }
    }
    void updateBTBackShow()
    {
        // The overlay is hidden only when all three UpLvBT conditions hold: coins at least
        // cost[0], PerData[1] at least cost[1], and dock level below PerData[2]. Any failure shows
        // it.
        if (FormulaData.CoinsBiJiao()>= FormulaData.CostForShop(4, 0)[0] && int.Parse(MainLoad.PerData[1]) >= FormulaData.CostForShop(4, 0)[1] && int.Parse(MainLoad.ShopData_Ship_now[1]) < int.Parse(MainLoad.PerData[2]))
        {
            if (transform.Find("UpLvBT").Find("BTBack").gameObject.activeSelf)
            {
                transform.Find("UpLvBT").Find("BTBack").gameObject.SetActive(false);
            }
        }
        else
        {
            if (!transform.Find("UpLvBT").Find("BTBack").gameObject.activeSelf)
            {
                transform.Find("UpLvBT").Find("BTBack").gameObject.SetActive(true);
            }
        }

        // The hire overlay tests only the coin cost [2]. The worker cap needs no test here,
        // because AddManShow hides the whole button once the cap is reached.
        if (FormulaData.CoinsBiJiao() >= FormulaData.CostForShop(4, 0)[2])
        {
            if (transform.Find("AddManBT").Find("BTBack").gameObject.activeSelf)
            {
                transform.Find("AddManBT").Find("BTBack").gameObject.SetActive(false);
            }
        }
        else
        {
            if (!transform.Find("AddManBT").Find("BTBack").gameObject.activeSelf)
            {
                transform.Find("AddManBT").Find("BTBack").gameObject.SetActive(true);
            }
        }
    }
    void AllShipShow()
    {
        // Destroy takes effect at the end of the frame, so childCount and GetChild(i) stay stable
        // for the whole loop.
        for (int i = 0; i < transform.Find("AllShip").Find("Viewport").Find("Content").childCount; i++)
        {
            Destroy(transform.Find("AllShip").Find("Viewport").Find("Content").GetChild(i).gameObject);
        }
        // Width is 10 plus 320 per ship. With 3 ships it is 970, and the cards land at x = 170,
        // 490 and 810.
        transform.Find("AllShip").Find("Viewport").Find("Content").GetComponent<RectTransform>().SetSizeWithCurrentAnchors(RectTransform.Axis.Horizontal, 10 + 320 * MainLoad.ShipHave_now.Count);
        for (int i = 0; i < MainLoad.ShipHave_now.Count; i++)
        {
            GameObject a = (GameObject)GameObject.Instantiate(Resources.Load("PerShip"));
            a.name = i.ToString();
            // showID 1 marks these as owned-ship cards, while PanelB uses 0. The object name
            // carries the card's index i.
            a.transform.GetComponent<PerShipIcon>().showID = 1;
            a.transform.parent = transform.Find("AllShip").Find("Viewport").Find("Content");
            a.transform.localScale = new Vector3(1, 1, 1);
            a.transform.localPosition = new Vector3(170 + 320 * i, 0, 0);
        }
    }
    void ManangerShow()
    {
        for (int i = 0; i < transform.Find("Manager").Find("Show").childCount; i++)
        {
            Destroy(transform.Find("Manager").Find("Show").GetChild(i).gameObject);
        }
        // The manager prefab is shown only when slot [0] is "1", which updateADGet sets on a
        // successful recruit. The prefab path comes from AllShopData_Ship[4].
        if (MainLoad.ShopData_Ship_now[0]=="1")
        {
            GameObject a = (GameObject)GameObject.Instantiate(Resources.Load("AllManager/" + MainLoad.AllShopData_Ship[4].ToString()));
            a.transform.parent = transform.Find("Manager").Find("Show");
            a.transform.localScale = new Vector3(1, 1, 1);
            a.transform.localPosition = new Vector3(0, 0, 0);
        }
    }
    void UpLvShow()
    {
        transform.Find("Lv").GetComponent<Text>().text = "等级：@".Replace("@", MainLoad.ShopData_Ship_now[1]);
        transform.Find("UpLvBT").Find("Conis").Find("Num").GetComponent<Text>().text = FormulaData.ShowNumDanwei(FormulaData.CostForShop(4, 0)[0]);
        transform.Find("UpLvBT").Find("Memory").Find("Num").GetComponent<Text>().text = FormulaData.CostForShop(4, 0)[1].ToString();
        // At ShopLvMax the button is hidden and LvMaxTip is shown. UpLvBT does not check ShopLvMax
        // itself; it relies on this.
        if (int.Parse(MainLoad.ShopData_Ship_now[1])< MainLoad.ShopLvMax)
        {
            transform.Find("UpLvBT").gameObject.SetActive(true);
            transform.Find("LvMaxTip").gameObject.SetActive(false);
        }
        else
        {
            transform.Find("UpLvBT").gameObject.SetActive(false);
            transform.Find("LvMaxTip").gameObject.SetActive(true);
        }
    }
    void AddManShow()
    {
        // Shows the current worker count with the cap in brackets. For example, counts 3 and 5
        // display as 伙计：3(5).
        transform.Find("manNum").GetComponent<Text>().text = "伙计：@($)".Replace("@", MainLoad.ShopData_Ship_now[2]).Replace("$", FormulaData.ShopManNum(4, 0).ToString());
        transform.Find("AddManBT").Find("Conis").Find("Num").GetComponent<Text>().text = FormulaData.ShowNumDanwei(FormulaData.CostForShop(4, 0)[2]);
        if (int.Parse(MainLoad.ShopData_Ship_now[2]) < FormulaData.ShopManNum(4, 0))
        {
            transform.Find("AddManBT").gameObject.SetActive(true);
            transform.Find("ManMaxTip").gameObject.SetActive(false);
        }
        else
        {
            transform.Find("AddManBT").gameObject.SetActive(false);
            transform.Find("ManMaxTip").gameObject.SetActive(true);
        }
    }
    void ShopDataShow()
    {
        // Index 0 of ShopData_Get is shown as build speed and index 1 as capacity.
        transform.Find("MakeSpeed").GetComponent<Text>().text = "建造速度：@".Replace("@", FormulaData.ShopData_Get(4,0)[0].ToString());
        transform.Find("ShipNum").GetComponent<Text>().text = "船只容量：@".Replace("@", FormulaData.ShopData_Get(4, 0)[1].ToString());
    }
    void updateADGet()
    {
        //监听广告观看完成
        if (MainLoad.isCloseAD && MainLoad.isFinshAD)
        {
            // Only ID 7, set by AddManagerBT, is handled here. isFinshAD is cleared only in that
            // case, so a finished ad with any other ID is left untouched.
            if (MainLoad.ADGet_ID == 7)
            {
                MainLoad.isFinshAD = false;
                // The recruit succeeds when the roll is below AllShopData_Ship[5]. On a failure
                // only the tip is added; the ad has been used either way.
                if (TrueRandom.GetRanom(100)< MainLoad.AllShopData_Ship[5])
                {
                    MainLoad.ShopData_Ship_now[0] = "1";
                    ManangerShow();
                    ShopDataShow();
                    MainLoad.TipShow.Add(new List<string> { "0", "招募掌柜成功！" });
                    MainLoad.isSaveData = true;
                }
                else
                {
                    MainLoad.TipShow.Add(new List<string> { "1", "招募掌柜失败！" });
                }
            }
        }

        //显示广告，广告因为使用协程会影响到全局的update判定广告是否关闭和获取奖励，因此需要放在末尾
        if (MainLoad.isCloseAD)
        {
            // The flag is cleared before dispatching, so each close triggers exactly one dispatch.
            MainLoad.isCloseAD = false;
            ByteDance.Union.Singeton<ADShow>.Instance.FunctionDispatch("1");  //显示广告
        }
    }
    void UpLvBT()
    {
        MainLoad.UIAudioID = 1;

        // Dock level must stay below PerData[2]. This is checked before the costs, so its message
        // takes priority over a shortage message.
        if (int.Parse(MainLoad.ShopData_Ship_now[1]) < int.Parse(MainLoad.PerData[2]))
        {
            if (FormulaData.CoinsBiJiao()>= FormulaData.CostForShop(4, 0)[0] && int.Parse(MainLoad.PerData[1])>= FormulaData.CostForShop(4, 0)[1])
            {
                FormulaData.AddOrRemoveCoins(FormulaData.CostForShop(4, 0)[0], "R");
                // Memory shards are stored as a string in PerData[1], so they are parsed, reduced
                // by cost[1] and written back.
                MainLoad.PerData[1] = (int.Parse(MainLoad.PerData[1]) - FormulaData.CostForShop(4, 0)[1]).ToString();
                // The level is bumped as a string. The redraws that follow refresh costs, the
                // worker cap and the stats, which all depend on the new level.
                MainLoad.ShopData_Ship_now[1] = (int.Parse(MainLoad.ShopData_Ship_now[1]) + 1).ToString();
                FormulaData.AddExp(MainLoad.EXPForAct[1]);
                UpLvShow();
                AddManShow();
                ShopDataShow();
                FormulaData.TaskFinish("1");
                MainLoad.TipShow.Add(new List<string> { "0", "等级+1，经验值+@".Replace("@", MainLoad.EXPForAct[1].ToString()) });
                MainLoad.isSaveData = true;
            }
            else
            {
                // When both coins and shards are short, only the coin message is shown.
                if (FormulaData.CoinsBiJiao() < FormulaData.CostForShop(4, 0)[0])
                {
                    MainLoad.TipShow.Add(new List<string> { "1", "银钱不足！" });
                }
                else if (int.Parse(MainLoad.PerData[1]) < FormulaData.CostForShop(4, 0)[1])
                {
                    MainLoad.TipShow.Add(new List<string> { "1", "记忆碎片不足！" });
                }
            }
        }
        else
        {
            MainLoad.TipShow.Add(new List<string> { "1", "店铺等级无法超过角色等级！" });
        }
    }
    void AddManBT()
    {
        MainLoad.UIAudioID = 1;
        if (FormulaData.CoinsBiJiao() >= FormulaData.CostForShop(4, 0)[2])
        {
            FormulaData.AddOrRemoveCoins(FormulaData.CostForShop(4, 0)[2], "R");
            // There is no cap check here. AddManShow, called just after, hides the button once the
            // new count reaches ShopManNum.
            MainLoad.ShopData_Ship_now[2] = (int.Parse(MainLoad.ShopData_Ship_now[2]) + 1).ToString();
            FormulaData.AddExp(MainLoad.EXPForAct[2]);
            AddManShow();
            ShopDataShow();
            FormulaData.TaskFinish("2");
            MainLoad.TipShow.Add(new List<string> { "0", "伙计+1，经验值+@".Replace("@", MainLoad.EXPForAct[2].ToString()) });
            MainLoad.isSaveData = true;
        }
        else
        {
            MainLoad.TipShow.Add(new List<string> { "1", "银钱不足" });
        }
    }
    void AddManagerBT()  //显示广告
    {
        MainLoad.UIAudioID = 1;
        // ID 7 tells updateADGet that the coming reward belongs to the manager recruit.
        MainLoad.ADGet_ID = 7;
        ByteDance.Union.Singeton<ADShow>.Instance.FunctionDispatch("2");  //广告类型
    }
    void MakeBT()
    {
        MainLoad.UIAudioID = 1;
        // The same capacity test as updateShow. Both panels are found by name under the shared
        // parent, and PanelB is enabled before this panel is disabled.
        if (MainLoad.ShipHave_now.Count < FormulaData.ShopData_Get(4, 0)[1])
        {
            transform.parent.Find("PanelB").gameObject.SetActive(true);
            transform.parent.Find("PanelA").gameObject.SetActive(false);
        }
        else
        {
            MainLoad.TipShow.Add(new List<string> { "1", "船坞已达最大停泊数量，请升级船坞！" });
        }
    }
}
