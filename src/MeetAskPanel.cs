/*
 * Shows the invitation to the current poetry gathering, picked from MainLoad.AllMeet by the index
 * in MainLoad.PerData[7]. Joining is allowed only when the fame in PerData[14] reaches the
 * gathering's minimum in column 1. The check is redone on each enable, so the label colour and the
 * BTBack cover follow the player's current fame. Joining fills MainLoad.NPCIDForMeet with the
 * gathering's two NPC ids, reports task 5, and moves the open flag from this panel to the meeting
 * panel.
 */
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;



public class MeetAskPanel : MonoBehaviour
{

    void Start()
    {
        this.transform.Find("MeetBT").GetComponent<Button>().onClick.AddListener(delegate () {
            MeetBT();
        });

        initShow();
    }
    /*-------------------------------------------------------------
                                DOTwenn动画播放
     -------------------------------------------------------------*/
    void OnEnable()
    {
        //到达固定位置
        this.transform.localPosition = new Vector3(0, 500, 0);
        OnEnableShow();
        this.transform.DOLocalMoveY(0, 0.3f).SetEase(Ease.OutBack);

    }


    /*-------------------------------------------------------------
                                    数据初始化
    -------------------------------------------------------------*/
    //数据初始化
    void initShow()
    {
        this.transform.Find("TipA").GetComponent<Text>().text = "(参加诗会，结识更多才子佳人)";
        this.transform.Find("MeetBT").Find("Text").GetComponent<Text>().text = "参加";
    }

    void OnEnableShow()
    {
        // This code reads these row fields: column 0 is the name, column 1 the minimum fame, and
        // columns 2 and 3 the NPC ids taken by MeetBT.
        this.transform.Find("Name").GetComponent<Text>().text = MainLoad.AllMeet[int.Parse(MainLoad.PerData[7])][0];
        if (int.Parse(MainLoad.PerData[14]) >= int.Parse(MainLoad.AllMeet[int.Parse(MainLoad.PerData[7])][1])) //如果名气够
        {
            // "@" becomes the minimum and "$" the current fame. The current fame is shown in green
            // when it meets the minimum and in red otherwise.
            this.transform.Find("MingQI").GetComponentInParent<Text>().text = "参加名气需至少：@<color=#187D00ff> ($)</color>".Replace("@", MainLoad.AllMeet[int.Parse(MainLoad.PerData[7])][1]).Replace("$", MainLoad.PerData[14]);
        }
        else
        {
            this.transform.Find("MingQI").GetComponentInParent<Text>().text = "参加名气需至少：@<color=#B50000ff> ($)</color>".Replace("@", MainLoad.AllMeet[int.Parse(MainLoad.PerData[7])][1]).Replace("$", MainLoad.PerData[14]);
        }
        if (int.Parse(MainLoad.PerData[14]) >= int.Parse(MainLoad.AllMeet[int.Parse(MainLoad.PerData[7])][1])) //如果名气够
        {
            this.transform.Find("MeetBT").Find("BTBack").gameObject.SetActive(false);
        }
        else
        {
            this.transform.Find("MeetBT").Find("BTBack").gameObject.SetActive(true);
        }
    }

    /*-------------------------------------------------------------
                                按钮点击事件
     -------------------------------------------------------------*/
    //参加诗会按钮
    void MeetBT()
    {
        MainLoad.UIAudioID = 1;
        // Each NPC id is stored with a "|0" suffix. MeetingPanelC rewrites the suffix to "|1" once
        // that NPC has been talked to.
        if (int.Parse(MainLoad.PerData[14]) >= int.Parse(MainLoad.AllMeet[int.Parse(MainLoad.PerData[7])][1])) //如果名气够
        {
            MainLoad.NPCIDForMeet = new List<string> { MainLoad.AllMeet[int.Parse(MainLoad.PerData[7])][2] + "|0", MainLoad.AllMeet[int.Parse(MainLoad.PerData[7])][3] + "|0" };
            FormulaData.TaskFinish("5");
            MainLoad.isOpenMeetAskPanel = false;
            MainLoad.isOpenMeetingpanel = true;

        }
        else
        {
            MainLoad.TipShow.Add(new List<string> { "1", "名气不足，无法参加！" });
        }
    }
}
