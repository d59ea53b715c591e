/*
 * Opening step of a trade: it shows the trader's portrait and speech, the goods being traded and
 * their total price, all read from MainLoad.TradeDataNow. Slot [1] is the trader id, [2] the
 * direction ("0" or "1"), [3] "goodsId|count" and [4] a price percentage. OnEnable refreshes
 * everything each time the panel appears. SureBT advances the guide and, for direction "1", checks
 * that the player holds enough of the goods. It then activates the sibling PanelB and hides this
 * panel.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using DG.Tweening;

public class TradeInfoPanel : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {
        transform.Find("SureBT").GetComponent<Button>().onClick.AddListener(() => { SureBT(); });

        initShow();
    }

    void OnEnable()
    {
        transform.localPosition = new Vector3(0, 500, 0);
        OnEnableShow();
        transform.DOLocalMoveY(0, 0.3f).SetEase(Ease.OutBack);
    }

    void initShow()
    {
        transform.Find("Conis").Find("Tip").GetComponent<Text>().text = "总价";
        transform.Find("SureBT").Find("Text").GetComponent<Text>().text = "商谈";
    }
    void OnEnableShow()
    {
        // The knowledge bonus applies only when KnowEffctForGoods[0] equals the goods' category
        // value AllGoods[id][2]; the bonus percentage is KnowEffctForGoods[1].
        if (MainLoad.KnowEffctForGoods[0] == int.Parse(MainLoad.AllGoods[int.Parse(MainLoad.TradeDataNow[3].Split('|')[0])][2]))
        {
            // Total is ceil(base price * count * [4]/100 * bonus/100). For example, price 50,
            // count 4, [4] = 125 and bonus 150 give 200 * 1.25 * 1.5 = 375, and the tag shows 125
            // * 150 / 100 = "187.5%".
            transform.Find("Conis").Find("Num").GetComponent<Text>().text = FormulaData.ShowNumDanwei(
                Mathf.CeilToInt(float.Parse(MainLoad.AllGoods[int.Parse(MainLoad.TradeDataNow[3].Split('|')[0])][1]) * int.Parse(MainLoad.TradeDataNow[3].Split('|')[1])
                            * (float.Parse(MainLoad.TradeDataNow[4]) / 100)
                            * (MainLoad.KnowEffctForGoods[1] / 100f))
                )
                + "<color=#187D00ff>(@%)</color>".Replace("@", (float.Parse(MainLoad.TradeDataNow[4]) * MainLoad.KnowEffctForGoods[1] / 100).ToString("f1"));
        }
        else
        {
            // Without the bonus, the total drops the last factor and the green tag shows
            // TradeDataNow[4] itself with one decimal.
            transform.Find("Conis").Find("Num").GetComponent<Text>().text = FormulaData.ShowNumDanwei(
                Mathf.CeilToInt(float.Parse(MainLoad.AllGoods[int.Parse(MainLoad.TradeDataNow[3].Split('|')[0])][1]) * int.Parse(MainLoad.TradeDataNow[3].Split('|')[1])
                            * (float.Parse(MainLoad.TradeDataNow[4]) / 100)
                            )
                )
                + "<color=#187D00ff>(@%)</color>".Replace("@", (float.Parse(MainLoad.TradeDataNow[4])).ToString("f1"));
        }

        #region 商品展示
        // Old icons are removed with deferred Destroy, so the loop visits every child before any
        // disappears.
        for (int i = 0; i < transform.Find("GoodShow").childCount; i++)
        {
            Destroy(transform.Find("GoodShow").GetChild(i).gameObject);
        }

        GameObject Prb_GoodGet = Instantiate(Resources.Load("AllGoods/Have/" + MainLoad.TradeDataNow[3].Split('|')[0])) as GameObject;
        Prb_GoodGet.transform.Find("Num").GetComponent<Text>().text = MainLoad.TradeDataNow[3].Split('|')[1];
        Prb_GoodGet.transform.parent = transform.Find("GoodShow");
        Prb_GoodGet.transform.localScale = new Vector3(1, 1, 1);
        Prb_GoodGet.transform.localPosition = new Vector3(0, 0, 0);
        #endregion

        #region NPC展示
        for (int i = 0; i < transform.Find("NPCShow").childCount; i++)
        {
            Destroy(transform.Find("NPCShow").GetChild(i).gameObject);
        }

        // The portrait prefab is chosen by trader id TradeDataNow[1].
        GameObject Prb_Trader = Instantiate(Resources.Load("AllNPC/Trader/LiHui/" + MainLoad.TradeDataNow[1])) as GameObject;

        Prb_Trader.transform.parent = transform.Find("NPCShow");
        Prb_Trader.transform.localScale = new Vector3(1, 1, 1);
        Prb_Trader.transform.localPosition = new Vector3(0, 0, 0);

        Prb_Trader.transform.Find("LogK").gameObject.SetActive(true);

        // Direction "0" shows the trader's offer-to-sell line and "1" the offer-to-buy line, with
        // the goods name from AllGoods[id][0]; any other value leaves the bubble text unchanged.
        if (MainLoad.TradeDataNow[2] == "0")
        {
            Prb_Trader.transform.Find("LogK").Find("Tip").GetComponent<Text>().text = "出售“@”，公子要买吗？".Replace("@", MainLoad.AllGoods[int.Parse(MainLoad.TradeDataNow[3].Split('|')[0])][0]);
        }
        else if (MainLoad.TradeDataNow[2] == "1")
        {
            Prb_Trader.transform.Find("LogK").Find("Tip").GetComponent<Text>().text = "收购“@”，公子可否卖我？".Replace("@", MainLoad.AllGoods[int.Parse(MainLoad.TradeDataNow[3].Split('|')[0])][0]);
        }
        #endregion
    }
    void SureBT()
    {
        // Guide step moves to 6 if below 6, otherwise to 10 if below 10, and stays as it is at 10
        // or above.
        if (MainLoad.GuidOrder < 6)
        { MainLoad.GuidOrder = 6; }
        else if (MainLoad.GuidOrder < 10)
        { MainLoad.GuidOrder = 10; }

        MainLoad.UIAudioID = 1;

        // Only when the trader is buying must the player hold a PropHave row with the same id and
        // a count at least the requested one.
        if (MainLoad.TradeDataNow[2] == "1")
        {
            bool isEnough = false;
            for (int i = 0; i < MainLoad.PropHave.Count; i++)
            {
                if (MainLoad.PropHave[i][0] == MainLoad.TradeDataNow[3].Split('|')[0]
                    && int.Parse(MainLoad.PropHave[i][1]) >= int.Parse(MainLoad.TradeDataNow[3].Split('|')[1]))
                {
                    isEnough = true;
                    break;
                }
            }

            if (isEnough)
            {
                transform.parent.Find("PanelB").gameObject.SetActive(true);
                gameObject.SetActive(false);
            }
            else
            {
                // With too little stock, a type "1" tip is queued and the panel stays open.
                MainLoad.TipShow.Add(new List<string>() { "1", "您的库存不足！" });
            }
        }
        else
        {
            // When the trader is selling, no stock check is made before moving on to PanelB.
            transform.parent.Find("PanelB").gameObject.SetActive(true);
            gameObject.SetActive(false);
        }
    }
}
