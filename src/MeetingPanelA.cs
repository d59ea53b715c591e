/*
 * Lists the NPCs of the current gathering as prefab instances laid out in a centred row. The row
 * is rebuilt from MainLoad.NPCIDForMeet each time the panel is enabled. The leave button only
 * clears MainLoad.isOpenMeetingpanel.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;



public class MeetingPanelA : MonoBehaviour
{
    private GameObject PerMeetNPCA;
    void Awake()
    {
        // The prefab is loaded in Awake so it is ready for the first OnEnable, which runs before
        // Start.
        PerMeetNPCA = (GameObject)Resources.Load("PerMeetFamousNPC");
    }

    void Start()
    {
        this.transform.Find("OutBT").GetComponent<Button>().onClick.AddListener(delegate () {
            OutBT();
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

        this.transform.Find("Title").GetComponent<Text>().text = "佳期偶遇，点击相谈一番！";
        this.transform.Find("OutBT").Find("Text").GetComponent<Text>().text = "离开诗会";
    }

    void OnEnableShow()
    {
        
        this.transform.Find("AllNPC").localPosition = new Vector3(0, 0, 0);
        //清除所有名人
        for (int i = 0; i < this.transform.Find("AllNPC").childCount; i++)
        {
            // Destroy is deferred to the end of the frame, so childCount stays the same during
            // this loop and every old child is visited.
            Destroy(this.transform.Find("AllNPC").GetChild(i).gameObject);
        }

        //添加所有名人
        for (int i = 0; i < MainLoad.NPCIDForMeet.Count; i++)
        {

            GameObject Father = GameObject.Instantiate(PerMeetNPCA);
            // Each instance is named by the id part before "|", so the met flag is dropped from
            // the name.
            Father.name = MainLoad.NPCIDForMeet[i].Split('|')[0].ToString();
            Father.transform.parent = this.transform.Find("AllNPC");
            Father.transform.localScale = new Vector3(1, 1, 1);
            Father.transform.localPosition = new Vector3(280 * i, 0, 0);
            // Each pass snaps the container left by 140 per index, so it ends at -140 × (count -
            // 1). Example: two NPCs sit at x 0 and 280, and the container ends at -140, centring
            // them on 0.
            this.transform.Find("AllNPC").DOLocalMoveX(-140 * i, 0);
        }
    }

    /*-------------------------------------------------------------
                                按钮点击事件
     -------------------------------------------------------------*/
    //关闭
    void OutBT()
    {

        MainLoad.UIAudioID = 1;

        MainLoad.isOpenMeetingpanel = false;

    }

}
