/*
 * Shows the result of a conversation topic. On enable it gets a pair of gains from
 * FormulaData.AddRelationForMeeting, index 0 for closeness and index 1 for fame, applies them, and
 * shows the NPC's success or failure line. A positive closeness gain offers a rewarded ad worth
 * three more times both gains, plus a goodbye button; otherwise only a close button shows. Every
 * exit, including the ad reward, returns to PanelA. NPCID and ActID must be set before the panel
 * is enabled.
 */
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;



public class MeetingPanelD : MonoBehaviour
{
    public int NPCID;

    public int ActID;   //对话选择项

    /// <summary>
    /// This holds the gains from the latest enable. OnEnableShow and the ad reward both read it.
    /// </summary>
    List<int> AddRelationMingqi;

    void Start()
    {

        this.transform.Find("DoubleBT").GetComponent<Button>().onClick.AddListener(delegate () {
            DoubleBT();
        });
        this.transform.Find("CloseBT").GetComponent<Button>().onClick.AddListener(delegate () {
            CloseBT();
        });
        this.transform.Find("CancelBT").GetComponent<Button>().onClick.AddListener(delegate () {
            CancelBT();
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

        // OnEnableData must run first, because OnEnableShow branches on AddRelationMingqi, which
        // it fills.
        OnEnableData();
        OnEnableShow();

        this.transform.DOLocalMoveY(0, 0.3f).SetEase(Ease.OutBack);

    }

    void Update()
    {
        updateADGet();
    }

    /*-------------------------------------------------------------
                                    数据初始化
    -------------------------------------------------------------*/
    //数据初始化
    void initShow()
    {
        this.transform.Find("DoubleBT").Find("Text").GetComponent<Text>().text = "+3倍";
        this.transform.Find("CloseBT").Find("Text").GetComponent<Text>().text = "再会";
        this.transform.Find("CancelBT").Find("Text").GetComponent<Text>().text = "再会";
    }


    void OnEnableData()
    {
        AddRelationMingqi = FormulaData.AddRelationForMeeting(NPCID, ActID);
        // Nothing is granted when the closeness gain is 0 or less, not even fame or experience.
        if (AddRelationMingqi[0] > 0)
        {
            bool isHave = false;
            // NPCHave rows hold [id, closeness] as strings. The first row for this NPC gets the
            // gain added; if there is none, a row is appended with the gain as its start value.
            // Example: ["7","10"] with a gain of 5 becomes ["7","15"].
            for (int i = 0; i < MainLoad.NPCHave.Count; i++)
            {
                if (MainLoad.NPCHave[i][0] == NPCID.ToString())
                {
                    isHave = true;
                    MainLoad.NPCHave[i][1] = (int.Parse(MainLoad.NPCHave[i][1]) + AddRelationMingqi[0]).ToString();
                    break;
                }
            }
            if (isHave == false) //如果没有持有这个人
            {
                MainLoad.NPCHave.Add(new List<string> { NPCID.ToString(), AddRelationMingqi[0].ToString() });
            }
            MainLoad.PerData[14] = (int.Parse(MainLoad.PerData[14]) + AddRelationMingqi[1]).ToString(); //增加名气
            FormulaData.AddExp(MainLoad.EXPForAct[8]); //增加经验

            // This tip passes only the experience value, unlike the "0" tip below, which carries
            // formatted text.
            MainLoad.TipShow.Add(new List<string> { "5", MainLoad.EXPForAct[8].ToString() });
            MainLoad.TipShow.Add(new List<string> { "0", "亲密度：+@，名气：+$".Replace("@", AddRelationMingqi[0].ToString()).Replace("$", AddRelationMingqi[1].ToString()) });//提示信息

            MainLoad.isSaveData = true;
        }
        

    }

    void OnEnableShow()
    {
        this.transform.Find("Name").GetComponent<Text>().text = MainLoad.AllFamousNPC[NPCID][0];
        //清除所有npc
        for (int i = 0; i < this.transform.Find("NPCShow").childCount; i++)
        {
            Destroy(this.transform.Find("NPCShow").GetChild(i).gameObject);
        }
        GameObject Father = GameObject.Instantiate((GameObject)Resources.Load("AllNPC/Famous/LiHui/" + NPCID.ToString()));
        Father.transform.parent = this.transform.Find("NPCShow");
        Father.transform.localPosition = new Vector3(0, 0, 0);
        Father.transform.localScale = new Vector3(1, 1, 1);
        Father.transform.Find("LogK").gameObject.SetActive(true);

        // AllFamousNPCLog_Act[NPCID][ActID] holds two lines split by "|". Part 0 is shown after a
        // gain and part 1 otherwise.
        if (AddRelationMingqi[0] > 0)
        {
            Father.transform.Find("LogK").Find("Tip").GetComponent<Text>().text = MainLoad.AllFamousNPCLog_Act[NPCID][ActID].Split('|')[0];
            this.transform.Find("Relation").gameObject.SetActive(true);
            this.transform.Find("Relation").GetComponent<Text>().text = "亲密度：+@".Replace("@", AddRelationMingqi[0].ToString());
            this.transform.Find("MingQi").gameObject.SetActive(true);
            this.transform.Find("MingQi").GetComponent<Text>().text = "名气：+@".Replace("@", AddRelationMingqi[1].ToString());

            // DoubleBT is shown only after a positive gain, so this panel starts the ad path only
            // in that case.
            this.transform.Find("DoubleBT").gameObject.SetActive(true);
            this.transform.Find("CancelBT").gameObject.SetActive(true);
            this.transform.Find("CloseBT").gameObject.SetActive(false);
        }
        else
        {
            Father.transform.Find("LogK").Find("Tip").GetComponent<Text>().text = MainLoad.AllFamousNPCLog_Act[NPCID][ActID].Split('|')[1];
            this.transform.Find("Relation").gameObject.SetActive(false);
            this.transform.Find("MingQi").gameObject.SetActive(false);

            this.transform.Find("DoubleBT").gameObject.SetActive(false);
            this.transform.Find("CancelBT").gameObject.SetActive(false);
            this.transform.Find("CloseBT").gameObject.SetActive(true);
        }
        
    }
    /*-------------------------------------------------------------
                                广告获取更新
    -------------------------------------------------------------*/
    void updateADGet()
    {
        // The reward needs the ad closed and finished, with ADGet_ID 8, the id that DoubleBT sets.
        // Clearing isFinshAD first stops the reward from being granted again on the next frame.
        if (MainLoad.isCloseAD == true && MainLoad.isFinshAD == true && MainLoad.ADGet_ID == 8)
        {
            MainLoad.isFinshAD = false;
            // The bonus is added on top of what OnEnableData already granted, so the player ends
            // with four times the base, and no experience is given again. Example: gains of 5 and
            // 2 give +5/+2 on enable and +15/+6 from the ad. No row is appended here, because
            // OnEnableData already made one.
            for (int i = 0; i < MainLoad.NPCHave.Count; i++)
            {
                if (MainLoad.NPCHave[i][0] == NPCID.ToString())
                {
                    MainLoad.NPCHave[i][1] = (int.Parse(MainLoad.NPCHave[i][1]) + AddRelationMingqi[0] * 3).ToString();

                    break;
                }
            }
            MainLoad.PerData[14] = (int.Parse(MainLoad.PerData[14]) + AddRelationMingqi[1] * 3).ToString(); //增加名气
            MainLoad.TipShow.Add(new List<string> { "0", "亲密度：+@，名气：+$".Replace("@", (AddRelationMingqi[0] * 3).ToString()).Replace("$", (AddRelationMingqi[1] * 3).ToString()) });//提示信息

            MainLoad.isSaveData = true;

            this.transform.parent.Find("PanelA").gameObject.SetActive(true);
            this.gameObject.SetActive(false);
        }
        // This runs after the reward check, so one frame can both pay out and clear the flag. Any
        // closed ad is acknowledged here, whatever its id.
        if (MainLoad.isCloseAD == true)
        {
            MainLoad.isCloseAD = false;
            ByteDance.Union.Singeton<ADShow>.Instance.FunctionDispatch("1");
        }
    }

    /*-------------------------------------------------------------
                                按钮点击事件
     -------------------------------------------------------------*/
    //翻倍
    void DoubleBT()
    {
        MainLoad.UIAudioID = 1;

        MainLoad.ADGet_ID = 8;
        ByteDance.Union.Singeton<ADShow>.Instance.FunctionDispatch("2");             //显示广告
    }
    //关闭
    void CloseBT()
    {
        MainLoad.UIAudioID = 1;
        this.transform.parent.Find("PanelA").gameObject.SetActive(true);
        this.gameObject.SetActive(false);
    }
    void CancelBT()
    {
        MainLoad.UIAudioID = 1;
        this.transform.parent.Find("PanelA").gameObject.SetActive(true);
        this.gameObject.SetActive(false);
    }
}
