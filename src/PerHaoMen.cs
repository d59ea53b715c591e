/*
 * Shows one HaoMen family, indexed by the object's name into AllHaoMenData. Its relation is the
 * sum of NPCHave values for the NPCs listed in that family's field 1. Start fills the fixed texts
 * and computes the relation. OnEnable recomputes it on later activations, and Update lights a Tip
 * when one of the family's current trades can be fulfilled. The trade button hands the family id
 * to HaoMenPanel and switches to PanelB.
 */
using UnityEngine;
using UnityEngine.UI;

public class PerHaoMen : MonoBehaviour
{
    /// <summary>
    /// RelationNum drives the label and button, while relationNum drives UpdateShow. The two are
    /// summed by separate but identical loops.
    /// </summary>
    private int RelationNum;
    private bool isInitShow;
    private bool ishave;
    private int relationNum;

    private void Start()
    {
        transform.Find("TradeBT").GetComponent<Button>().onClick.AddListener(() => 
        {
            TradeBT();
        });
        InitShow();
        OnEnableData();
        OnEnableShow();
    }

    private void OnEnable()
    {
        // OnEnable runs before Start on the first activation. isInitShow is only set by
        // OnEnableShow, so the first computation is left to Start, after InitShow.
        if (isInitShow)
        {
            OnEnableData();
            OnEnableShow();
        }
    }

    private void Update()
    {
        UpdateShow();
    }

    private void InitShow()
    {
        transform.Find("Name").GetComponent<Text>().text = MainLoad.AllHaoMenData[int.Parse(name)][0][0];
        transform.Find("TradeBT").Find("Text").GetComponent<Text>().text = "生意";
        transform.Find("UnLockTip").GetComponent<Text>().text = "暂未结交";
    }

    private void OnEnableData()
    {
        relationNum = 0;
        for (int id = 0; id < MainLoad.NPCHave.Count; id++)
        {
            // Contains checks whether the owned NPC's id is in the family's list. For example,
            // members with 3 and 5 give 8.
            if (MainLoad.AllHaoMenData[int.Parse(name)][1].Contains(MainLoad.NPCHave[id][0]))
            {
                relationNum += int.Parse(MainLoad.NPCHave[id][1]);
            }
        }
    }
    private void OnEnableShow()
    {
        isInitShow = true;
        RelationNum = 0;
        for (int id = 0; id < MainLoad.NPCHave.Count; id++)
        {
            if (MainLoad.AllHaoMenData[int.Parse(name)][1].Contains(MainLoad.NPCHave[id][0]))
            {
                RelationNum += int.Parse(MainLoad.NPCHave[id][1]);
            }
        }
        transform.Find("Relation").GetComponent<Text>().text = "关系值：@".Replace("@", RelationNum.ToString());
        // The trade button appears once any relation exists. Otherwise the UnLockTip text is shown
        // in its place.
        if (RelationNum > 0)
        {
            transform.Find("TradeBT").gameObject.SetActive(true);
            transform.Find("UnLockTip").gameObject.SetActive(false);
        }
        else
        {
            transform.Find("TradeBT").gameObject.SetActive(false);
            transform.Find("UnLockTip").gameObject.SetActive(true);
        }
    }

    private void UpdateShow()
    {
        ishave = false;
        // The loop scans the current trades for this family: field 0 is the family, 1 the goods
        // id, 2 the quantity, 3 the unit price, 4 the direction, and 5 the relation needed.
        for (int a = 0; a < MainLoad.HaoMenTrade_now.Count; a++)
        {
            if (MainLoad.HaoMenTrade_now[a][0] == name)
            {
                if (relationNum >= int.Parse(MainLoad.HaoMenTrade_now[a][5]))
                {
                    // For direction "0", the player must hold at least the quantity of the goods.
                    // Otherwise coins must cover quantity × price, for example 4 × 25 = 100.
                    if (MainLoad.HaoMenTrade_now[a][4] == "0")
                    {
                        for (int b = 0; b < MainLoad.PropHave.Count; b++)
                        {
                            if (MainLoad.HaoMenTrade_now[a][1] == MainLoad.PropHave[b][0] && int.Parse(MainLoad.PropHave[b][1]) >= int.Parse(MainLoad.HaoMenTrade_now[a][2]))
                            {
                                ishave = true;
                                break;
                            }
                        }
                    }
                    else
                    {
                        if (FormulaData.CoinsBiJiao() >= int.Parse(MainLoad.HaoMenTrade_now[a][2]) * int.Parse(MainLoad.HaoMenTrade_now[a][3]))
                        {
                            ishave = true;
                        }
                    }
                }
                // The scan stops at the first fulfillable trade of this family.
                if (ishave)
                {
                    break;
                }
            }
        }
        if(transform.Find("TradeBT").Find("Tip").gameObject.activeSelf != ishave)
        {
            transform.Find("TradeBT").Find("Tip").gameObject.SetActive(ishave);
        }
    }

    private void TradeBT()
    {
        MainLoad.UIAudioID = 1;
        // HaoMenPanel sits five levels up. The family id is written before PanelB is activated,
        // and the list container four levels up is hidden.
        transform.parent.parent.parent.parent.parent.GetComponent<HaoMenPanel>().HaoMenID_Click = int.Parse(name);
        transform.parent.parent.parent.parent.parent.Find("PanelB").gameObject.SetActive(true);
        transform.parent.parent.parent.parent.gameObject.SetActive(false);
    }
}
