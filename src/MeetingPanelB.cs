/*
 * Shows one NPC's portrait with a random greeting and offers three conversation topics. NPCID has
 * to be set before the panel is enabled, because OnEnableShow reads it right away. Choosing a
 * topic passes the topic index and NPCID to PanelC and switches to it, while cancelling returns to
 * PanelA. MainLoad.isNoClose is raised while this panel shows and cleared by both exits.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;



public class MeetingPanelB : MonoBehaviour
{
    public int NPCID;
    void Start()
    {
        
        this.transform.Find("SelectA").GetComponent<Button>().onClick.AddListener(delegate () {
            Select(0);
        });
        this.transform.Find("SelectB").GetComponent<Button>().onClick.AddListener(delegate () {
            Select(1);
        });
        this.transform.Find("SelectC").GetComponent<Button>().onClick.AddListener(delegate () {
            Select(2);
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
        OnEnableShow();
        this.transform.DOLocalMoveY(0, 0.3f).SetEase(Ease.OutBack);

    }


    /*-------------------------------------------------------------
                                    数据初始化
    -------------------------------------------------------------*/
    //数据初始化
    void initShow()
    {
        this.transform.Find("SelectA").Find("Text").GetComponent<Text>().text = "谈古论今";
        this.transform.Find("SelectB").Find("Text").GetComponent<Text>().text = "吟诗作赋";
        this.transform.Find("SelectC").Find("Text").GetComponent<Text>().text = "迎合奉承";
    }

    void OnEnableShow()
    {

        // This flag is raised here and lowered again by both buttons before this panel hides
        // itself.
        MainLoad.isNoClose = true;
        //清除所有npc
        for (int i = 0; i < this.transform.Find("NPCShow").childCount; i++)
        {
            Destroy(this.transform.Find("NPCShow").GetChild(i).gameObject);
        }

        // The portrait prefab is found by a path built from the NPC id. Example: NPCID 3 loads
        // AllNPC/Famous/LiHui/3.
        GameObject Father = GameObject.Instantiate((GameObject)Resources.Load("AllNPC/Famous/LiHui/" + NPCID.ToString()));
        Father.transform.parent = this.transform.Find("NPCShow");
        Father.transform.localPosition = new Vector3(0, 0, 0);
        Father.transform.localScale = new Vector3(1, 1, 1);
        Father.transform.Find("LogK").gameObject.SetActive(true);

        // The greeting index is drawn with TrueRandom.GetRanom, using the number of this NPC's
        // entries in AllFamousNPCLog.
        Father.transform.Find("LogK").Find("Tip").GetComponent<Text>().text = MainLoad.AllFamousNPCLog[NPCID][TrueRandom.GetRanom(MainLoad.AllFamousNPCLog[NPCID].Count)];

        // Column 0 of the AllFamousNPC row fills Name and column 4 fills Tip.
        this.transform.Find("Name").GetComponent<Text>().text = MainLoad.AllFamousNPC[NPCID][0];
        this.transform.Find("Tip").GetComponent<Text>().text = MainLoad.AllFamousNPC[NPCID][4];
    }

    /*-------------------------------------------------------------
                                按钮点击事件
     -------------------------------------------------------------*/
    //选择话题
    void Select(int id)
    {
        MainLoad.UIAudioID = 1;
        MainLoad.isNoClose = false;
        // Both values are written before PanelC is activated, because PanelC reads them in its own
        // OnEnable. Activating it first would show the previous topic or NPC.
        this.transform.parent.Find("PanelC").GetComponent<MeetingPanelC>().ShowID = id;
        this.transform.parent.Find("PanelC").GetComponent<MeetingPanelC>().NPCID = NPCID;
        //移除对话框
        this.transform.parent.Find("PanelC").gameObject.SetActive(true);
        this.gameObject.SetActive(false);
    }
    void CancelBT()
    {

        MainLoad.UIAudioID = 1;
        MainLoad.isNoClose = false;
        this.transform.parent.Find("PanelA").gameObject.SetActive(true);
        this.gameObject.SetActive(false);
    }

}
