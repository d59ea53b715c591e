/*
 * Shows one family's name, member portraits, summed relationship value and current trades. The
 * family is picked by the parent HaoMenPanel's HaoMenID_Click, used as an index into
 * MainLoad.AllHaoMenData. In that entry, [0][0] is the name and [1] lists the member NPC ids.
 * Portraits and relationship are rebuilt on every enable. The trade list is rebuilt in Update only
 * when MainLoad.isUpdateHaoMenTrade is set; OnEnable sets it, so the first frame after opening
 * refreshes the list. CancelBT returns to PanelA.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class HaoMenPanelB : MonoBehaviour
{
    /// <summary>
    /// Holds indexes into MainLoad.HaoMenTrade_now of the trades whose first field equals the
    /// clicked family id.
    /// </summary>
    List<int> HaomenTrade;
    int RelationNum;
    void Start()
    {
        transform.Find("CancelBT").GetComponent<Button>().onClick.AddListener(() => { CancelBT(); });

        initShow();
    }

    // Update is called once per frame
    void Update()
    {
        UpdateShow();

    }


    private void OnEnable()
    {


        transform.localPosition = new Vector3(0, 500, 0);
        OnEnableData();
        OnEnableShow();
        transform.DOLocalMoveY(0, 0.3f).SetEase(Ease.OutBack);

    }

    void OnEnableData()
    {
        MainLoad.isUpdateHaoMenTrade = true;
    }

    void initShow()
    {

        transform.Find("TipB").GetComponent<Text>().text = "家族生意";
    }

    void OnEnableShow()
    {
       //基础信息读取
        transform.Find("Name").GetComponent<Text>().text = MainLoad.AllHaoMenData[transform.parent.GetComponent<HaoMenPanel>().HaoMenID_Click][0][0];


        // Sums field 1 of every NPCHave entry whose id (field 0) is in the family's member list.
        // For example, members at 20 and 35 give 55; the sum is 0 when no member is present.
        RelationNum = 0;
        for (int i = 0; i < MainLoad.NPCHave.Count; i++)
        {
            if (MainLoad.AllHaoMenData[transform.parent.GetComponent<HaoMenPanel>().HaoMenID_Click][1].Contains(MainLoad.NPCHave[i][0]))
            {
                RelationNum += int.Parse(MainLoad.NPCHave[i][1]);
            }
        }
        transform.Find("TipA").GetComponent<Text>().text = "家族人物<color=#559646ff>(关系值：@)</color>".Replace("@",RelationNum.ToString());


        //头像生成

        for (int i = 0; i < transform.Find("AllNPC").Find("Viewport").Find("Content").childCount; i++)
        {
            Destroy(transform.Find("AllNPC").Find("Viewport").Find("Content").GetChild(i).gameObject);
        }


        // Width is 10 plus 200 per member, matching x = 100 + 200*i below, so three members need
        // 610 units.
        transform.Find("AllNPC").Find("Viewport").Find("Content").GetComponent<RectTransform>().SetSizeWithCurrentAnchors(RectTransform.Axis.Horizontal,10+200* MainLoad.AllHaoMenData[transform.parent.GetComponent<HaoMenPanel>().HaoMenID_Click][1].Count);


        for (int i = 0; i < MainLoad.AllHaoMenData[transform.parent.GetComponent<HaoMenPanel>().HaoMenID_Click][1].Count; i++)
        {
            GameObject obj = (GameObject)Instantiate(Resources.Load("AllNPC/Famous/Icon/" + MainLoad.AllHaoMenData[transform.parent.GetComponent<HaoMenPanel>().HaoMenID_Click][1][i]));
            obj.name = MainLoad.AllHaoMenData[transform.parent.GetComponent<HaoMenPanel>().HaoMenID_Click][1][i];
            obj.transform.parent = transform.Find("AllNPC").Find("Viewport").Find("Content");
            obj.transform.localScale = new Vector3(1, 1, 1);

            obj.transform.localPosition = new Vector3(100 + 200 * i, 25, 0);
        }
    }
    void UpdateShow()
    {
        //刷新
        if (MainLoad.isUpdateHaoMenTrade)
        {
            // The flag is cleared before rebuilding, so the trade list is rebuilt once per request
            // and not every frame.
            MainLoad.isUpdateHaoMenTrade = false;
            HaomenTrade = new List<int>();
            for (int i = 0; i < MainLoad.HaoMenTrade_now.Count; i++)
            {
                if (transform.parent.GetComponent<HaoMenPanel>().HaoMenID_Click == int.Parse(MainLoad.HaoMenTrade_now[i][0]))
                {
                    HaomenTrade.Add(i);
                }
            }
            for (int i = 0; i < transform.Find("AllTrade").Find("Viewport").Find("Content").childCount; i++)
            {
                Destroy(transform.Find("AllTrade").Find("Viewport").Find("Content").GetChild(i).gameObject);
            }


            // Height is 10 plus 120 per trade, with rows at y = -70, -190 and so on. Two trades
            // give 250 units.
            transform.Find("AllTrade").Find("Viewport").Find("Content").GetComponent<RectTransform>().SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, 10 + 120*HaomenTrade.Count);


            for (int i = 0; i < HaomenTrade.Count; i++)
            {
                GameObject obj = (GameObject)Instantiate(Resources.Load("PerHaoMenTrade"));
                // Each row is named after its index in HaoMenTrade_now, not after its position in
                // this list.
                obj.name = HaomenTrade[i].ToString();
                obj.transform.parent = transform.Find("AllTrade").Find("Viewport").Find("Content");
                obj.transform.localScale = new Vector3(1, 1, 1);

                obj.transform.localPosition = new Vector3(0, -70-120*i, 0);
            }

        }





    }
    void CancelBT()
    {

        MainLoad.UIAudioID = 1;
        // PanelA is re-enabled before this panel hides itself, returning to the family list.
        transform.parent.Find("PanelA").gameObject.SetActive(true);
        gameObject.SetActive(false);
    }


}
