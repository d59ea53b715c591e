/*
 * Runs three top-bar buttons. It wires their clicks and sets their labels once, then every frame
 * shows or hides their badges from values held in MainLoad. The click handlers open nothing
 * themselves: each one only sets MainLoad fields (a sound id, an open flag or a queued tip), and
 * only once MainLoad.GuidOrder reaches 17. Fixed indexes into MainLoad.PerData tie this class to
 * that array's layout.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class AllTopBT : MonoBehaviour
{
    
    void Start()
    {
        // Children are found by name, so the hierarchy must hold DaySignBT, MarketBT and
        // DouXishuaiBT, each with a Text child, and the last two also with a Tip child.
        transform.Find("DaySignBT").GetComponent<Button>().onClick.AddListener(() =>
        {
            DaySignBT();
        });
        transform.Find("MarketBT").GetComponent<Button>().onClick.AddListener(() =>
        {
            MarketBT();
        });
        transform.Find("DouXishuaiBT").GetComponent<Button>().onClick.AddListener(() =>
        {
            DouXishuaiBT();
        });

        initShow();
    }

    // Update is called once per frame
    void Update()
    {
        // Runs every frame. Each badge is toggled only when its current state differs from the
        // wanted one, so SetActive is not called again and again.
        UpdateShow();
    }

    /// <summary>
    /// 初始化显示
    /// </summary>
    void initShow()
    {
        transform.Find("DaySignBT").Find("Text").GetComponent<Text>().text = "签到";
        transform.Find("MarketBT").Find("Text").GetComponent<Text>().text = "集市";
        transform.Find("DouXishuaiBT").Find("Text").GetComponent<Text>().text = "斗蟋蟀";
    }
    /// <summary>
    /// 更新按钮提示
    /// </summary>
    void UpdateShow()
    {
        //更新集市按钮提示
        System.DateTime t1 = System.DateTime.Now;
        // PerData[15] must parse as a date. Duration makes the gap absolute, so a stored time in
        // the future counts the same as one in the past. Example: 3.5 hours apart with
        // TimeCD_Market at 3 shows the Tip.
        System.TimeSpan t2 = t1.Subtract(System.Convert.ToDateTime(MainLoad.PerData[15]));
        t2 = t2.Duration();
        if (t2.TotalHours >= MainLoad.TimeCD_Market)
        {
            if (!transform.Find("MarketBT").Find("Tip").gameObject.activeSelf)
            {
                transform.Find("MarketBT").Find("Tip").gameObject.SetActive(true);
            }
        }
        else
        {
            if (transform.Find("MarketBT").Find("Tip").gameObject.activeSelf)
            {
                transform.Find("MarketBT").Find("Tip").gameObject.SetActive(false);
            }
        }
        //更新每日签到按钮提示
        if (MainLoad.PerData[9] == System.DateTime.Now.Year.ToString() + "|" + System.DateTime.Now.Month.ToString() + "|" + System.DateTime.Now.Day.ToString())
        {
            // PerData[9] is compared with today's date built as year|month|day with no zero
            // padding. On a match the whole sign-in button is hidden, not just a badge, and it
            // comes back once the date no longer matches.
            if (transform.Find("DaySignBT").gameObject.activeSelf)
            {
                transform.Find("DaySignBT").gameObject.SetActive(false);
            }
        }
        else
        {
            if (!transform.Find("DaySignBT").gameObject.activeSelf)
            {
                transform.Find("DaySignBT").gameObject.SetActive(true);
            }
        }
        //更新斗蟋蟀按钮数据
        if (int.Parse(MainLoad.PerData[8]) > 0)
        {
            // The fight badge needs both a positive PerData[8] and at least MainLoad.PerXiaZhu
            // coins as reported by FormulaData.CoinsBiJiao. Failing either check hides it.
            if (FormulaData.CoinsBiJiao() >= MainLoad.PerXiaZhu)
            {
                if (!transform.Find("DouXishuaiBT").Find("Tip").gameObject.activeSelf)
                {
                    transform.Find("DouXishuaiBT").Find("Tip").gameObject.SetActive(true);
                }
            }
            else
            {
                if (transform.Find("DouXishuaiBT").Find("Tip").gameObject.activeSelf)
                {
                    transform.Find("DouXishuaiBT").Find("Tip").gameObject.SetActive(false);
                }
            }
        }
        else
        {
            if (transform.Find("DouXishuaiBT").Find("Tip").gameObject.activeSelf)
            {
                transform.Find("DouXishuaiBT").Find("Tip").gameObject.SetActive(false);
            }
        }


    }




    //按钮事件
    #region
    /// <summary>
    /// 每日签到按钮
    /// </summary>
    void DaySignBT()
    {
        // Below 17 the click is ignored without setting the sound id.
        if (MainLoad.GuidOrder >= 17)
        {
            MainLoad.UIAudioID = 1;
            MainLoad.isOpenSignPanel = true;
        }
    }
    /// <summary>
    /// 集市按钮
    /// </summary>
    void MarketBT()
    {
        if (MainLoad.GuidOrder >= 17)
        {
            MainLoad.UIAudioID = 1;
            // A positive PerData[11] refuses the open and queues a message tagged "1", the tag the
            // refusal messages in these panels use; success messages use "0".
            if (int.Parse(MainLoad.PerData[11]) <= 0)
            {
                MainLoad.isOpenMarketPanel = true;
            }
            else
            {
                MainLoad.TipShow.Add(new List<string> { "1", "目前已是集市状态！" });
            }
            
        }
    }
    /// <summary>
    /// 斗蟋蟀按钮
    /// </summary>
    void DouXishuaiBT()
    {
        if (MainLoad.GuidOrder >= 17)
        {
            MainLoad.UIAudioID = 1;
            MainLoad.isOpenXishuaiPanel = true;
        }
    }
    #endregion
}
