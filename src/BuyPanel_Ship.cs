/*
 * Lets the player load a ship with goods before sending it to a destination. Both the ship and the
 * destination come from the ShopShipPanel two levels up (ShipID_click, PointID_click). On enable
 * it pauses the game and builds the goods whose category matches one of the ship's two categories.
 * It then shows their price trend at the destination. Adding and removing goods changes the
 * Selected list in steps of perSelectNum, up to the ship's capacity. Each change recomputes the
 * total and the coin cost in DataShow. GoBT charges that cost, writes the cargo and the remaining
 * days into ShipHave_now, and hands control back to PanelA.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class BuyPanel_Ship : MonoBehaviour
{
    //一些全局变量
    List<int> GoodsClassID;//两种商品的类型id
    /// <summary>
    /// Each value is the destination's price field minus 100, stored as a magnitude, with the sign
    /// kept in ArrowShow.
    /// </summary>
    List<int> PriceAB;//两种商品的价格
    List<string> ArrowShow;//两种商品的涨跌显示符号
    /// <summary>
    /// Sum over Selected. Zero means nothing is selected, and GoBT and updateShow both refuse on
    /// it.
    /// </summary>
    int ConisNum_Need;//当前选择时的所需金币

    int perSelectNum = 50;//每次选取的数量
    int goodsNum_now;//当前已选择货物数量
    int goodsNum_Can;//可购买数量
    List<string> CanSelect;//当前可选择的

    /// <summary>
    /// Each entry is {index into MainLoad.AllGoods, quantity}, both as strings. One entry per goods
    /// index, because AddGoodsBT merges repeats.
    /// </summary>
    List<List<string>> Selected;//当前选择的商品
    bool isCanSelectedUpdate;//可选择需要更新
    /// <summary>
    /// Set by RemoveGoodsBT when an entry disappears, so the Selected row is rebuilt only then.
    /// </summary>
    bool isSelectedUpdate;//选择需要更新



    void Start()
    {
        transform.Find("GoBT").GetComponent<Button>().onClick.AddListener(() =>
        {
            GoBT();
        });
        transform.Find("ExitBT").GetComponent<Button>().onClick.AddListener(() =>
        {
            ExitBT();
        });
        initShow();
    }

    void OnEnable()
    {
        OnEnableData();
        OnEnableShow();
    }

    // Update is called once per frame
    void Update()
    {
        updateShow();
    }


    /// <summary>
    /// 初始化显示
    /// </summary>
    void initShow()
    {
        transform.Find("Title").GetComponent<Text>().text = "商船采购";
        transform.Find("TipA").GetComponent<Text>().text = "可购买商品";
        transform.Find("TipC").GetComponent<Text>().text = "所需金币";
        transform.Find("GoBT").Find("Text").GetComponent<Text>().text = "启航";
        transform.Find("ExitBT").Find("Text").GetComponent<Text>().text = "返回";
    }
    /// <summary>
    /// OnEnable的时候关卡相关数据
    /// </summary>
    void OnEnableData()
    {
        // Publishes the step size on MainLoad.
        MainLoad.perSelectNumNow = perSelectNum;
        MainLoad.isGamePause = true;
        Selected = new List<List<string>>();
        CanSelect = new List<string>();
        for (int a = 0; a < MainLoad.AllGoods.Count; a++)
        {
            // Field [9] of the ship type (ShipHave_now[ship][0]) holds two goods categories as
            // "a|b". A goods item is offered when its field [2] equals either one.
            if (MainLoad.AllShip_Data[int.Parse(MainLoad.ShipHave_now[transform.parent.parent.GetComponent<ShopShipPanel>().ShipID_click][0])][9].Split('|')[0] == MainLoad.AllGoods[a][2] ||
                MainLoad.AllShip_Data[int.Parse(MainLoad.ShipHave_now[transform.parent.parent.GetComponent<ShopShipPanel>().ShipID_click][0])][9].Split('|')[1] == MainLoad.AllGoods[a][2]
                )
            {
                CanSelect.Add(a.ToString());
            }
        }

        // Stat [0] from FormulaData.ShipData_Get is used as the cargo limit that AddGoodsBT checks
        // against.
        goodsNum_Can = FormulaData.ShipData_Get(transform.parent.parent.GetComponent<ShopShipPanel>().ShipID_click)[0];

        //当前目的地各价格
        GoodsClassID = new List<int> { int.Parse(MainLoad.AllShip_Data[int.Parse(MainLoad.ShipHave_now[transform.parent.parent.GetComponent<ShopShipPanel>().ShipID_click][0])][9].Split('|')[0]), int.Parse(MainLoad.AllShip_Data[int.Parse(MainLoad.ShipHave_now[transform.parent.parent.GetComponent<ShopShipPanel>().ShipID_click][0])][9].Split('|')[1]) };
        // Example: a destination price field of 120 gives +20 with "↑" and shows as 20%. A field
        // of 85 gives 15 with "↓". Exactly 100 gives 0 with a blank arrow.
        PriceAB = new List<int> { MainLoad.ShipPointData_now[transform.parent.parent.GetComponent<ShopShipPanel>().PointID_click][GoodsClassID[0]] - 100, MainLoad.ShipPointData_now[transform.parent.parent.GetComponent<ShopShipPanel>().PointID_click][GoodsClassID[1]] - 100 };
        ArrowShow = new List<string>();
        if (PriceAB[0] > 0)
        {
            ArrowShow.Add("↑");
        }
        else if(PriceAB[0] < 0)
        {
            PriceAB[0]=-PriceAB[0];
            ArrowShow.Add("↓");
        }else
            ArrowShow.Add(" ");
        if (PriceAB[1] > 0)
        {
            ArrowShow.Add("↑");
        }
        else if (PriceAB[1] < 0)
        {
            PriceAB[1] = -PriceAB[1];
            ArrowShow.Add("↓");
        }
        else
            ArrowShow.Add(" ");
    }
    /// <summary>
    /// OnEnable的时候显示相关东西
    /// </summary>
    void OnEnableShow()
    {
        // Data, destination and lists are all drawn from the state that OnEnableData has just
        // reset, so this must run after it.
        DataShow();
        ShipPointShow();
        CanSelectShow();
        SelectedShow();
    }
    /// <summary>
    /// 不断更新的显示
    /// </summary>
    void updateShow()
    {
        // The grey BTBack overlay follows the same two refusal checks as GoBT: nothing selected,
        // or too few coins.
        if (ConisNum_Need <= 0 || FormulaData.CoinsBiJiao() < ConisNum_Need)
        {
            if (!transform.Find("GoBT").Find("BTBack").gameObject.activeSelf)
            {
                transform.Find("GoBT").Find("BTBack").gameObject.SetActive(true);
            }
        }
        else
        {
            if (transform.Find("GoBT").Find("BTBack").gameObject.activeSelf)
            {
                transform.Find("GoBT").Find("BTBack").gameObject.SetActive(false);
            }
        }
    }

    /// <summary>
    /// 船只目的地
    /// </summary>
    void ShipPointShow()
    {
        // Voyage days are destination field [1] divided by the ship's stat [1], rounded up.
        // Example: 300 / 40 = 7.5 shows 8. GoBT stores the same value.
        transform.Find("ShipPoint").GetComponent<Text>().text = "目的地：@（航程$天）".Replace("@", MainLoad.AllShipPoint[transform.parent.parent.GetComponent<ShopShipPanel>().PointID_click][0])
                                                                .Replace("$", Mathf.CeilToInt(float.Parse(MainLoad.AllShipPoint[transform.parent.parent.GetComponent<ShopShipPanel>().PointID_click][1])/ FormulaData.ShipData_Get(transform.parent.parent.GetComponent<ShopShipPanel>().ShipID_click)[1]).ToString());
        transform.Find("PriceA").GetComponent<Text>().text = "@价格：^$%".Replace("@", MainLoad.AllGoodsClassName[GoodsClassID[0]]).Replace("^", ArrowShow[0]).Replace("$",PriceAB[0].ToString());
        transform.Find("PriceB").GetComponent<Text>().text = "@价格：^$%".Replace("@", MainLoad.AllGoodsClassName[GoodsClassID[1]]).Replace("^", ArrowShow[1]).Replace("$", PriceAB[1].ToString());
    }
    /// <summary>
    /// 相关数据显示
    /// </summary>
    void DataShow()
    {
        //当前货物计数
        goodsNum_now = 0;
        for (int _i = 0; _i < Selected.Count; _i++)
        {
            // Quantities are stored as strings and parsed on every recount.
            goodsNum_now = goodsNum_now + int.Parse(Selected[_i][1]);
        }
        //当前所需金币
        ConisNum_Need = 0;
        for (int _i = 0; _i < Selected.Count; _i++)
        {
            // Cost per entry = ceil(base price AllGoods[g][1] × quantity × destination price field
            // for the goods' category / 100), rounded per entry before summing. Example: base 10,
            // 50 units, field 120 gives 600.
            ConisNum_Need = ConisNum_Need + Mathf.CeilToInt(int.Parse(MainLoad.AllGoods[int.Parse(Selected[_i][0])][1]) *int.Parse(Selected[_i][1])
                                                            * (MainLoad.ShipPointData_now[transform.parent.parent.GetComponent<ShopShipPanel>().PointID_click][int.Parse(MainLoad.AllGoods[int.Parse(Selected[_i][0])][2])] / 100f));
        }
        //显示相关数据
        transform.Find("TipB").GetComponent<Text>().text = "已选择商品(@/$)".Replace("@",goodsNum_now.ToString()).Replace("$",goodsNum_Can.ToString());
        transform.Find("Conis").Find("Num").GetComponent<Text>().text = FormulaData.ShowNumDanwei(ConisNum_Need);
    }



    /// <summary>
    /// 可选择显示
    /// </summary>
    void CanSelectShow()
    {
        for (int i = 0; i < transform.Find("CanSelect").Find("Viewport").Find("Content").childCount; i++)
        {
            // Destroy takes effect at the end of the frame, so childCount stays the same during
            // this loop and every old child is removed.
            Destroy(transform.Find("CanSelect").Find("Viewport").Find("Content").GetChild(i).gameObject);
        }
        // The content width grows by 150 per item, plus a 10 margin, to match the 80 + 150 × i
        // item positions below.
        transform.Find("CanSelect").Find("Viewport").Find("Content").GetComponent<RectTransform>().SetSizeWithCurrentAnchors(RectTransform.Axis.Horizontal, 10 + 150 * CanSelect.Count);
        for (int i = 0; i < CanSelect.Count; i++)
        {
            // The prefab path is the goods index itself, so a prefab named by each AllGoods index
            // must exist under Resources/AllGoods/click.
            GameObject a = (GameObject)Instantiate((GameObject)Resources.Load("AllGoods/click/" + CanSelect[i]));
            a.name = CanSelect[i];
            // ShowID 0 marks an item that can be picked. SelectedShow uses 1 for items already
            // chosen.
            a.transform.GetComponent<PerGoodsCanClick>().ShowID = 0;//可选择
            a.transform.Find("Num").gameObject.SetActive(false);
            a.transform.parent = transform.Find("CanSelect").Find("Viewport").Find("Content");
            a.transform.localScale = new Vector3(1, 1, 1);
            a.transform.localPosition = new Vector3(80 + 150 * i, 0, 0);
        }
    }

    /// <summary>
    /// 选择显示
    /// </summary>
    void SelectedShow()
    {
        for (int i = 0; i < transform.Find("Selected").Find("Viewport").Find("Content").childCount; i++)
        {
            Destroy(transform.Find("Selected").Find("Viewport").Find("Content").GetChild(i).gameObject);
        }
        transform.Find("Selected").Find("Viewport").Find("Content").GetComponent<RectTransform>().SetSizeWithCurrentAnchors(RectTransform.Axis.Horizontal, 10 + 150 * Selected.Count);
        for (int i = 0; i < Selected.Count; i++)
        {
            GameObject a = (GameObject)Instantiate((GameObject)Resources.Load("AllGoods/click/" + Selected[i][0]));
            a.name = Selected[i][0];
            a.transform.GetComponent<PerGoodsCanClick>().ShowID = 1;//已选择
            a.transform.Find("Num").GetComponent<Text>().text = Selected[i][1];
            a.transform.parent = transform.Find("Selected").Find("Viewport").Find("Content");
            a.transform.localScale = new Vector3(1, 1, 1);
            a.transform.localPosition = new Vector3(80 + 150 * i, 0, 0);
        }

    }
    /// <summary>
    /// 货物选择按钮
    /// </summary>
    /// <param name="goodsID"></param>
    void AddGoodsBT(string goodsID)
    {
        // The whole step must fit. Example: capacity 200 with 180 chosen gives 230 > 200, which is
        // refused even though 20 units would fit.
        if (goodsNum_now + perSelectNum <= goodsNum_Can)
        {
            bool isHave = false;
            for (int _i = 0; _i < Selected.Count; _i++)
            {
                if (goodsID == Selected[_i][0])
                {
                    isHave = true;
                    // An existing entry grows in place instead of adding a second entry for the
                    // same goods.
                    Selected[_i][1] = (int.Parse(Selected[_i][1]) + perSelectNum).ToString();
                    break;
                }
            }
            if (!isHave)
            {
                Selected.Add(new List<string> { goodsID, perSelectNum.ToString() });
            }
            DataShow();
            SelectedShow();
        }
        else
        {
            MainLoad.TipShow.Add(new List<string> { "1", "已达目前最大载量！" });
        }
    }

    /// <summary>
    /// 货物删除按钮
    /// </summary>
    /// <param name="goodsID"></param>
    void RemoveGoodsBT(string goodsID)
    {
        for (int _i = 0; _i < Selected.Count; _i++)
        {
            if (goodsID == Selected[_i][0])
            {
                // Subtracts one step. The entry is dropped once its quantity reaches zero or less.
                Selected[_i][1] = (int.Parse(Selected[_i][1]) - perSelectNum).ToString();
                if (int.Parse(Selected[_i][1]) <= 0)
                {
                    Selected.RemoveAt(_i);
                    isSelectedUpdate = true;
                }
                break;
            }
        }
        DataShow();
        // The Selected row is rebuilt only when an entry was removed. Otherwise only the totals
        // from DataShow change.
        if (isSelectedUpdate)
        {
            isSelectedUpdate = false;
            SelectedShow();
        }
    }

    /// <summary>
    /// 出发按钮
    /// </summary>
    void GoBT()
    {
        MainLoad.UIAudioID = 1;
        // The same order as updateShow: an empty selection is reported before a coin shortage.
        if (ConisNum_Need <= 0)
        {
            MainLoad.TipShow.Add(new List<string> { "1", "未选择任何要采购的商品！" });
        }
        else if (FormulaData.CoinsBiJiao() < ConisNum_Need)
        {
            MainLoad.TipShow.Add(new List<string> { "1", "银钱不足！" });
        }
        else
        {
            FormulaData.AddExp(MainLoad.EXPForAct[17]);
            MainLoad.TipShow.Add(new List<string> { "0", "船只起航，经验值+@".Replace("@",MainLoad.EXPForAct[17].ToString())});
            MainLoad.isGamePause = false;
            // "R" is the mode passed to remove coins. BuyShopPanel charges its price with the same
            // call.
            FormulaData.AddOrRemoveCoins(ConisNum_Need, "R");//扣除金币
            for (int _i = 0; _i < Selected.Count; _i++)
            {
                // Cargo goes into ShipHave_now slots from 5 upward, one slot per Selected entry,
                // as "index|quantity".
                MainLoad.ShipHave_now[transform.parent.parent.GetComponent<ShopShipPanel>().ShipID_click][5 + _i] = Selected[_i][0] + "|" + Selected[_i][1];
            }
            MainLoad.ShipID_Go = transform.parent.parent.GetComponent<ShopShipPanel>().ShipID_click;//选择的船只
            // Slot [3] gets the rounded-up voyage days, computed the same way as in ShipPointShow.
            MainLoad.ShipHave_now[transform.parent.parent.GetComponent<ShopShipPanel>().ShipID_click][3] = Mathf.CeilToInt(float.Parse(MainLoad.AllShipPoint[transform.parent.parent.GetComponent<ShopShipPanel>().PointID_click][1]) / FormulaData.ShipData_Get(transform.parent.parent.GetComponent<ShopShipPanel>().ShipID_click)[1]).ToString();//剩余航程天数
            MainLoad.isSaveData = true;
            // PanelA under the ShopShipPanel is shown and this panel's parent is hidden, which
            // also hides this panel. Unlike ExitBT, the game is unpaused earlier in this branch.
            transform.parent.parent.Find("PanelA").gameObject.SetActive(true);
            transform.parent.gameObject.SetActive(false);
        }
    }
    /// <summary>
    /// 返回按钮
    /// </summary>
    void ExitBT()
    {
        MainLoad.UIAudioID = 1;
        MainLoad.isGamePause = false;
        // Goes back to the destination chooser next to this panel and leaves the parent open.
        transform.parent.Find("SelectPoint").gameObject.SetActive(true);
        gameObject.SetActive(false);
    }
}
