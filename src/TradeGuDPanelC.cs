/*
 * Shows the final sale of the goods queued in MainLoad.TradeProp_GuDong and carries it out when
 * the sell button is pressed. Each time the panel is enabled, OnEnableShow rebuilds the item row
 * and computes ConisNum from each good's base price and count, scaled by the percentages in
 * TradeDataNow[4] and [5]. SellBT then pays ConisNum and deducts the sold counts from
 * MainLoad.PropHave. It also marks the trade, grants experience, reports task "9", queues tips and
 * asks for a save. Start only wires the button and sets the fixed labels.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using DG.Tweening;

public class TradeGuDPanelC : MonoBehaviour
{
    /// <summary>
    /// Coin payout for the current list; set in OnEnableShow and paid unchanged in SellBT, so it
    /// always reflects the list as it was when the panel was last enabled.
    /// </summary>
    int ConisNum;

    // Use this for initialization
    void Start ()
    {
        transform.Find("SellBT").GetComponent<Button>().onClick.AddListener(() => { SellBT(); });

        initShow();
    }
	
	void OnEnable ()
    {
        // Starts 500 units above its rest position and drops to y = 0 over 0.3 s with an overshoot
        // ease, after the contents have been rebuilt.
        transform.localPosition = new Vector3(0, 500, 0);
        OnEnableShow();
        transform.DOLocalMoveY(0, 0.3f).SetEase(Ease.OutBack);
    }

    void initShow()
    {
        transform.Find("TipA").GetComponent<Text>().text = "要出售物品";
        transform.Find("SellBT").Find("Text").GetComponent<Text>().text = "出售";
        transform.Find("Conis").Find("Tip").GetComponent<Text>().text = "可获得";
    }
    void OnEnableShow()
    {
        ConisNum = 0;

        // Destroy only takes effect at the end of the frame, so childCount does not shrink while
        // this loop runs and every old item is removed.
        for (int i = 0; i < transform.Find("Selected").Find("Viewport").Find("Content").childCount; i++)
        {
            Destroy(transform.Find("Selected").Find("Viewport").Find("Content").GetChild(i).gameObject);
        }

        // Content width is 10 units of padding plus 155 per item; for example, 3 items give 10 +
        // 465 = 475.
        transform.Find("Selected").Find("Viewport").Find("Content").GetComponent<RectTransform>().SetSizeWithCurrentAnchors(RectTransform.Axis.Horizontal, 10 + 155 * MainLoad.TradeProp_GuDong.Count);

        for (int i = 0; i < MainLoad.TradeProp_GuDong.Count; i++)
        {
            // Each entry is a string pair [goods id, count], and the icon prefab is loaded by that
            // id.
            GameObject Prb_Get = Instantiate(Resources.Load("AllGoods/Have/" + MainLoad.TradeProp_GuDong[i][0])) as GameObject;

            Prb_Get.name = MainLoad.TradeProp_GuDong[i][0];
            Prb_Get.transform.Find("Num").GetComponent<Text>().text = MainLoad.TradeProp_GuDong[i][1];
            Prb_Get.transform.parent = transform.Find("Selected").Find("Viewport").Find("Content");
            Prb_Get.transform.localScale = new Vector3(1, 1, 1);
            // Items sit 155 apart, starting at x = 87: 87, 242, 397, and so on.
            Prb_Get.transform.localPosition = new Vector3(87 + 155 * i, 0, 0);

            // Adds base price (AllGoods[id][1]) times count; for example, price 200 and count 3
            // add 600.
            ConisNum += int.Parse(MainLoad.AllGoods[int.Parse(MainLoad.TradeProp_GuDong[i][0])][1]) * int.Parse(MainLoad.TradeProp_GuDong[i][1]);
        }

        transform.Find("EndData").GetComponent<Text>().text = "成功抬高价格@%".Replace("@", MainLoad.TradeDataNow[5]);
        // Scales the sum by (TradeDataNow[4] + TradeDataNow[5]) / 100 and floors it; 600 with 100
        // and 25 gives 600 * 1.25 = 750.
        ConisNum = Mathf.FloorToInt(ConisNum * ((System.Convert.ToSingle(MainLoad.TradeDataNow[4]) + System.Convert.ToSingle(MainLoad.TradeDataNow[5])) / 100));
        transform.Find("Conis").Find("Num").GetComponent<Text>().text = FormulaData.ShowNumDanwei(ConisNum);
    }

    void SellBT()
    {
        MainLoad.UIAudioID = 1;

        // Pays the amount computed at enable time; nothing here recomputes it.
        FormulaData.AddOrRemoveCoins(ConisNum, "A");

        for (int i = 0; i < MainLoad.TradeProp_GuDong.Count; i++)
        {
            // For each sold entry, only the first PropHave row with the same id is reduced. The
            // break leaves the inner loop right after a possible RemoveAt, so the shifted indices
            // are never read.
            for (int j = 0; j < MainLoad.PropHave.Count; j++)
            {
                if (MainLoad.TradeProp_GuDong[i][0] == MainLoad.PropHave[j][0])
                {
                    MainLoad.PropHave[j][1] = (int.Parse(MainLoad.PropHave[j][1].ToString()) - int.Parse(MainLoad.TradeProp_GuDong[i][1])).ToString();
                    // A row whose count reaches zero or below is dropped from the inventory.
                    if (int.Parse(MainLoad.PropHave[j][1]) <= 0)
                    { MainLoad.PropHave.RemoveAt(j); }
                    break;
                }
            }
        }

        MainLoad.TradeDataNow[6] = "1";

        FormulaData.AddExp(MainLoad.EXPForAct[14]);
        // TipShow takes [type, text] pairs; type "5" carries the experience gained and type "2"
        // below carries the coins earned.
        MainLoad.TipShow.Add(new List<string>() { "5", MainLoad.EXPForAct[14].ToString() });

        FormulaData.TaskFinish("9");

        MainLoad.TipShow.Add(new List<string>() { "2", ConisNum.ToString() });

        MainLoad.isSaveData = true;
        // Only clears the open flag; this script does not deactivate the panel itself.
        MainLoad.isOpenTradeGuDPanel = false;
    }
}
