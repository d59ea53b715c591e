/*
 * Plays out the fight between the two crickets frame by frame and decides the winner from where
 * they end up. On each enable, both start 80 units from centre and walk toward each other. They
 * then move together left or right through a random number of phases, with random turns tweened at
 * the start of each phase. When the phases are done, the position of cricket 0 decides the result,
 * which is written to XiShuaiPanel.XiShuaiID_ShengLi. MainLoad.isNoClose stays true from enable
 * until EndBattle opens PanelC.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
public class XiShuaiPanelB : MonoBehaviour
{
    /// <summary>
    /// The entries alternate between +2 and -2, so the starting direction is an even pick of 2
    /// units per frame one way or the other.
    /// </summary>
    List<int> dirctionData = new List<int>() { 2, -2, 2, -2, 2, -2, 2, -2, 2, -2, 2, -2, 2, -2, 2, -2, 2, -2, 2, -2, 2, -2, 2, -2, 2, -2, 2, -2, 2, -2 };
    /// <summary>
    /// Pool for the number of movement phases; every entry is 2, 3 or 4.
    /// </summary>
    List<int> battleTimeData = new List<int>() { 2, 3, 4, 2, 4, 3, 3, 4, 2, 4, 2, 3, 4, 4, 2, 3, 3, 4, 2, 3, 3, 4, 4, 2, 3, 3, 4, 3, 2, 3, 4, 3, 2, 2, 4, 3, 2, 3, 4, 3, 2, 3, 4, 4, 3, 2, 2, 3, 3, 4, 4, 3, 2, 4, 3, 2, 4, 3, 4, 2 };
    int changeStateCD;
    int dirction;
    int battleTime_now;
    int battleTimeAll;
    int StartCD;
    int Rjiaodu;
    string zhuanBID;
    int battleTimeIndex;
    Animator Xishuai0;
    Animator Xishuai1;
    /// <summary>
    /// The animators are cached in Awake because OnEnable, which sets their StateID, runs before
    /// Start on the first activation.
    /// </summary>
    void Awake()
    {
        AwakeData();
    }
    void Start()
    {
        initShow();
    }
    void OnEnable()
    {
        transform.localPosition = new Vector3(0, 500f, 0);//进场
        OnEnableData();//数据
        OnEnableShow();//显示
        transform.DOLocalMoveY(0, 0.3f).SetEase(Ease.OutBack, 1f);
    }
    void Update()
    {
        updateShow();
    }
    void AwakeData()
    {
        Xishuai0 = transform.Find("AllXiShuai").Find("0").Find("body").GetComponent<Animator>();
        Xishuai1 = transform.Find("AllXiShuai").Find("1").Find("body").GetComponent<Animator>();
    }
    void initShow()
    {
        transform.Find("Title").GetComponent<Text>().text = "蟋蟀角斗中...";
        transform.Find("AllXiShuai").Find("0").Find("Tip").GetComponent<Text>().text = MainLoad.XiShuaiName[0];
        transform.Find("AllXiShuai").Find("1").Find("Tip").GetComponent<Text>().text = MainLoad.XiShuaiName[1];
    }
    void OnEnableData()
    {
        Xishuai0.SetInteger("StateID", 1);
        Xishuai1.SetInteger("StateID", 1);
        MainLoad.isNoClose = true;
        StartCD = 0;
        changeStateCD = 0;
        dirction = dirctionData[TrueRandom.GetRanom(dirctionData.Count)];
        battleTime_now = 0;
        battleTimeAll = battleTimeData[TrueRandom.GetRanom(battleTimeData.Count)];
    }
    void OnEnableShow()
    {
        transform.Find("AllXiShuai").Find("0").DORotate(new Vector3(0, 0, 0), 0, RotateMode.Fast);
        transform.Find("AllXiShuai").Find("1").DORotate(new Vector3(0, 0, 0), 0, RotateMode.Fast);
        transform.Find("AllXiShuai").Find("0").localPosition = new Vector3(-80f, 0, 0);
        transform.Find("AllXiShuai").Find("1").localPosition = new Vector3(80f, 0, 0);
        transform.Find("AllXiShuai").Find("0").Find("body").Find("DeadTip").gameObject.SetActive(false);
        transform.Find("AllXiShuai").Find("1").Find("body").Find("DeadTip").gameObject.SetActive(false);
    }
    void updateShow()
    {
        // During the approach, 37 frames of 2 units each carry cricket 0 from -80 to -6 and
        // cricket 1 from 80 to 6, so the fight begins with them 12 units apart.
        if (StartCD < 37)
        {
            StartCD++;
            transform.Find("AllXiShuai").Find("0").localPosition = transform.Find("AllXiShuai").Find("0").localPosition + new Vector3(2f, 0, 0);
            transform.Find("AllXiShuai").Find("1").localPosition = transform.Find("AllXiShuai").Find("1").localPosition + new Vector3(-2f, 0, 0);
        }
        else
        {
            if (changeStateCD > 0)
            {
                changeStateCD--;
                // Both crickets get the same offset, so they stay 12 apart and only the pair
                // drifts.
                transform.Find("AllXiShuai").Find("0").localPosition = transform.Find("AllXiShuai").Find("0").localPosition + new Vector3(dirction, 0, 0);
                transform.Find("AllXiShuai").Find("1").localPosition = transform.Find("AllXiShuai").Find("1").localPosition + new Vector3(dirction, 0, 0);
            }
            else
            {
                // Starts a new phase. The first phase lasts GetRanom(30) + 40 frames and later
                // ones last GetRanom(40) + 80. The direction is flipped after the turn, so the
                // first phase moves opposite to the pick made in OnEnableData. Example: pick -2,
                // flipped to +2, and 50 frames take cricket 0 from -6 to 94. Flipped to -2, 90
                // frames take it to -86. With battleTimeAll at 2 it ends below zero, so cricket 1
                // wins.
                if (battleTime_now < battleTimeAll)
                {
                    if (battleTime_now <= 0)
                    {
                        changeStateCD = TrueRandom.GetRanom(30) + 40;
                    }
                    else
                    {
                        changeStateCD = TrueRandom.GetRanom(40) + 80;
                    }
                    Xuanzhuan();
                    dirction = -dirction;
                    battleTime_now++;
                }
                else if (battleTime_now == battleTimeAll)
                {
                    battleTime_now++;
                    // Only cricket 0's x is tested, and exactly zero counts as a win for cricket
                    // 1. In both outcomes the animators go to StateID 0, and DOKill stops any
                    // rotation that is still tweening.
                    if (transform.Find("AllXiShuai").Find("0").localPosition.x > 0)
                    {
                        transform.Find("AllXiShuai").Find("0").Find("body").Find("DeadTip").gameObject.SetActive(false);
                        transform.Find("AllXiShuai").Find("1").Find("body").Find("DeadTip").gameObject.SetActive(true);
                        transform.parent.GetComponent<XiShuaiPanel>().XiShuaiID_ShengLi = 0;
                        Xishuai0.SetInteger("StateID", 0);
                        Xishuai1.SetInteger("StateID", 0);
                        transform.Find("AllXiShuai").Find("0").DOKill();
                        transform.Find("AllXiShuai").Find("1").DOKill();
                        MainLoad.isSaveData = true;
                        // EndBattle runs after one second. battleTime_now is now past
                        // battleTimeAll, so this branch does not run again each frame.
                        Invoke("EndBattle", 1f);
                    }
                    else
                    {
                        transform.Find("AllXiShuai").Find("0").Find("body").Find("DeadTip").gameObject.SetActive(true);
                        transform.Find("AllXiShuai").Find("1").Find("body").Find("DeadTip").gameObject.SetActive(false);
                        transform.parent.GetComponent<XiShuaiPanel>().XiShuaiID_ShengLi = 1;
                        Xishuai0.SetInteger("StateID", 0);
                        Xishuai1.SetInteger("StateID", 0);
                        transform.Find("AllXiShuai").Find("0").DOKill();
                        transform.Find("AllXiShuai").Find("1").DOKill();
                        MainLoad.isSaveData = true;
                        Invoke("EndBattle", 1f);
                    }
                }
            }
        }
    }
    /// <summary>
    /// Rotates one randomly chosen cricket to an angle of GetRanom(60) - 30 over 2 seconds. The
    /// other cricket is recorded in zhuanBID so that zhuanB turns it to the same angle one second
    /// later.
    /// </summary>
    void Xuanzhuan()
    {
        Rjiaodu = TrueRandom.GetRanom(60) - 30;
        if (TrueRandom.GetRanom(100) < 50)
        {
            transform.Find("AllXiShuai").Find("0").DORotate(new Vector3(0, 0, Rjiaodu), 2f, RotateMode.Fast);
            zhuanBID = "1";
        }
        else
        {
            transform.Find("AllXiShuai").Find("1").DORotate(new Vector3(0, 0, Rjiaodu), 2f, RotateMode.Fast);
            zhuanBID = "0";
        }
        Invoke("zhuanB", 1);
    }
    void zhuanB()
    {
        transform.Find("AllXiShuai").Find(zhuanBID).DORotate(new Vector3(0, 0, Rjiaodu), 2f, RotateMode.Fast);
    }
    /// <summary>
    /// Clears isNoClose and hands control to the sibling PanelC, which reads XiShuaiID_ShengLi in
    /// its own OnEnable.
    /// </summary>
    void EndBattle()
    {
        MainLoad.isNoClose = false;
        transform.parent.Find("PanelC").gameObject.SetActive(true);
        gameObject.SetActive(false);
    }
}
