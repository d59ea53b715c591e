/*
 * Shows the result of a finished bargaining round and lets the player complete it. On each enable
 * it slides in, computes the final price from the shared trade record in MainLoad.TradeDataNow and
 * the goods table MainLoad.AllGoods, and fills in the goods icon. Each frame it then lays out the
 * buy button for the current coins and watches the shared ad flags. Buying, selling or finishing
 * an ad top-up all update MainLoad.PropHave, mark the trade done in TradeDataNow[6], grant
 * experience and a task, queue tips, request a save and clear isOpenTradePanel.
 */
using DG.Tweening;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class TradeEndPanel : MonoBehaviour {
    //成交价
    private int PriceNow;
    /// <summary>
    /// Percentage of the normal price shown in brackets next to PriceNow, displayed with one
    /// decimal place.
    /// </summary>
    private float PricesBili;
    /// <summary>
    /// Listeners are added once here. Unity runs OnEnable before Start on the first activation, so
    /// initShow sets the button labels after the first price has already been calculated.
    /// </summary>
    private void Start () {
        transform.Find("SellBT").GetComponent<Button>().onClick.AddListener(delegate () { SellBT(); });
        transform.Find("BuyBT").GetComponent<Button>().onClick.AddListener(delegate () { BuyBT(); });
        transform.Find("BuADBT").GetComponent<Button>().onClick.AddListener(delegate () { BuADBT(); });
        initShow();
    }
    /// <summary>
    /// The panel is placed 500 units up and then tweened down with OutBack over 0.3 s. OnEnableShow
    /// runs in between so the content is ready before the panel comes into view.
    /// </summary>
    private void OnEnable () {
        transform.localPosition = new Vector3(0, 500,0);
        OnEnableShow();
        transform.DOLocalMoveY(0, 0.3f).SetEase(Ease.OutBack);
    }
    /// <summary>
    /// Both run every frame: the button layout follows the current coins, and an ad result is
    /// handled in the same frame its flags are set.
    /// </summary>
    private void Update () {
        updateShow();
        updateADGet();
    }
    private void initShow () {
        transform.Find("BuyBT").Find("Text").GetComponent<Text>().text = "购买";
        transform.Find("SellBT").Find("Text").GetComponent<Text>().text = "出售";
        transform.Find("Price").Find("Tip").GetComponent<Text>().text = "总价";
        transform.Find("BuADBT").Find("Text").GetComponent<Text>().text = "补足";
    }

    private void OnEnableShow () {
        // Tutorial step: below 7 becomes 7, 7 to 10 becomes 11, and 11 or more is left unchanged.
        if (MainLoad.GuidOrder < 7)
        {
            MainLoad.GuidOrder = 7;
        }
        else if (MainLoad.GuidOrder < 11)
        {
            MainLoad.GuidOrder = 11;
        }
        // TradeDataNow[2] selects the direction. "0" is a purchase, with [5] subtracted from the
        // [4] percentage and the result rounded down. "1" is a sale, with [5] added and the result
        // rounded up. TradeDataNow[3] holds "goodsID|count", and AllGoods[goodsID] supplies the
        // unit price in column 1 and the category in column 2.
        if (MainLoad.TradeDataNow[2] == "0")
        {
            // When the goods' category equals KnowEffctForGoods[0], KnowEffctForGoods[1] scales
            // the percentage as a further percentage. Example: count 3, unit price 100, [4] 100,
            // [5] 20 and effect 90 give floor(3 × 100 × 80 × 0.9 / 100) = 216 and a ratio of 72.0.
            if (MainLoad.KnowEffctForGoods[0] == int.Parse(MainLoad.AllGoods[int.Parse(MainLoad.TradeDataNow[3].Split('|')[0])][2]))
            {
                PriceNow = Mathf.FloorToInt(float.Parse(MainLoad.TradeDataNow[3].Split('|')[1]) * float.Parse(MainLoad.AllGoods[int.Parse(MainLoad.TradeDataNow[3].Split('|')[0])][1]) * ((float.Parse(MainLoad.TradeDataNow[4]) - float.Parse(MainLoad.TradeDataNow[5])) * (MainLoad.KnowEffctForGoods[1] / 100f) / 100f));
                // The ratio is floored to tenths, so 71.96 would become 71.9.
                PricesBili = Mathf.FloorToInt((float.Parse(MainLoad.TradeDataNow[4]) - float.Parse(MainLoad.TradeDataNow[5])) * (MainLoad.KnowEffctForGoods[1] / 100f) * 10f) / 10f;
            }
            else
            {
                // Without the effect, the same example gives floor(3 × 100 × 80 / 100) = 240 and a
                // ratio of 80.
                PriceNow = Mathf.FloorToInt(float.Parse(MainLoad.TradeDataNow[3].Split('|')[1]) * float.Parse(MainLoad.AllGoods[int.Parse(MainLoad.TradeDataNow[3].Split('|')[0])][1]) * ((float.Parse(MainLoad.TradeDataNow[4]) - float.Parse(MainLoad.TradeDataNow[5])) / 100f));
                PricesBili = float.Parse(MainLoad.TradeDataNow[4]) - float.Parse(MainLoad.TradeDataNow[5]);
            }
            // '@' is replaced with the raw TradeDataNow[5] value. The price line shows PriceNow
            // through ShowNumDanwei and the ratio with one decimal.
            transform.Find("EndData").GetComponent<Text>().text = "成功砍价@%".Replace("@", MainLoad.TradeDataNow[5]);
            transform.Find("Price").Find("Num").GetComponent<Text>().text = "@<color=#187D00ff>（正常价$%）</color>".Replace("@", FormulaData.ShowNumDanwei(PriceNow)).Replace("$", PricesBili.ToString("f1"));
            // BuADBT visibility is not set here, because updateShow decides it each frame in
            // purchase mode.
            transform.Find("BuyBT").gameObject.SetActive(true);
            transform.Find("SellBT").gameObject.SetActive(false);
            transform.Find("BuyBT").Find("Conis").Find("Num").GetComponent<Text>().text = FormulaData.ShowNumDanwei( PriceNow);


        }
        else if (MainLoad.TradeDataNow[2] == "1")
        {
            if (MainLoad.KnowEffctForGoods[0] == int.Parse(MainLoad.AllGoods[int.Parse(MainLoad.TradeDataNow[3].Split('|')[0])][2]))
            {
                // A sale rounds up: count 3, unit price 100, [4] 100 and [5] 20 with no effect
                // give ceil(3 × 100 × 120 / 100) = 360.
                PriceNow = Mathf.CeilToInt(float.Parse(MainLoad.TradeDataNow[3].Split('|')[1]) * float.Parse(MainLoad.AllGoods[int.Parse(MainLoad.TradeDataNow[3].Split('|')[0])][1]) * ((float.Parse(MainLoad.TradeDataNow[4]) + float.Parse(MainLoad.TradeDataNow[5])) * (MainLoad.KnowEffctForGoods[1] / 100f) / 100f));
                PricesBili = Mathf.CeilToInt((float.Parse(MainLoad.TradeDataNow[4]) + float.Parse(MainLoad.TradeDataNow[5])) * (MainLoad.KnowEffctForGoods[1] / 100f) * 10f) / 10f;
            }
            else
            {
                PriceNow = Mathf.CeilToInt(float.Parse(MainLoad.TradeDataNow[3].Split('|')[1]) * float.Parse(MainLoad.AllGoods[int.Parse(MainLoad.TradeDataNow[3].Split('|')[0])][1]) * ((float.Parse(MainLoad.TradeDataNow[4]) + float.Parse(MainLoad.TradeDataNow[5])) / 100f));
                PricesBili = float.Parse(MainLoad.TradeDataNow[4]) + float.Parse(MainLoad.TradeDataNow[5]);
            }
            transform.Find("EndData").GetComponent<Text>().text = "成功抬价@%".Replace("@", MainLoad.TradeDataNow[5]);
            transform.Find("Price").Find("Num").GetComponent<Text>().text ="@<color=#187D00ff>（正常价$%）</color>".Replace("@", FormulaData.ShowNumDanwei(PriceNow)).Replace("$", PricesBili.ToString("f1")); 
            // In sale mode only SellBT is visible. updateShow does nothing for "1", so this layout
            // stays as set.
            transform.Find("BuADBT").gameObject.SetActive(false);
            transform.Find("BuyBT").gameObject.SetActive(false);
            transform.Find("SellBT").gameObject.SetActive(true);
        }
        // Destroy is deferred to the end of the frame, so childCount stays constant during the
        // loop and every old icon is removed. The new icon is added afterwards.
        for (int i= 0; i < transform.Find("GoodShow").childCount; i++)
        {
            Destroy(transform.Find("GoodShow").GetChild(i).gameObject);
        }
        // The prefab under AllGoods/Have is named by goods ID, and its count label comes from
        // TradeDataNow[3]. It is reparented, then its scale and position are reset so it sits at
        // the origin of GoodShow.
        GameObject _Good = Instantiate(Resources.Load("AllGoods/Have/" + MainLoad.TradeDataNow[3].Split('|')[0]) as GameObject);
        _Good.transform.Find("Num").GetComponent<Text>().text = MainLoad.TradeDataNow[3].Split('|')[1];
        _Good.transform.parent = transform.Find("GoodShow");
        _Good.transform.localScale = new Vector3(1, 1, 1);
        _Good.transform.localPosition = new Vector3(0, 0, 0);
    }

    /// <summary>
    /// Runs only in purchase mode. Each change is guarded by a check of the current state, so
    /// nothing is rewritten on frames where nothing changed.
    /// </summary>
    private void updateShow () {
        if (MainLoad.TradeDataNow[2] == "0")
        {
            // With enough coins, the BTBack overlay is hidden, the buy button is centred and the
            // top-up button is hidden.
            if (FormulaData.CoinsBiJiao() >= PriceNow)
            {
                if (transform.Find("BuyBT").Find("BTBack").gameObject.activeSelf)
                {
                    transform.Find("BuyBT").Find("BTBack").gameObject.SetActive(false);
                }
                if (transform.Find("BuyBT").localPosition != new Vector3(0, transform.Find("BuyBT").localPosition.y,0))
                {
                    transform.Find("BuyBT").localPosition = new Vector3(0, transform.Find("BuyBT").localPosition.y, 0);
                }
                if (transform.Find("BuADBT").gameObject.activeSelf)
                {
                    transform.Find("BuADBT").gameObject.SetActive(false);
                }
            }
            else
            {
                if (!transform.Find("BuyBT").Find("BTBack").gameObject.activeSelf)
                {
                    transform.Find("BuyBT").Find("BTBack").gameObject.SetActive(true);
                }
                // Top-up is offered only when coins cover at least half the price and PerData[16]
                // still holds remaining ad uses. The buy button shifts left to make room.
                if (FormulaData.CoinsBiJiao() *2 >= PriceNow&& int.Parse(MainLoad.PerData[16])>0)
                {
                    if (!transform.Find("BuADBT").gameObject.activeSelf)
                    {
                        transform.Find("BuADBT").gameObject.SetActive(true);
                    }
                    if (transform.Find("BuyBT").localPosition != new Vector3(-150, transform.Find("BuyBT").localPosition.y, 0))
                    {
                        transform.Find("BuyBT").localPosition = new Vector3(-150, transform.Find("BuyBT").localPosition.y, 0);
                    }
                }
                else
                {
                    // Reached when coins are under half the price or no uses remain in
                    // PerData[16]. For example, PriceNow 240 with 100 coins gives 200 < 240,
                    // whereas 130 coins would give 260 and show the top-up.
                    if (transform.Find("BuADBT").gameObject.activeSelf)
                    {
                        transform.Find("BuADBT").gameObject.SetActive(false);
                    }
                    if (transform.Find("BuyBT").localPosition != new Vector3(0, transform.Find("BuyBT").localPosition.y, 0))
                    {
                        transform.Find("BuyBT").localPosition = new Vector3(0, transform.Find("BuyBT").localPosition.y, 0);
                    }
                }
            }
        }
    }

    //更新广告获得
    private void updateADGet () {
        // Acts once per completed ad for this panel. It requires the ad to be closed and finished,
        // with ADGet_ID 12 as set by BuADBT. Clearing isFinshAD first stops a repeat grant on
        // later frames. The goods are granted without charging coins, and PerData[16] is
        // decremented. The rest mirrors the success path of BuyBT.
        if (MainLoad.isCloseAD && MainLoad.isFinshAD && MainLoad.ADGet_ID == 12)
        {
            MainLoad.isFinshAD = false;
            MainLoad.PerData[0] = "0|0";
            MainLoad.PerData[16] = (int.Parse(MainLoad.PerData[16])-1).ToString();
            bool haveBy = false;
            // The traded count is merged into an existing entry with the same ID, otherwise a new
            // [id, count] entry is appended.
            for (int i = 0; i < MainLoad.PropHave.Count; i++)
            {
                if (MainLoad.PropHave[i][0] == MainLoad.TradeDataNow[3].Split('|')[0])
                {
                    haveBy = true;
                    MainLoad.PropHave[i][1] = (int.Parse(MainLoad.PropHave[i][1]) + int.Parse(MainLoad.TradeDataNow[3].Split('|')[1])).ToString();
                    break;
                }
            }
            if (!haveBy)
            {
                MainLoad.PropHave.Add(new List<string>() { MainLoad.TradeDataNow[3].Split('|')[0], MainLoad.TradeDataNow[3].Split('|')[1] });
            }
            MainLoad.TradeDataNow[6] = "1";
            //加经验
            FormulaData.AddExp(MainLoad.EXPForAct[14]);
            MainLoad.TipShow.Add(new List<string>() { "5", MainLoad.EXPForAct[14].ToString() });
            //加任务
            FormulaData.TaskFinish("10");
            MainLoad.TipShow.Add(new List<string>() { "4", MainLoad.TradeDataNow[3] });
            MainLoad.isSaveData = true;
            MainLoad.isOpenTradePanel = false;
        }
        // isCloseAD is cleared whenever it is seen, whether or not this panel's reward applied,
        // and ADShow is then dispatched with "1".
        if (MainLoad.isCloseAD)
        {
            MainLoad.isCloseAD = false;
            ByteDance.Union.Singeton<ADShow>.Instance.FunctionDispatch("1");
        }
    }

    /// <summary>
    /// Only visible in sale mode. Raises the tutorial step to at least 12, then credits PriceNow
    /// with "A" and reduces the owned stack by the traded count. The entry is dropped once the
    /// count reaches zero or below, and the break right after RemoveAt stops the loop from running
    /// over shifted indices.
    /// </summary>
    private void SellBT () {
        if (MainLoad.GuidOrder < 12)
        {
            MainLoad.GuidOrder = 12;
        }
        MainLoad.UIAudioID = 1;
        FormulaData.AddOrRemoveCoins(PriceNow, "A");
        //去除物品
        for (int i = 0; i < MainLoad.PropHave.Count; i++)
        {
            if (MainLoad.PropHave[i][0] == MainLoad.TradeDataNow[3].Split('|')[0])
            {
                MainLoad.PropHave[i][1] = (int.Parse(MainLoad.PropHave[i][1]) - int.Parse(MainLoad.TradeDataNow[3].Split('|')[1])).ToString();
                if (int.Parse(MainLoad.PropHave[i][1]) <= 0)
                {
                    MainLoad.PropHave.RemoveAt(i);
                }
                break;
            }
        }
        MainLoad.TradeDataNow[6] = "1";
        //加经验
        FormulaData.AddExp(MainLoad.EXPForAct[14]);
        MainLoad.TipShow.Add(new List<string>() { "5", MainLoad.EXPForAct[14].ToString() });
        //加任务
        FormulaData.TaskFinish("9");
        // A sale queues a type "2" tip carrying the coin amount, while a purchase queues type "4"
        // with the goods string.
        MainLoad.TipShow.Add(new List<string>() { "2", PriceNow.ToString() });
        MainLoad.isSaveData = true;
        MainLoad.isOpenTradePanel = false;
    }
    /// <summary>
    /// Coins are checked again at click time even though updateShow shows the BTBack overlay. An
    /// unaffordable click only queues a type "1" warning tip and changes nothing.
    /// </summary>
    private void BuyBT () {
        MainLoad.UIAudioID = 1;
        if(FormulaData.CoinsBiJiao() >= PriceNow)
        {
            if (MainLoad.GuidOrder < 8)
            {
                MainLoad.GuidOrder = 8;
            }
            // "R" removes the coins before the goods are added to PropHave.
            FormulaData.AddOrRemoveCoins(PriceNow, "R");
            bool haveBy = false;
            for (int i = 0; i < MainLoad.PropHave.Count; i++)
            {
                if (MainLoad.PropHave[i][0] == MainLoad.TradeDataNow[3].Split('|')[0])
                {
                    haveBy = true;
                    MainLoad.PropHave[i][1] = (int.Parse(MainLoad.PropHave[i][1]) + int.Parse(MainLoad.TradeDataNow[3].Split('|')[1])).ToString();
                    break;
                }
            }
            if (!haveBy)
            {
                MainLoad.PropHave.Add(new List<string>() { MainLoad.TradeDataNow[3].Split('|')[0], MainLoad.TradeDataNow[3].Split('|')[1] });
            }
            MainLoad.TradeDataNow[6] = "1";
            //加经验
            FormulaData.AddExp(MainLoad.EXPForAct[14]);
            MainLoad.TipShow.Add(new List<string>() { "5", MainLoad.EXPForAct[14].ToString() });
            //加任务
            FormulaData.TaskFinish("10");
            MainLoad.TipShow.Add(new List<string>() { "4", MainLoad.TradeDataNow[3] });
            MainLoad.isSaveData = true;
            MainLoad.isOpenTradePanel = false;
        }
        else
        {
            MainLoad.TipShow.Add(new List<string>() { "1", "银钱不足！" });
        }
    }

    /// <summary>
    /// Only starts the ad. ADGet_ID 12 tags the request so updateADGet knows the reward belongs to
    /// this panel; the goods arrive later, when the ad flags come back.
    /// </summary>
    private void BuADBT () {
        MainLoad.UIAudioID = 1;
        MainLoad.ADGet_ID = 12;
        ByteDance.Union.Singeton<ADShow>.Instance.FunctionDispatch("2");
    }

}
