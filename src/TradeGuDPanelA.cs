/*
 * Handles the first step of selling antiques. On each enable it lists owned goods whose AllGoods
 * category column is "8" and lets the player move units between a can-sell list and a selected
 * list. Both lists are local copies, so MainLoad.PropHave is not changed here. Each move redraws
 * the affected scroll content and recomputes the total value from unit prices. Confirming copies
 * the selection into MainLoad.TradeProp_GuDong and hands over to the sibling PanelB.
 */
using DG.Tweening;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class TradeGuDPanelA : MonoBehaviour {
    /// <summary>
    /// Total value of the selection, recomputed from scratch by CoinsShow.
    /// </summary>
    private int CoinsNum;

    /// <summary>
    /// [goodsID, count] pairs still available to select, with counts stored as strings.
    /// </summary>
    private List<List<string>> CanSelectProp;
    //选择的古董
    private List<List<string>> SelectedProp;
    //更新可选择的道具
    private bool isCanSelectedUpdate;
    /// <summary>
    /// Set when a selected entry drops out, telling RemoveGoodsBT to redraw the selected list.
    /// </summary>
    private bool isSelectedUpdate;
    void Start () {
        transform.Find("SureBT").GetComponent<Button>().onClick.AddListener(delegate () { SureBT(); });
        transform.Find("FillBT").GetComponent<Button>().onClick.AddListener(delegate () { FillBT(); });
        initShow();
    }
    /// <summary>
    /// Data is rebuilt before the lists are drawn, and both happen before the slide-in tween
    /// starts.
    /// </summary>
    void OnEnable(){
        transform.localPosition = new Vector3(0, 500, 0);
        OnEnableData();
        OnEnbleShow();
        transform.DOLocalMoveY( 0, 0.3f).SetEase(Ease.OutBack);
    }
    /// <summary>
    /// Runs once from Start, so the trader portrait chosen by TradeDataNow[1] on the first
    /// activation is not replaced on later enables.
    /// </summary>
    void initShow(){
        transform.Find("TipA").GetComponent<Text>().text = "可出售物品";
        transform.Find("TipB").GetComponent<Text>().text = "已选择出售物品";
        transform.Find("Conis").Find("Tip").GetComponent<Text>().text = "价值";
        transform.Find("SureBT").Find("Text").GetComponent<Text>().text = "商谈";
        transform.Find("FillBT").Find("Text").GetComponent<Text>().text = "一键填充";
        //商人立绘
        GameObject _NPC = Instantiate(Resources.Load("AllNPC/Trader/LiHui/" + MainLoad.TradeDataNow[1]) as GameObject);
        _NPC.transform.parent = transform.Find("NPCShow");
        _NPC.transform.localScale = new Vector3(1, 1, 1);
        _NPC.transform.localPosition = new Vector3(0, 0, 0);
        _NPC.transform.Find("LogK").gameObject.SetActive(true);
        _NPC.transform.Find("LogK").Find("Tip").GetComponent<Text>().text = "高价收购金石玉器、古玩字画！";
    }

    /// <summary>
    /// Both lists are rebuilt from PropHave on each enable, so an earlier unconfirmed selection is
    /// discarded.
    /// </summary>
    void OnEnableData(){
        //出售数量
        MainLoad.perSelectNumNow = 1;
        //初始化
        CanSelectProp = new List<List<string>>();
        SelectedProp = new List<List<string>>();
        for (int i = 0; i < MainLoad.PropHave.Count; i++)
        {
            if (MainLoad.AllGoods[int.Parse(MainLoad.PropHave[i][0])][2] == "8")
            {
                // A new list is created for each entry, so count changes here leave PropHave as it
                // is.
                CanSelectProp.Add(new List<string>() { MainLoad.PropHave[i][0], MainLoad.PropHave[i][1] });
            }
        }
    }
    void OnEnbleShow(){
        CoinsShow();
        CanSelectShow();
        SelectedShow();
    }
    //可选择显示
    void CanSelectShow(){
        for(int i =0;i< transform.Find("CanSelect").Find("Viewport").Find("Content").childCount; i++)
        {
            Destroy(transform.Find("CanSelect").Find("Viewport").Find("Content").GetChild(i).gameObject);
        }
        // Content width is 10 + 155 per item, and items sit at x = 87 + 155 × i. For 3 items the
        // width is 475 and the items are at 87, 242 and 397.
        transform.Find("CanSelect").Find("Viewport").Find("Content").GetComponent<RectTransform>().SetSizeWithCurrentAnchors(RectTransform.Axis.Horizontal, 10 + 155 * CanSelectProp.Count);
        for(int i = 0; i < CanSelectProp.Count; i++)
        {
            GameObject _Prop = Instantiate(Resources.Load("AllGoods/click/" + CanSelectProp[i][0]) as GameObject);
            _Prop.name = CanSelectProp[i][0];
            // ShowID 0 marks an item in the can-sell list, and 1 marks an item in the selected
            // list.
            _Prop.transform.GetComponent<PerGoodsCanClick>().ShowID = 0;
            _Prop.transform.Find("Num").GetComponent<Text>().text = CanSelectProp[i][1];
            _Prop.transform.parent = transform.Find("CanSelect").Find("Viewport").Find("Content");
            _Prop.transform.localScale = new Vector3(1, 1, 1);
            _Prop.transform.localPosition = new Vector3(87 + 155 * i, 0, 0);
        }
    }
    //已选择显示
    void SelectedShow(){
        for (int i = 0; i < transform.Find("Selected").Find("Viewport").Find("Content").childCount; i++)
        {
            Destroy(transform.Find("Selected").Find("Viewport").Find("Content").GetChild(i).gameObject);
        }
        transform.Find("Selected").Find("Viewport").Find("Content").GetComponent<RectTransform>().SetSizeWithCurrentAnchors(RectTransform.Axis.Horizontal, 10 + 155 * SelectedProp.Count);
        for (int i = 0; i < SelectedProp.Count; i++)
        {
            GameObject _Prop = Instantiate(Resources.Load("AllGoods/click/" + SelectedProp[i][0]) as GameObject);
            _Prop.name = SelectedProp[i][0];
            _Prop.transform.GetComponent<PerGoodsCanClick>().ShowID = 1;
            _Prop.transform.Find("Num").GetComponent<Text>().text = SelectedProp[i][1];
            _Prop.transform.parent = transform.Find("Selected").Find("Viewport").Find("Content");
            _Prop.transform.localScale = new Vector3(1, 1, 1);
            _Prop.transform.localPosition = new Vector3(87 + 155 * i, 0, 0);
        }
        // The BTBack overlay on SureBT shows while nothing is selected; SureBT also checks this
        // itself.
        if (SelectedProp.Count > 0)
        {
            transform.Find("SureBT").Find("BTBack").gameObject.SetActive(false);
        }
        else
        {
            transform.Find("SureBT").Find("BTBack").gameObject.SetActive(true);
        }
    }
    /// <summary>
    /// Example: 2 units priced 50 plus 1 unit priced 30 give 130.
    /// </summary>
    void CoinsShow(){
        CoinsNum = 0;
        for(int i = 0; i < SelectedProp.Count; i++)
        {
            CoinsNum += int.Parse(MainLoad.AllGoods[int.Parse(SelectedProp[i][0])][1]) * int.Parse(SelectedProp[i][1]);
        }
        transform.Find("Conis").Find("Num").GetComponent<Text>().text = FormulaData.ShowNumDanwei(CoinsNum);

    }
    //增加待选择物品
    void AddGoodsBT(string goodsID){
        for (int i = 0; i < CanSelectProp.Count; i++)
        {
            if (goodsID == CanSelectProp[i][0])
            {
                CanSelectProp[i][1] = (int.Parse(CanSelectProp[i][1]) - 1).ToString();
                if (int.Parse(CanSelectProp[i][1]) <= 0)
                {
                    CanSelectProp.RemoveAt(i);
                    isCanSelectedUpdate = true;
                }
                break;
            }
        }
        bool haveBy = false;
        for (int i = 0; i < SelectedProp.Count; i++)
        {
            if (goodsID == SelectedProp[i][0])
            {
                haveBy = true;
                SelectedProp[i][1] = (int.Parse(SelectedProp[i][1]) + 1).ToString();
                break;
            }
        }
        if (!haveBy)
        {
            SelectedProp.Add(new List<string>() { goodsID, "1" });
        }
        if (isCanSelectedUpdate)
        {
            isCanSelectedUpdate = false;
            CanSelectShow();
        }
        SelectedShow();
        CoinsShow();
    }
    //去除待选择商品
    void RemoveGoodsBT (string goodsID)
    {
        for (int i = 0; i < SelectedProp.Count; i++)
        {
            if (goodsID == SelectedProp[i][0])
            {
                SelectedProp[i][1] = (int.Parse(SelectedProp[i][1]) - 1).ToString();
                if (int.Parse(SelectedProp[i][1]) <= 0)
                {
                    SelectedProp.RemoveAt(i);
                    isSelectedUpdate = true;
                }
                break;
            }
        }
        bool haveBy = false;
        for (int i = 0; i < CanSelectProp.Count; i++)
        {
            if (goodsID == CanSelectProp[i][0])
            {
                haveBy = true;
                CanSelectProp[i][1] = (int.Parse(CanSelectProp[i][1]) + 1).ToString();
                break;
            }
        }
        if (!haveBy)
        {
            CanSelectProp.Add(new List<string>() { goodsID, "1" });
        }
        CanSelectShow();
        if (isSelectedUpdate)
        {
            isSelectedUpdate = false;
            SelectedShow();
        }
        CoinsShow();
    }
    //确认出售选择的物品
    void SureBT(){
        MainLoad.UIAudioID = 1;
        if (SelectedProp.Count > 0)
        {
            MainLoad.TradeProp_GuDong = new List<List<string>>();
            for (int i = 0; i < SelectedProp.Count; i++)
            {
                MainLoad.TradeProp_GuDong.Add(new List<string>() { SelectedProp[i][0], SelectedProp[i][1] });
            }
            transform.parent.Find("PanelB").gameObject.SetActive(true);
            gameObject.SetActive(false);
        }
        else
        {
            MainLoad.TipShow.Add(new List<string>() { "1", "未选择任何物品！" });
        }
    }
    //一键按照所有进行补充
    void FillBT(){
        for (int i = 0; i < CanSelectProp.Count; i++)
        {
            bool haveBy = false;
            for (int j = 0; j < SelectedProp.Count; j++)
            {
                if (CanSelectProp[i][0] == SelectedProp[j][0])
                {
                    haveBy = true;
                    SelectedProp[j][1] = (int.Parse(SelectedProp[j][1]) + int.Parse(CanSelectProp[i][1])).ToString();
                    break;
                }
            }
            if (!haveBy)
            {
                SelectedProp.Add(new List<string>() { CanSelectProp[i][0], CanSelectProp[i][1] });
            }
        }
        CanSelectProp = new List<List<string>>();
        CanSelectShow();
        SelectedShow();
        CoinsShow();
    }
}
