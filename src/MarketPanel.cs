/*
 * Shows a market-hosting dialog that slides in from above and updates its buttons every frame
 * against a cooldown. It starts a market either directly or after a rewarded ad. Starting a market
 * stores the current time in MainLoad.PerData[15] and the duration in days in PerData[11]. It also
 * grants experience, reports task 6, queues a tip, flags a save and clears
 * MainLoad.isOpenMarketPanel. The cooldown test in the per-frame refresh and in HostBT reads that
 * same stored time, so one value drives both the button state and whether hosting is allowed.
 */
using System;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;



public class MarketPanel : MonoBehaviour
{

    void Start()
    {
        this.transform.Find("HostBT").GetComponent<Button>().onClick.AddListener(delegate () {
            HostBT();
        });

        this.transform.Find("DoubleBT").GetComponent<Button>().onClick.AddListener(delegate () {
            DoubleBT();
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
        // The panel starts 500 units above and eases back to 0 over 0.3 s with OutBack. OnEnable
        // runs on every activation, while Start runs only once, so the drop-in replays each time
        // the panel is reopened.
        this.transform.DOLocalMoveY(0, 0.3f).SetEase(Ease.OutBack);

    }
    /*-------------------------------------------------------------
                                Update函数
    -------------------------------------------------------------*/
    void Update()
    {
        // The refresh runs before the ad check on every frame, and both read only MainLoad state.
        // The panel therefore reacts to a cooldown ending or an ad closing without any event.
        updateShow();
        updateADGet();
    }


    /*-------------------------------------------------------------
                                    数据初始化
    -------------------------------------------------------------*/
    //数据初始化
    void initShow()
    {
        this.transform.Find("Title").GetComponent<Text>().text = "组织集市";
        this.transform.Find("Days").GetComponent<Text>().text = "持续时间：@天".Replace("@", MainLoad.PerMarketDays.ToString());
        this.transform.Find("TipA").GetComponent<Text>().text = "(店铺生意速度加倍)";
        // The double button shows twice the base duration, which is the value the ad reward writes
        // into PerData[11].
        this.transform.Find("DoubleBT").Find("Text").GetComponent<Text>().text = "持续@天".Replace("@", (MainLoad.PerMarketDays * 2).ToString());
    }

    /*-------------------------------------------------------------
                              刷新界面
    -------------------------------------------------------------*/
    //刷新界面
    void updateShow()
    {
        // Duration() makes the gap absolute, so a stored time in the future also counts toward the
        // cooldown. Example: with TimeCD_Market 2 and a market started 3 hours ago, 3 >= 2 selects
        // the ready branch.
        if ((DateTime.Now - Convert.ToDateTime(MainLoad.PerData[15])).Duration().TotalHours >= MainLoad.TimeCD_Market) //如果时间足够
        {
            // Each write is guarded by a comparison, so the UI changes only when its state
            // actually differs, since this runs every frame.
            if (this.transform.Find("HostBT").Find("Text").GetComponent<Text>().text != "组织")
            {
                this.transform.Find("HostBT").Find("Text").GetComponent<Text>().text = "组织";
            }
            if (this.transform.Find("DoubleBT").gameObject.activeSelf == false)
            {
                this.transform.Find("DoubleBT").gameObject.SetActive(true);
            }

            if (this.transform.Find("HostBT").Find("BTBack").gameObject.activeSelf == true)
            {
                this.transform.Find("HostBT").Find("BTBack").gameObject.SetActive(false);
            }
            // When the market is ready, HostBT moves to x = -150 to make room for the now visible
            // DoubleBT. Its y is kept unchanged.
            if (this.transform.Find("HostBT").localPosition != new Vector3(-150, this.transform.Find("HostBT").localPosition.y, 0))
            {
                this.transform.Find("HostBT").localPosition = new Vector3(-150, this.transform.Find("HostBT").localPosition.y, 0);
            }


        }
        else
        {
            if (this.transform.Find("HostBT").Find("BTBack").gameObject.activeSelf == false)
            {
                this.transform.Find("HostBT").Find("BTBack").gameObject.SetActive(true);
            }

            // Remaining minutes are the cooldown in minutes minus the elapsed minutes, rounded by
            // "f0". Example: TimeCD_Market 2 with 30 minutes elapsed gives 120 - 30 = 90.
            if (this.transform.Find("HostBT").Find("Text").GetComponent<Text>().text != "@分钟后组织".Replace("@", (MainLoad.TimeCD_Market * 60 - (DateTime.Now - Convert.ToDateTime(MainLoad.PerData[15])).Duration().TotalMinutes).ToString("f0")))
            {
                this.transform.Find("HostBT").Find("Text").GetComponent<Text>().text = "@分钟后组织".Replace("@", (MainLoad.TimeCD_Market * 60 - (DateTime.Now - Convert.ToDateTime(MainLoad.PerData[15])).Duration().TotalMinutes).ToString("f0"));
            }
            // DoubleBT is hidden during the cooldown, so HostBT is centred at x = 0.
            if (this.transform.Find("HostBT").localPosition != new Vector3(0, this.transform.Find("HostBT").localPosition.y, 0))
            {
                this.transform.Find("HostBT").localPosition = new Vector3(0, this.transform.Find("HostBT").localPosition.y, 0);
            }
            
            if (this.transform.Find("DoubleBT").gameObject.activeSelf == true)
            {
                this.transform.Find("DoubleBT").gameObject.SetActive(false);
            }
        }
    }
    /*-------------------------------------------------------------
                                广告获取更新
    -------------------------------------------------------------*/
    void updateADGet()
    {
        // The reward needs the ad closed and finished, with ADGet_ID 5, the id that DoubleBT sets.
        // Clearing isFinshAD first stops the reward from being granted again on a later frame.
        if (MainLoad.isCloseAD == true && MainLoad.isFinshAD == true && MainLoad.ADGet_ID == 5)
        {
            MainLoad.isFinshAD = false;
            MainLoad.PerData[15] = System.DateTime.Now.ToString();
            // The ad path writes twice the base duration, whereas HostBT writes the base duration.
            MainLoad.PerData[11] = (MainLoad.PerMarketDays * 2).ToString();
            FormulaData.AddExp(MainLoad.EXPForAct[9]);
            FormulaData.TaskFinish("6");
            MainLoad.TipShow.Add(new List<string> { "0", "进入集市状态，经验值+@".Replace("@", MainLoad.EXPForAct[9].ToString()) });
            MainLoad.isSaveData = true;
            MainLoad.isOpenMarketPanel = false;
        }
        // This must run after the reward check, because clearing isCloseAD ends the reward window.
        // It also acknowledges ads started with any other ADGet_ID.
        if (MainLoad.isCloseAD == true)
        {
            MainLoad.isCloseAD = false;
            ByteDance.Union.Singeton<ADShow>.Instance.FunctionDispatch("1");
        }
    }

    /*-------------------------------------------------------------
                                按钮点击事件
     -------------------------------------------------------------*/
    //组织
    void HostBT()
    {
        MainLoad.UIAudioID = 1;
        // This repeats the cooldown test from updateShow, so a click during the cooldown only
        // queues a warning tip.
        if ((DateTime.Now - Convert.ToDateTime(MainLoad.PerData[15])).Duration().TotalHours >= MainLoad.TimeCD_Market)
        {
            MainLoad.PerData[15] = System.DateTime.Now.ToString();
            MainLoad.PerData[11] = MainLoad.PerMarketDays.ToString();
            FormulaData.AddExp(MainLoad.EXPForAct[9]);
            FormulaData.TaskFinish("6");
            MainLoad.TipShow.Add(new List<string> { "0", "进入集市状态，经验值+@".Replace("@", MainLoad.EXPForAct[9].ToString()) });
            MainLoad.isSaveData = true;
            MainLoad.isOpenMarketPanel = false;
        }
        else
        {
            MainLoad.TipShow.Add(new List<string> { "1", "等一会才能组织集市哦！" });
        }
    }
    //翻倍
    void DoubleBT()
    {
        MainLoad.UIAudioID = 1;
        MainLoad.ADGet_ID = 5;
        // This only requests the ad. The reward is applied later by updateADGet once MainLoad
        // reports the ad closed and finished.
        ByteDance.Union.Singeton<ADShow>.Instance.FunctionDispatch("2");             //显示广告
    }
}
