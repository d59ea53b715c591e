/*
 * Shows one trade in the family's trade list, indexed by the object's name into HaoMenTrade_now.
 * initShow builds the description and sums the relation with the family picked in
 * HaoMenPanel.HaoMenID_Click. It shows the trade button when that sum meets field 5, and the
 * requirement otherwise. A click stores the trade index and opens PanelC.
 */
using UnityEngine;
using UnityEngine.UI;

public class PerHaoMenTrade : MonoBehaviour
{
    private int RelationNum;

    private void Start()
    {
        transform.Find("TradeBT").GetComponent<Button>().onClick.AddListener(() => 
        {
            TradeBT();
        });

        initShow();
    }

    private void initShow()
    {
        transform.Find("TradeBT").Find("Text").GetComponent<Text>().text = "交易";
        string DayuOrLess = null;
        // Field 4 "0" gives the 收购 label, and any other value gives 出售.
        if (MainLoad.HaoMenTrade_now[int.Parse(name)][4] == "0")
        {
            DayuOrLess = "收购";
        }
        else
        {
            DayuOrLess = "出售";
        }
        // In the template, @ becomes the goods name, ￥ the quantity, $ the unit price, and ! field
        // 6, shown green with a % sign.
        transform.Find("TradeShow").GetComponent<Text>().text = DayuOrLess + "@: ￥，单价: $<color=#187D00ff>(!%)</color>".Replace("@", MainLoad.AllGoods[int.Parse(MainLoad.HaoMenTrade_now[int.Parse(name)][1])][0]).Replace("￥", MainLoad.HaoMenTrade_now[int.Parse(name)][2]).Replace("$", MainLoad.HaoMenTrade_now[int.Parse(name)][3]).Replace("!", MainLoad.HaoMenTrade_now[int.Parse(name)][6]);

        RelationNum = 0;
        for (int id = 0; id < MainLoad.NPCHave.Count; id++)
        {
            // The family comes from HaoMenID_Click, not from the trade's field 0, and the sum
            // matches PerHaoMen's.
            if (MainLoad.AllHaoMenData[transform.parent.parent.parent.parent.parent.GetComponent<HaoMenPanel>().HaoMenID_Click][1].Contains(MainLoad.NPCHave[id][0]))
            {
                RelationNum += int.Parse(MainLoad.NPCHave[id][1]);
            }
        }
        // Reaching exactly the required relation is enough to unlock the trade.
        if (RelationNum >= int.Parse(MainLoad.HaoMenTrade_now[int.Parse(name)][5]))
        {
            transform.Find("TradeBT").gameObject.SetActive(true);
            transform.Find("UnLockNum").gameObject.SetActive(false);
        }
        else
        {
            transform.Find("TradeBT").gameObject.SetActive(false);
            transform.Find("UnLockNum").gameObject.SetActive(true);
            transform.Find("UnLockNum").GetComponent<Text>().text = "(关系需@)".Replace("@", MainLoad.HaoMenTrade_now[int.Parse(name)][5]);
        }
    }

    private void TradeBT()
    {
        MainLoad.UIAudioID = 1;
        // The trade index is written before PanelC is activated, and the list container four
        // levels up is hidden.
        transform.parent.parent.parent.parent.parent.GetComponent<HaoMenPanel>().HaoMenTradeID_Click = int.Parse(name);
        transform.parent.parent.parent.parent.parent.Find("PanelC").gameObject.SetActive(true);
        transform.parent.parent.parent.parent.gameObject.SetActive(false);
    }
}
