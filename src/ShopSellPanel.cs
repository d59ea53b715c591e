/*
 * Drives the sell-shop panel for the shop whose index is MainLoad.Shop_Class_ID_Click[1]. It reads
 * static data from AllShopData_Sell and mutable state from that shop's row in ShopData_Sell_now,
 * whose sale slots start at index 4 and hold either "null" or "goodsID|count". On enable it sets
 * the pause flag, slides the panel in and redraws every section. Each frame it refreshes the
 * button overlays and polls the ad flags for a manager recruitment result. Buttons spend resources
 * to raise the level or hire staff, and move goods between the PropHave inventory and the sale
 * slots; each such change sets MainLoad.isSaveData and rebuilds the affected lists.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class ShopSellPanel : MonoBehaviour
{
    /// <summary>
    /// Set by AddGoodsBT when an inventory entry runs out, so the selectable list is rebuilt only
    /// then; it is cleared before that rebuild.
    /// </summary>
    private bool isCanSelectedUpdate;
    /// <summary>
    /// Set by RemoveGoodsBT when a sale slot empties back to "null", so the sale list is rebuilt
    /// only then.
    /// </summary>
    private bool isSelectedUpdate;

    #region initData
    void Start()
    {
        // Listeners are added in Start, which Unity runs once, so re-enabling the panel does not
        // stack duplicate handlers.
        transform.Find("UpLvBT").GetComponent<Button>().onClick.AddListener(delegate { UpLvBT(); });
        transform.Find("AddManBT").GetComponent<Button>().onClick.AddListener(delegate { AddManBT(); });
        transform.Find("Manager").Find("AddBT").GetComponent<Button>().onClick.AddListener(delegate { AddBT(); });
        transform.Find("FillBT").GetComponent<Button>().onClick.AddListener(delegate { FillBT(); });
        transform.Find("OutBT").GetComponent<Button>().onClick.AddListener(delegate { OutBT(); });
        // Unity calls OnEnable before Start, so the first OnEnableShow runs before these fixed
        // captions are written; they are not changed afterwards.
        initShow();
    }
    void OnEnable()
    {
        // The panel is placed 500 units above its rest position and tweened down to 0 over 0.3
        // seconds; the OutBack ease with overshoot 1 carries it slightly past 0 before it settles.
        transform.localPosition = new Vector3(0, 500, 0);
        OnEnableData();
        OnEnableShow();
        transform.DOLocalMoveY(0, 0.3f).SetEase(Ease.OutBack, 1f);
    }
    void Update()
    {
        updateShow();
        updateADGet();
    }
    private void initShow()
    {
        transform.Find("TipA").GetComponent<Text>().text = "掌柜";
        transform.Find("TipB").GetComponent<Text>().text = "可选择出售的商品";
        transform.Find("TipC").GetComponent<Text>().text = "正在出售中的商品";
        transform.Find("UpLvBT").Find("Text").GetComponent<Text>().text = "升级";
        transform.Find("AddManBT").Find("Text").GetComponent<Text>().text = "招聘";
        transform.Find("FillBT").Find("Text").GetComponent<Text>().text = "一键填充";
        transform.Find("OutBT").Find("Text").GetComponent<Text>().text = "一键收回";
        transform.Find("LvMaxTip").GetComponent<Text>().text = "(已满级)";
        transform.Find("ManMaxTip").GetComponent<Text>().text = "(已招满)";
        transform.Find("Manager").Find("AddBT").Find("Text").GetComponent<Text>().text = "招募";
    }
    private void OnEnableData()
    {
        // Opening the panel resets perSelectNumNow to 1 and sets the global pause flag; this class
        // does not clear that flag.
        MainLoad.perSelectNumNow = 1;
        MainLoad.isGamePause = true;
    }
    private void OnEnableShow()
    {
        // Column 0 of the shop's static row is the displayed title.
        transform.Find("Title").GetComponent<Text>().text = MainLoad.AllShopData_Sell[MainLoad.Shop_Class_ID_Click[1]][0];
        ManagerShow();
        UpLvShow();
        AddManShow();
        ShopDataShow();
        CanSelectShow();
        SelectedShow();
    }
    #endregion
    #region allShow
    /// <summary>
    /// Runs every frame: each BTBack overlay is shown while the matching action is unaffordable and
    /// hidden once it is, and SetActive is called only when the state actually differs.
    /// </summary>
    private void updateShow()
    {
        // Upgrade needs coins of at least CostForShop(...)[0], PerData[1] of at least [1], and a
        // current level (row column 1) below PerData[2]; ShopLvMax is not checked here, because
        // UpLvShow hides the button at that cap.
        if (FormulaData.CoinsBiJiao() >= FormulaData.CostForShop(0, MainLoad.Shop_Class_ID_Click[1])[0] && int.Parse(MainLoad.PerData[1]) >= FormulaData.CostForShop(0, MainLoad.Shop_Class_ID_Click[1])[1] && int.Parse(MainLoad.ShopData_Sell_now[MainLoad.Shop_Class_ID_Click[1]][1]) < int.Parse(MainLoad.PerData[2]))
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

        // Hiring checks only coins against CostForShop(...)[2]; the worker cap is enforced by
        // AddManShow hiding the button.
        if (FormulaData.CoinsBiJiao() >= FormulaData.CostForShop(0, MainLoad.Shop_Class_ID_Click[1])[2])
        {
            if (transform.Find("AddManBT").Find("BTBack").gameObject.activeSelf == true)
            {
                transform.Find("AddManBT").Find("BTBack").gameObject.SetActive(false);
            }
        }
        else
        {
            if (transform.Find("AddManBT").Find("BTBack").gameObject.activeSelf == false)
            {
                transform.Find("AddManBT").Find("BTBack").gameObject.SetActive(true);
            }
        }
    }
    /// <summary>
    /// Clears the manager slot and shows the recruit button; then, if column 0 of the shop row is
    /// "1", it loads the prefab named by static column 7 into the slot and hides the button.
    /// </summary>
    void ManagerShow()
    {
        for (int i = 0; i < transform.Find("Manager").Find("Show").childCount; i++)
        {
            // Destroy takes effect at the end of the frame, so childCount and GetChild(i) stay
            // stable while this loop runs.
            Destroy(transform.Find("Manager").Find("Show").GetChild(i).gameObject);
        }

        transform.Find("Manager").Find("AddBT").gameObject.SetActive(true);
        if (MainLoad.ShopData_Sell_now[MainLoad.Shop_Class_ID_Click[1]][0] == "1")
        {
            GameObject obj = Instantiate((GameObject)Resources.Load("AllManager/" + MainLoad.AllShopData_Sell[MainLoad.Shop_Class_ID_Click[1]][7]));
            // Assigning transform.parent keeps the world transform, so scale and local position
            // are reset right after to put the manager at the slot origin.
            obj.transform.parent = transform.Find("Manager").Find("Show");
            obj.transform.localScale = new Vector3(1, 1, 1);
            obj.transform.localPosition = new Vector3(0, 0, 0);

            transform.Find("Manager").Find("AddBT").gameObject.SetActive(false);
        }
    }

    private void UpLvShow()
    {
        // The "@" placeholder is replaced with the level, which is stored as a string in column 1.
        transform.Find("Lv").GetComponent<Text>().text = "等级：@".Replace("@", MainLoad.ShopData_Sell_now[MainLoad.Shop_Class_ID_Click[1]][1]);
        transform.Find("UpLvBT").Find("Conis").Find("Num").GetComponent<Text>().text = FormulaData.ShowNumDanwei(FormulaData.CostForShop(0, MainLoad.Shop_Class_ID_Click[1])[0]);
        transform.Find("UpLvBT").Find("Memory").Find("Num").GetComponent<Text>().text = FormulaData.CostForShop(0, MainLoad.Shop_Class_ID_Click[1])[1].ToString();


        // At or above ShopLvMax, the upgrade button is replaced by the max-level tip.
        if (int.Parse(MainLoad.ShopData_Sell_now[MainLoad.Shop_Class_ID_Click[1]][1]) < MainLoad.ShopLvMax)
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

    private void AddManShow()
    {
        // Shows the current workers (column 2) and, in parentheses, the cap from
        // FormulaData.ShopManNum; with 2 hired and a cap of 5, the text reads "伙计：2(5)".
        transform.Find("manNum").GetComponent<Text>().text = "伙计：@($)".Replace("@", MainLoad.ShopData_Sell_now[MainLoad.Shop_Class_ID_Click[1]][2]).Replace("$", FormulaData.ShopManNum(0, MainLoad.Shop_Class_ID_Click[1]).ToString());
        transform.Find("AddManBT").Find("Conis").Find("Num").GetComponent<Text>().text = FormulaData.ShowNumDanwei(FormulaData.CostForShop(0, MainLoad.Shop_Class_ID_Click[1])[2]);

        // Once the number hired reaches the cap, the hire button is swapped for the full tip.
        if (int.Parse(MainLoad.ShopData_Sell_now[MainLoad.Shop_Class_ID_Click[1]][2]) < FormulaData.ShopManNum(0, MainLoad.Shop_Class_ID_Click[1]))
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

    void updateADGet()
    {
        // Acts once per completed ad whose ADGet_ID was set to 7 by AddBT; isFinshAD is cleared
        // first, so the result cannot be applied again on the next frame.
        if (MainLoad.isCloseAD && MainLoad.isFinshAD && MainLoad.ADGet_ID == 7)
        {
            MainLoad.isFinshAD = false;
            // Static column 8 is the success threshold, and the roll from TrueRandom.GetRanom(100)
            // must fall below it; a threshold of "30" succeeds on any roll under 30.
            if (TrueRandom.GetRanom(100) < int.Parse(MainLoad.AllShopData_Sell[MainLoad.Shop_Class_ID_Click[1]][8]))
            {
                // Marking column 0 as "1" records the manager; the manager and stats sections are
                // redrawn and a save is requested.
                MainLoad.ShopData_Sell_now[MainLoad.Shop_Class_ID_Click[1]][0] = "1";
                ManagerShow();
                ShopDataShow();
                MainLoad.TipShow.Add(new List<string> { "0", "招募掌柜成功！" });
                MainLoad.isSaveData = true;
            }
            else
            {
                MainLoad.TipShow.Add(new List<string> { "1", "招募掌柜失败！" });
            }
        }

        // This block must stay after the reward check, which needs isCloseAD to still be true. It
        // consumes any ad-close flag while the panel is enabled, whatever ADGet_ID holds.
        if (MainLoad.isCloseAD)
        {
            MainLoad.isCloseAD = false;
            ByteDance.Union.Singeton<ADShow>.Instance.FunctionDispatch("1");
        }
    }

    /// <summary>
    /// Speed and price bonus come from FormulaData.ShopData_Get indices 0 and 1; the price is shown
    /// as "+N%".
    /// </summary>
    void ShopDataShow()
    {
        transform.Find("SellSpeed").GetComponent<Text>().text = "售卖速度：@".Replace("@", FormulaData.ShopData_Get(0, MainLoad.Shop_Class_ID_Click[1])[0].ToString());
        transform.Find("SellPrice").GetComponent<Text>().text = "售卖价格：+@%".Replace("@", FormulaData.ShopData_Get(0, MainLoad.Shop_Class_ID_Click[1])[1].ToString());
    }

    /// <summary>
    /// Collects the inventory goods whose category (AllGoods column 2) equals the shop's static
    /// column 1, then rebuilds the scroll content from scratch.
    /// </summary>
    void CanSelectShow()
    {
        List<List<string>> FatherList = new List<List<string>>();
        for (int i = 0; i < MainLoad.PropHave.Count; i++)
        {
            if (MainLoad.AllGoods[int.Parse(MainLoad.PropHave[i][0])][2] == MainLoad.AllShopData_Sell[MainLoad.Shop_Class_ID_Click[1]][1])
            {
                FatherList.Add(new List<string> { MainLoad.PropHave[i][0], MainLoad.PropHave[i][1] });
            }
        }

        for (int i = 0; i < transform.Find("CanSelect").Find("Viewport").Find("Content").childCount; i++)
        {
            Destroy(transform.Find("CanSelect").Find("Viewport").Find("Content").GetChild(i).gameObject);
        }

        // Content width is 10 plus 155 per tile, and tile i sits at x = 87 + 155*i; with three
        // goods the width is 475 and the tiles sit at 87, 242 and 397.
        transform.Find("CanSelect").Find("Viewport").Find("Content").GetComponent<RectTransform>().SetSizeWithCurrentAnchors(RectTransform.Axis.Horizontal, 10 + 155 * FatherList.Count);
        for (int i = 0; i < FatherList.Count; i++)
        {
            // Each tile prefab is loaded by goods ID and named with that ID; ShowID 0 marks it as
            // a tile of the selectable list.
            GameObject obj = Instantiate((GameObject)Resources.Load("AllGoods/click/" + FatherList[i][0]));
            obj.name = FatherList[i][0];
            obj.transform.GetComponent<PerGoodsCanClick>().ShowID = 0;
            obj.transform.Find("Num").GetComponent<Text>().text = FatherList[i][1];
            obj.transform.parent = transform.Find("CanSelect").Find("Viewport").Find("Content");
            obj.transform.localScale = new Vector3(1, 1, 1);
            obj.transform.localPosition = new Vector3(87 + 155 * i, 0, 0);
        }
    }

    /// <summary>
    /// Reads the sale slots from index 4 onward, skips "null", and splits each "goodsID|count" into
    /// its ID and its count.
    /// </summary>
    void SelectedShow()
    {
        List<List<string>> FatherList = new List<List<string>>();
        for (int i = 4; i < MainLoad.ShopData_Sell_now[MainLoad.Shop_Class_ID_Click[1]].Count; i++)
        {
            if (MainLoad.ShopData_Sell_now[MainLoad.Shop_Class_ID_Click[1]][i] != "null")
            {
                FatherList.Add(new List<string> { MainLoad.ShopData_Sell_now[MainLoad.Shop_Class_ID_Click[1]][i].Split('|')[0], MainLoad.ShopData_Sell_now[MainLoad.Shop_Class_ID_Click[1]][i].Split('|')[1] });
            }
        }

        for (int i = 0; i < transform.Find("Selected").Find("Viewport").Find("Content").childCount; i++)
        {
            Destroy(transform.Find("Selected").Find("Viewport").Find("Content").GetChild(i).gameObject);
        }

        transform.Find("Selected").Find("Viewport").Find("Content").GetComponent<RectTransform>().SetSizeWithCurrentAnchors(RectTransform.Axis.Horizontal, 10 + 155 * FatherList.Count);
        for (int i = 0; i < FatherList.Count; i++)
        {
            GameObject obj = Instantiate((GameObject)Resources.Load("AllGoods/click/" + FatherList[i][0]));
            obj.name = FatherList[i][0];
            // ShowID 1 marks tiles built from the sale slots, as opposed to 0 for inventory tiles.
            obj.transform.GetComponent<PerGoodsCanClick>().ShowID = 1;
            obj.transform.Find("Num").GetComponent<Text>().text = FatherList[i][1];
            obj.transform.parent = transform.Find("Selected").Find("Viewport").Find("Content");
            obj.transform.localScale = new Vector3(1, 1, 1);
            obj.transform.localPosition = new Vector3(87 + 155 * i, 0, 0);
        }
    }
    #endregion
    #region Method
    //填充单个物品
    void AddGoodsBT(string goodsID)
    {
        // Moves one unit of goodsID from the inventory into the sale slots: the first matching
        // PropHave entry is decremented and dropped when it reaches 0.
        for (int m = 0; m < MainLoad.PropHave.Count; m++)
        {
            if (MainLoad.PropHave[m][0] == goodsID)
            {
                MainLoad.PropHave[m][1] = (int.Parse(MainLoad.PropHave[m][1]) - 1).ToString();
                if (int.Parse(MainLoad.PropHave[m][1]) <= 0)
                {
                    // Removing the entry triggers a rebuild of the selectable list; otherwise only
                    // the sale list is redrawn at the end.
                    MainLoad.PropHave.Remove(MainLoad.PropHave[m]);
                    isCanSelectedUpdate = true;
                }
                break;
            }
        }

        bool isNoChange = false;
        // An existing slot for the same ID is incremented first, so this path never spreads one ID
        // over two slots; only if none exists is the first "null" slot filled with "goodsID|1".
        for (int i = 4; i < MainLoad.ShopData_Sell_now[MainLoad.Shop_Class_ID_Click[1]].Count; i++)
        {
            if (MainLoad.ShopData_Sell_now[MainLoad.Shop_Class_ID_Click[1]][i] != "null" && MainLoad.ShopData_Sell_now[MainLoad.Shop_Class_ID_Click[1]][i].Split('|')[0] == goodsID)
            {
                isNoChange = true;
                MainLoad.ShopData_Sell_now[MainLoad.Shop_Class_ID_Click[1]][i] = goodsID + "|" + (int.Parse(MainLoad.ShopData_Sell_now[MainLoad.Shop_Class_ID_Click[1]][i].Split('|')[1]) + 1).ToString();
                break;
            }
        }

        if (!isNoChange)
        {
            for (int j = 4; j < MainLoad.ShopData_Sell_now[MainLoad.Shop_Class_ID_Click[1]].Count; j++)
            {
                if (MainLoad.ShopData_Sell_now[MainLoad.Shop_Class_ID_Click[1]][j] == "null")
                {
                    MainLoad.ShopData_Sell_now[MainLoad.Shop_Class_ID_Click[1]][j] = goodsID + "|1";
                    break;
                }
            }
        }

        if (isCanSelectedUpdate)
        {
            isCanSelectedUpdate = false;
            CanSelectShow();
        }
        SelectedShow();
    }

    //取消单个物品
    void RemoveGoodsBT(string goodsID)
    {
        // Works in reverse of AddGoodsBT: it decrements the goods' slot and turns it back into
        // "null" at 0, then adds one unit to the inventory entry or appends a new entry with count
        // "1".
        for (int m = 4; m < MainLoad.ShopData_Sell_now[MainLoad.Shop_Class_ID_Click[1]].Count; m++)
        {
            if (MainLoad.ShopData_Sell_now[MainLoad.Shop_Class_ID_Click[1]][m] != "null" && MainLoad.ShopData_Sell_now[MainLoad.Shop_Class_ID_Click[1]][m].Split('|')[0] == goodsID)
            {
                MainLoad.ShopData_Sell_now[MainLoad.Shop_Class_ID_Click[1]][m] = goodsID + "|" + (int.Parse(MainLoad.ShopData_Sell_now[MainLoad.Shop_Class_ID_Click[1]][m].Split('|')[1]) - 1).ToString();
                if (int.Parse(MainLoad.ShopData_Sell_now[MainLoad.Shop_Class_ID_Click[1]][m].Split('|')[1]) <= 0)
                {
                    MainLoad.ShopData_Sell_now[MainLoad.Shop_Class_ID_Click[1]][m] = "null";
                    isSelectedUpdate = true;
                }
                break;
            }
        }

        bool isNoChange = false;
        for (int i = 0; i < MainLoad.PropHave.Count; i++)
        {
            if (MainLoad.PropHave[i][0] == goodsID)
            {
                isNoChange = true;
                MainLoad.PropHave[i][1] = (int.Parse(MainLoad.PropHave[i][1]) + 1).ToString();
                break;
            }
        }

        if (!isNoChange)
        {
            MainLoad.PropHave.Add(new List<string> { goodsID, "1" });
        }

        // The selectable list is always rebuilt because an inventory count changed; the sale list
        // is rebuilt only when a slot was freed.
        CanSelectShow();
        if (isSelectedUpdate)
        {
            isSelectedUpdate = false;
            SelectedShow();
        }
    }
    #endregion
    #region buttonFunction
    void UpLvBT()
    {
        // Every shop button except FillBT does nothing until MainLoad.GuidOrder reaches 17.
        if (MainLoad.GuidOrder >= 17)
        {
            MainLoad.UIAudioID = 1;

            // The shop level must stay below PerData[2]; a shop at level 5 with PerData[2] of 5
            // gets the refusal tip instead.
            if (int.Parse(MainLoad.ShopData_Sell_now[MainLoad.Shop_Class_ID_Click[1]][1]) < int.Parse(MainLoad.PerData[2]))
            {
                // Same affordability test as updateShow; on success, coins and PerData[1] are
                // reduced by CostForShop indices 0 and 1 before the level is raised.
                if (FormulaData.CoinsBiJiao() >= FormulaData.CostForShop(0, MainLoad.Shop_Class_ID_Click[1])[0] && int.Parse(MainLoad.PerData[1]) >= FormulaData.CostForShop(0, MainLoad.Shop_Class_ID_Click[1])[1])
                {
                    FormulaData.AddOrRemoveCoins(FormulaData.CostForShop(0, MainLoad.Shop_Class_ID_Click[1])[0], "R");
                    MainLoad.PerData[1] = (int.Parse(MainLoad.PerData[1]) - FormulaData.CostForShop(0, MainLoad.Shop_Class_ID_Click[1])[1]).ToString();
                    MainLoad.ShopData_Sell_now[MainLoad.Shop_Class_ID_Click[1]][1] = (int.Parse(MainLoad.ShopData_Sell_now[MainLoad.Shop_Class_ID_Click[1]][1]) + 1).ToString();
                    // A level-up grants EXPForAct[1] experience and reports task "1"; the tip
                    // shows the amount of experience.
                    FormulaData.AddExp(MainLoad.EXPForAct[1]);
                    FormulaData.TaskFinish("1");

                    MainLoad.TipShow.Add(new List<string> { "0", "等级+1，经验值+@".Replace("@", MainLoad.EXPForAct[1].ToString()) });
                    UpLvShow();
                    AddManShow();
                    ShopDataShow();
                    MainLoad.isSaveData = true;
                }
                else
                {
                    // When both resources are short, only the coin message is shown.
                    if (FormulaData.CoinsBiJiao() < FormulaData.CostForShop(0, MainLoad.Shop_Class_ID_Click[1])[0])
                    {
                        MainLoad.TipShow.Add(new List<string> { "1", "银钱不足！" });
                    }
                    else if (int.Parse(MainLoad.PerData[1]) < FormulaData.CostForShop(0, MainLoad.Shop_Class_ID_Click[1])[1])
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
    }

    void AddManBT()
    {
        if (MainLoad.GuidOrder >= 17)
        {
            MainLoad.UIAudioID = 1;

            // The hire cost is CostForShop index 2; success adds one to column 2, grants
            // EXPForAct[2] and reports task "2".
            if (FormulaData.CoinsBiJiao() >= FormulaData.CostForShop(0, MainLoad.Shop_Class_ID_Click[1])[2])
            {
                FormulaData.AddOrRemoveCoins(FormulaData.CostForShop(0, MainLoad.Shop_Class_ID_Click[1])[2], "R");
                MainLoad.ShopData_Sell_now[MainLoad.Shop_Class_ID_Click[1]][2] = (int.Parse(MainLoad.ShopData_Sell_now[MainLoad.Shop_Class_ID_Click[1]][2]) + 1).ToString();
                FormulaData.AddExp(MainLoad.EXPForAct[2]);
                FormulaData.TaskFinish("2");

                MainLoad.TipShow.Add(new List<string> { "0", "伙计+1，经验值+@".Replace("@", MainLoad.EXPForAct[2].ToString()) });
                AddManShow();
                ShopDataShow();
                MainLoad.isSaveData = true;
            }
            else
            {
                MainLoad.TipShow.Add(new List<string> { "1", "银钱不足！" });
            }
        }
    }

    void AddBT()
    {
        if (MainLoad.GuidOrder >= 17)
        {
            MainLoad.UIAudioID = 1;

            // ADGet_ID 7 tags the pending ad, so updateADGet knows a later close belongs to
            // manager recruitment; the result arrives later through the MainLoad flags.
            MainLoad.ADGet_ID = 7;
            ByteDance.Union.Singeton<ADShow>.Instance.FunctionDispatch("2");
        }
    }

    void FillBT()
    {
        // Also allowed at GuidOrder 15, which it advances to 16; at exactly 16 the button does
        // nothing.
        if (MainLoad.GuidOrder >= 17 || MainLoad.GuidOrder == 15)
        {
            if (MainLoad.GuidOrder < 16)
            {
                MainLoad.GuidOrder = 16;
            }

            MainLoad.UIAudioID = 1;
            // Matching entries are first copied into FatherList, so PropHave can be changed while
            // the loop walks the copy without skipping indices.
            List<List<string>> FatherList = new List<List<string>>();
            for (int i = 0; i < MainLoad.PropHave.Count; i++)
            {
                if (MainLoad.AllGoods[int.Parse(MainLoad.PropHave[i][0])][2] == MainLoad.AllShopData_Sell[MainLoad.Shop_Class_ID_Click[1]][1])
                {
                    FatherList.Add(new List<string> { MainLoad.PropHave[i][0], MainLoad.PropHave[i][1] });
                }
            }

            // Each matching stack is removed whole and either merged into its existing slot or
            // placed in the first "null" slot; 3 units with an existing slot of "id|2" become
            // "id|5".
            for (int j = 0; j < FatherList.Count; j++)
            {
                for (int m = 0; m < MainLoad.PropHave.Count; m++)
                {
                    if (FatherList[j][0] == MainLoad.PropHave[m][0])
                    {
                        MainLoad.PropHave.Remove(MainLoad.PropHave[m]);
                        break;
                    }
                }

                bool isNoChange = false;
                for (int l = 4; l < MainLoad.ShopData_Sell_now[MainLoad.Shop_Class_ID_Click[1]].Count; l++)
                {
                    if (MainLoad.ShopData_Sell_now[MainLoad.Shop_Class_ID_Click[1]][l] != "null" && MainLoad.ShopData_Sell_now[MainLoad.Shop_Class_ID_Click[1]][l].Split('|')[0] == FatherList[j][0])
                    {
                        isNoChange = true;
                        MainLoad.ShopData_Sell_now[MainLoad.Shop_Class_ID_Click[1]][l] = FatherList[j][0] + "|" + (int.Parse(MainLoad.ShopData_Sell_now[MainLoad.Shop_Class_ID_Click[1]][l].Split('|')[1]) + int.Parse(FatherList[j][1])).ToString();
                        break;
                    }
                }

                if (!isNoChange)
                {
                    for (int k = 4; k < MainLoad.ShopData_Sell_now[MainLoad.Shop_Class_ID_Click[1]].Count; k++)
                    {
                        if (MainLoad.ShopData_Sell_now[MainLoad.Shop_Class_ID_Click[1]][k] == "null")
                        {
                            MainLoad.ShopData_Sell_now[MainLoad.Shop_Class_ID_Click[1]][k] = FatherList[j][0] + "|" + FatherList[j][1];
                            break;
                        }
                    }
                }
            }
            CanSelectShow();
            SelectedShow();
            MainLoad.isSaveData = true;
        }
    }

    void OutBT()
    {
        if (MainLoad.GuidOrder >= 17)
        {
            MainLoad.UIAudioID = 1;
            // Returns every non-empty sale slot to the inventory, adding its count to an existing
            // entry or appending a new one, then sets the slot to "null".
            for (int i = 4; i < MainLoad.ShopData_Sell_now[MainLoad.Shop_Class_ID_Click[1]].Count; i++)
            {
                if (MainLoad.ShopData_Sell_now[MainLoad.Shop_Class_ID_Click[1]][i] != "null")
                {
                    bool isNoChange = false;
                    for (int j = 0; j < MainLoad.PropHave.Count; j++)
                    {
                        if (MainLoad.ShopData_Sell_now[MainLoad.Shop_Class_ID_Click[1]][i].Split('|')[0] == MainLoad.PropHave[j][0])
                        {
                            isNoChange = true;
                            MainLoad.PropHave[j][1] = (int.Parse(MainLoad.PropHave[j][1]) + int.Parse(MainLoad.ShopData_Sell_now[MainLoad.Shop_Class_ID_Click[1]][i].Split('|')[1])).ToString();
                            break;
                        }
                    }

                    if (!isNoChange)
                    {
                        MainLoad.PropHave.Add(new List<string> { MainLoad.ShopData_Sell_now[MainLoad.Shop_Class_ID_Click[1]][i].Split('|')[0], MainLoad.ShopData_Sell_now[MainLoad.Shop_Class_ID_Click[1]][i].Split('|')[1] });
                    }
                    MainLoad.ShopData_Sell_now[MainLoad.Shop_Class_ID_Click[1]][i] = "null";
                }
            }
            CanSelectShow();
            SelectedShow();
            MainLoad.isSaveData = true;
        }
    }
    #endregion
}
