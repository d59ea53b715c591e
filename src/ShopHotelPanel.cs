/*
 * Runs the hotel shop panel: it shows the hotel's level, staff, stats, manager and room cards, and
 * handles upgrading, hiring staff and recruiting a manager. All state lives in the shared MainLoad
 * fields, where shop values are stored as strings that are parsed, changed and written back, and
 * costs come from FormulaData.CostForShop(3, 0). Start wires the buttons and builds the view once.
 * Update then refreshes button affordability each frame and polls the ad flags. Manager
 * recruitment is two-step: AddBT starts an ad, and updateADGet later grants the result once the
 * flags show the ad finished.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using ByteDance.Union;

public class ShopHotelPanel : MonoBehaviour
{
    void Start()
    {
        transform.Find("UpLvBT").GetComponent<Button>().onClick.AddListener(() => { UpLvBT(); });
        transform.Find("AddManBT").GetComponent<Button>().onClick.AddListener(() => { AddManBT(); });
        transform.Find("Manager").Find("AddBT").GetComponent<Button>().onClick.AddListener(() => { AddBT(); });
        initShow();
    }

    /// <summary>
    /// Each time the panel is shown, it starts 500 units above its resting spot and slides to y 0
    /// in 0.3 s with an OutBack overshoot.
    /// </summary>
    void OnEnable()
    {
        transform.localPosition = new Vector3(0, 500, 0);
        transform.DOLocalMoveY(0, 0.3f).SetEase(Ease.OutBack, 1f);
    }

    // Update is called once per frame
    void Update()
    {
        updateShow();
        updateADGet();
    }

    void initShow()
    {
        transform.Find("Title").GetComponent<Text>().text = "客栈";
        transform.Find("TipA").GetComponent<Text>().text = "掌柜";
        transform.Find("TipB").GetComponent<Text>().text = "所有房间";

        transform.Find("UpLvBT").Find("Text").GetComponent<Text>().text = "升级";
        transform.Find("AddManBT").Find("Text").GetComponent<Text>().text = "招聘";
        transform.Find("LvMaxTip").GetComponent<Text>().text = "(已满级)";
        transform.Find("ManMaxTip").GetComponent<Text>().text = "(已招满)";

        transform.Find("Manager").Find("AddBT").Find("Text").GetComponent<Text>().text = "招募";

        ManangerShow();
        UpLvShow();
        AddManShow();
        ShopDataShow();

        // Destroy is deferred to the end of the frame, so childCount stays fixed during this loop
        // and every old card is removed by index.
        for (int i = 0; i < transform.Find("AllRoom").Find("Viewport").Find("Content").childCount; i++)
        {
            Destroy(transform.Find("AllRoom").Find("Viewport").Find("Content").GetChild(i).gameObject);
        }
        // Room cards sit two per row, 280 units apart, for indices 1..Count-1; index 0 is the
        // manager entry, not a room. Example: Count 6 gives 5 rooms, ceil(5/2)=3 rows, height
        // 40+840=880.
        transform.Find("AllRoom").Find("Viewport").Find("Content").GetComponent<RectTransform>().SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, 40 + 280 * Mathf.CeilToInt((MainLoad.AllShopData_Hotel.Count - 1) / 2f));
        for (int i = 1; i < MainLoad.AllShopData_Hotel.Count; i++)
        {
            GameObject g = Instantiate((GameObject)Resources.Load("AllRoom/" + i.ToString()));
            g.name = i.ToString();
            g.transform.parent = transform.Find("AllRoom").Find("Viewport").Find("Content");
            g.transform.localScale = new Vector3(1, 1, 1);
            // Cards alternate between two columns and move down one row every two cards. Example:
            // i=3 gives x=170 and y=-420, and i=4 gives x=480 and y=-420.
            g.transform.localPosition = new Vector3(170 + 310 * ((i-1) % 2), -140 - 280 * Mathf.FloorToInt((i-1) / 2f), 0);
        }
    }

    void updateShow()
    {
        // The upgrade looks enabled only when both CostForShop(3, 0) costs, [0] for coins and [1]
        // against PerData[1], are covered and the hotel level is still below PerData[2]. Otherwise
        // the BTBack overlay is shown.
        if (FormulaData.CoinsBiJiao() >= FormulaData.CostForShop(3, 0)[0] && int.Parse(MainLoad.PerData[1]) >= FormulaData.CostForShop(3, 0)[1] && int.Parse(MainLoad.ShopData_Hotel_Now[1]) < int.Parse(MainLoad.PerData[2]))
        {
            // activeSelf is checked first, so SetActive runs only when the state actually flips
            // rather than on every frame.
            if (transform.Find("UpLvBT").Find("BTBack").gameObject.activeSelf)
                transform.Find("UpLvBT").Find("BTBack").gameObject.SetActive(false);
        }
        else
        {
            if (!transform.Find("UpLvBT").Find("BTBack").gameObject.activeSelf)
                transform.Find("UpLvBT").Find("BTBack").gameObject.SetActive(true);
        }

        // Hiring staff costs only CostForShop(3, 0)[2] in coins.
        if (FormulaData.CoinsBiJiao() >= FormulaData.CostForShop(3, 0)[2])
        {
            if (transform.Find("AddManBT").Find("BTBack").gameObject.activeSelf)
                transform.Find("AddManBT").Find("BTBack").gameObject.SetActive(false);
        }
        else
        {
            if (!transform.Find("AddManBT").Find("BTBack").gameObject.activeSelf)
                transform.Find("AddManBT").Find("BTBack").gameObject.SetActive(true);
        }
    }

    void ManangerShow()
    {
        for (int i = 0; i < transform.Find("Manager").Find("Show").childCount; i++)
        {
            Destroy(transform.Find("Manager").Find("Show").GetChild(i).gameObject);
        }
        // A "1" in slot 0 marks a recruited manager. Its prefab name comes from entry 4 of the
        // first hotel data row.
        if (MainLoad.ShopData_Hotel_Now[0] == "1")
        {
            GameObject g = Instantiate((GameObject)Resources.Load("AllManager/" + MainLoad.AllShopData_Hotel[0][4].ToString()));
            g.transform.parent = transform.Find("Manager").Find("Show");
            g.transform.localScale = new Vector3(1, 1, 1);
            g.transform.localPosition = new Vector3(0, 0, 0);
        }
    }

    void UpLvShow()
    {
        transform.Find("Lv").GetComponent<Text>().text = "等级：@".Replace("@", MainLoad.ShopData_Hotel_Now[1]);

        transform.Find("UpLvBT").Find("Conis").Find("Num").GetComponent<Text>().text = FormulaData.ShowNumDanwei(FormulaData.CostForShop(3, 0)[0]);
        transform.Find("UpLvBT").Find("Memory").Find("Num").GetComponent<Text>().text = FormulaData.CostForShop(3, 0)[1].ToString();
        // At ShopLvMax the upgrade button is swapped for the max-level tip. The affordability
        // overlay is handled separately in updateShow.
        if (int.Parse(MainLoad.ShopData_Hotel_Now[1]) < MainLoad.ShopLvMax)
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
        // The label reads current staff over the cap from ShopManNum(3, 0). The same cap decides
        // whether the hire button or the full tip is shown.
        transform.Find("manNum").GetComponent<Text>().text = "伙计：@($)".Replace("@", MainLoad.ShopData_Hotel_Now[2]).Replace("$", FormulaData.ShopManNum(3, 0).ToString());
        transform.Find("AddManBT").Find("Conis").Find("Num").GetComponent<Text>().text = FormulaData.ShowNumDanwei(FormulaData.CostForShop(3, 0)[2]);
        if (int.Parse(MainLoad.ShopData_Hotel_Now[2]) < FormulaData.ShopManNum(3, 0))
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
        transform.Find("SellSpeed").GetComponent<Text>().text = "客栈人气：@".Replace("@", FormulaData.ShopData_Get(3, 0)[0].ToString());
        transform.Find("SellPrice").GetComponent<Text>().text = "收入加成：@%".Replace("@", FormulaData.ShopData_Get(3, 0)[1].ToString());
    }

    void updateADGet()
    {
        // The reward applies only when the ad both closed and finished and the request came from
        // AddBT (ID 7). Clearing isFinshAD means one ad grants at most one roll.
        if (MainLoad.isCloseAD && MainLoad.isFinshAD && MainLoad.ADGet_ID == 7)
        {
            MainLoad.isFinshAD = false;
            // The success chance is entry 5 of the first hotel data row. Example: a value of 30
            // succeeds when the roll is below 30.
            if (TrueRandom.GetRanom(100) < MainLoad.AllShopData_Hotel[0][5])
            {
                MainLoad.ShopData_Hotel_Now[0] = "1";

                ManangerShow();
                ShopDataShow();

                MainLoad.TipShow.Add(new List<string>() { "0", "招募掌柜成功！" });
                MainLoad.isSaveData = true;
            }
            else
            {
                MainLoad.TipShow.Add(new List<string>() { "1", "招募掌柜失败！" });
            }
        }
        // This runs after the reward check, because clearing isCloseAD first would stop the check
        // above from ever matching. It runs whatever the ADGet_ID.
        if (MainLoad.isCloseAD)
        {
            MainLoad.isCloseAD = false;

            Singeton<ADShow>.Instance.FunctionDispatch("1");
        }
    }

    /// <summary>
    /// The level cap from PerData[2] is checked before costs, so at the cap the player sees only
    /// the cap message.
    /// </summary>
    void UpLvBT()
    {
        MainLoad.UIAudioID = 1;
        if (int.Parse(MainLoad.ShopData_Hotel_Now[1]) < int.Parse(MainLoad.PerData[2]))
        {
            if (FormulaData.CoinsBiJiao() >= FormulaData.CostForShop(3, 0)[0] && int.Parse(MainLoad.PerData[1]) >= FormulaData.CostForShop(3, 0)[1])
            {
                // Coins are removed through AddOrRemoveCoins with "R", while the PerData[1]
                // resource is subtracted directly as a string-stored int.
                FormulaData.AddOrRemoveCoins(FormulaData.CostForShop(3, 0)[0], "R");
                MainLoad.PerData[1] = (int.Parse(MainLoad.PerData[1]) - FormulaData.CostForShop(3, 0)[1]).ToString();
                MainLoad.ShopData_Hotel_Now[1] = (int.Parse(MainLoad.ShopData_Hotel_Now[1]) + 1).ToString();

                FormulaData.AddExp(MainLoad.EXPForAct[1]);

                // The displays are refreshed right after the level changes, so the labels and
                // costs are recomputed from the new state.
                UpLvShow();
                AddManShow();
                ShopDataShow();

                FormulaData.TaskFinish("1");

                MainLoad.TipShow.Add(new List<string>() { "0", "等级+1，经验值+@".Replace("@", MainLoad.EXPForAct[1].ToString()) });

                MainLoad.isSaveData = true;
            }
            else
            {
                // When both costs fall short, only the coin message is queued.
                if (FormulaData.CoinsBiJiao() < FormulaData.CostForShop(3, 0)[0])
                    MainLoad.TipShow.Add(new List<string>() { "1", "银钱不足！" });
                else if (int.Parse(MainLoad.PerData[1]) < FormulaData.CostForShop(3, 0)[1])
                    MainLoad.TipShow.Add(new List<string>() { "1", "记忆碎片不足！" });
            }
        }
        else
        {
            MainLoad.TipShow.Add(new List<string>() { "1", "店铺等级无法超过角色等级！" });
        }
    }

    /// <summary>
    /// This handler checks only coins. The staff cap is enforced by AddManShow hiding this button
    /// once the cap is reached.
    /// </summary>
    void AddManBT()
    {
        MainLoad.UIAudioID = 1;
        if (FormulaData.CoinsBiJiao() >= FormulaData.CostForShop(3, 0)[2])
        {
            FormulaData.AddOrRemoveCoins(FormulaData.CostForShop(3, 0)[2], "R");
            MainLoad.ShopData_Hotel_Now[2] = (int.Parse(MainLoad.ShopData_Hotel_Now[2]) + 1).ToString();

            FormulaData.AddExp(MainLoad.EXPForAct[2]);

            AddManShow();
            ShopDataShow();

            FormulaData.TaskFinish("2");

            MainLoad.TipShow.Add(new List<string>() { "0", "伙计+1，经验值+@".Replace("@", MainLoad.EXPForAct[2].ToString()) });

            MainLoad.isSaveData = true;
        }
        else
            MainLoad.TipShow.Add(new List<string>() { "1", "银钱不足" });
    }

    void AddBT()
    {
        MainLoad.UIAudioID = 1;

        // ADGet_ID must be set before dispatching, so that updateADGet can tell this ad's
        // completion apart from other ad requests.
        MainLoad.ADGet_ID = 7;
        Singeton<ADShow>.Instance.FunctionDispatch("2");
    }
}
