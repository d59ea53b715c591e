/*
 * Runs the task panel. It lists the current tasks from MainLoad.TaskData_now and sums their coin
 * and memory rewards. Once every task is done, the player can claim the total once, either
 * directly or tripled after an ad. Refreshing the list also goes through an ad and is capped per
 * day by PerData[5] against TaskNumMaxDay. Ad results arrive through the shared MainLoad flags
 * isCloseAD, isFinshAD and ADGet_ID, which Update polls. Each successful claim or refresh ends in
 * updateTask, which regenerates the tasks and redraws the panel.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using ByteDance.Union;

public class TaskPanel : MonoBehaviour
{
    // Start is called before the first frame update
    private GameObject TaskA;
    /// <summary>
    /// coinsNum and MemoryNum hold the totals computed by AllTaskShow; both claim paths pay them
    /// out, so they must be recomputed whenever the task list changes.
    /// </summary>
    int coinsNum;
    int MemoryNum;
    /// <summary>
    /// Set by OnEnableShow and checked by both claim buttons.
    /// </summary>
    bool isFnish;
    void Start()
    {
        transform.Find("UpdateBT").GetComponent<Button>().onClick.AddListener(delegate (){
            UpdateBT();
        });
        transform.Find("GetAward").GetComponent<Button>().onClick.AddListener(delegate (){
            GetAwardBT();
        });
        transform.Find("DoubleBT").GetComponent<Button>().onClick.AddListener(delegate (){
            DoubleBT();
        });
        initShow();
    }

    private void OnEnable()
    {
        transform.localPosition = new Vector3(0f, 500f, 0f);
        // On first activation Unity calls OnEnable before Start, so this first pass runs before
        // initShow has built the rows or the reward totals.
        OnEnableShow();
        transform.DOLocalMoveY(0f, 0.3f).SetEase(Ease.OutBack, 1f);
    }

    // Update is called once per frame
    void Update()
    {
        updateADGet();
    }

    /* 初始化显示 */
    void initShow()
    {
        transform.Find("Title").GetComponent<Text>().text = "任务";
        transform.Find("UpdateBT").Find("Text").GetComponent<Text>().text = "刷新";
        transform.Find("DoubleBT").Find("Text").GetComponent<Text>().text = "3倍";
        // TaskA must be loaded before AllTaskShow, which instantiates it once per task row.
        TaskA = (GameObject)Resources.Load("PerTask");
        AllTaskShow();
        UpdateNumShow();
    }

    /* 打开时刷新显示 */
    void OnEnableShow()
    {
        UpdateNumShow();
        isFnish = true;
        // A task counts as done when column 2 reaches column 1; the first unfinished task clears
        // isFnish and ends the scan.
        for (int i = 0; i < MainLoad.TaskData_now.Count; i++)
        {
            if (int.Parse(MainLoad.TaskData_now[i][2]) < int.Parse(MainLoad.TaskData_now[i][1]))
            {
                isFnish = false;
                break;
            }
        }
        // Column 5 of the first task is the claimed flag for the whole set; "0" means not yet
        // claimed.
        if (MainLoad.TaskData_now[0][5] == "0")
        {
            transform.Find("GetAward").Find("Text").GetComponent<Text>().text = "领取";
            if (isFnish)
            {
                if (transform.Find("GetAward").Find("BTBack").gameObject.activeSelf)
                {
                    transform.Find("GetAward").Find("BTBack").gameObject.SetActive(false);
                }
                // When claimable, the claim button shifts left to x=-140 to make room for the
                // triple button. In every other state it sits at x=0 and the triple button is
                // hidden.
                transform.Find("GetAward").localPosition = new Vector3(-140f, transform.Find("GetAward").localPosition.y, 0f);
                transform.Find("DoubleBT").gameObject.SetActive(true);
            }
            else
            {
                if (!transform.Find("GetAward").Find("BTBack").gameObject.activeSelf)
                {
                    transform.Find("GetAward").Find("BTBack").gameObject.SetActive(true);
                }
                transform.Find("GetAward").localPosition = new Vector3(0f, transform.Find("GetAward").localPosition.y, 0f);
                transform.Find("DoubleBT").gameObject.SetActive(false);
            }
        }
        else
        {
            transform.Find("GetAward").Find("Text").GetComponent<Text>().text = "已领取";
            if (!transform.Find("GetAward").Find("BTBack").gameObject.activeSelf)
            {
                transform.Find("GetAward").Find("BTBack").gameObject.SetActive(true);
            }
            transform.Find("GetAward").localPosition = new Vector3(0f, transform.Find("GetAward").localPosition.y, 0f);
            transform.Find("DoubleBT").gameObject.SetActive(false);
        }
    }

    /* 更新任务数据 */
    void UpdateTaskData()
    {
        FormulaData.CreatTaskData(1);
    }

    /* 更新刷新显示 */
    void UpdateNumShow()
    {
        // PerData[5] counts today's refreshes, and the refresh button is greyed once it reaches
        // TaskNumMaxDay. The label reads, for example, "2/5" with two of five used.
        if (int.Parse(MainLoad.PerData[5]) < MainLoad.TaskNumMaxDay)
        {
            if (transform.Find("UpdateBT").Find("BTBack").gameObject.activeSelf)
            {
                transform.Find("UpdateBT").Find("BTBack").gameObject.SetActive(false);
            }
        }
        else
        {
            if (!transform.Find("UpdateBT").Find("BTBack").gameObject.activeSelf)
            {
                transform.Find("UpdateBT").Find("BTBack").gameObject.SetActive(true);
            }
        }
        transform.Find("UpdateNum").GetComponent<Text>().text = "今日刷新次数：@/$".Replace("@", MainLoad.PerData[5]).Replace("$", MainLoad.TaskNumMaxDay.ToString());
    }

    /* 任务列表显示 */
    void AllTaskShow()
    {
        // Destroy is deferred to the end of the frame, so the old rows stay counted while this
        // loop removes them by index.
        for (int i = 0; i < transform.Find("AllTask").childCount; i++)
        {
            Destroy(transform.Find("AllTask").GetChild(i).gameObject);
        }
        for (int i = 0; i < MainLoad.TaskData_now.Count; i++)
        {
            GameObject Task = (GameObject)Instantiate(TaskA);
            Task.name = i.ToString();
            Task.transform.parent = transform.Find("AllTask");
            Task.transform.localScale = new Vector3(1f, 1f, 1f);
            // Rows step 140 units down from y=-70: row 0 at -70, row 1 at -210, row 2 at -350.
            Task.transform.localPosition = new Vector3(0f, -70 - 140 * i, 0f);
        }
        coinsNum = 0; MemoryNum = 0;
        for (int i = 0; i < MainLoad.TaskData_now.Count; i++)
        {
            // Column 3 is coins and column 4 is memory; tasks worth 100 and 50 coins give coinsNum
            // 150.
            coinsNum += int.Parse(MainLoad.TaskData_now[i][3]);
            MemoryNum += int.Parse(MainLoad.TaskData_now[i][4]);
        }
        transform.Find("Conis").Find("Num").GetComponent<Text>().text = FormulaData.ShowNumDanwei(coinsNum);
        transform.Find("Memory").Find("Num").GetComponent<Text>().text = MemoryNum.ToString();
    }

    /* 看广告 */
    void updateADGet()
    {
        // isFinshAD is cleared first so that one finished ad pays out only once. This check must
        // run before isCloseAD is cleared below; otherwise the reward would be skipped.
        if (MainLoad.isCloseAD && MainLoad.isFinshAD)
        {
            MainLoad.isFinshAD = false;
            if (MainLoad.ADGet_ID == 1)
            {
                updateTask();
                MainLoad.isSaveData = true;
            }
            else if (MainLoad.ADGet_ID == 2)
            {
                // The claimed flag is set before paying three times each total, so 150 coins
                // becomes 450. Memory is added directly to PerData[1].
                MainLoad.TaskData_now[0][5] = "1";
                FormulaData.AddOrRemoveCoins(coinsNum * 3, "A");
                MainLoad.PerData[1] = (int.Parse(MainLoad.PerData[1]) + MemoryNum * 3).ToString();
                FormulaData.AddExp(MainLoad.EXPForAct[18]);
                MainLoad.TipShow.Add(new List<string> { "5", MainLoad.EXPForAct[18].ToString() });
                MainLoad.TipShow.Add(new List<string> { "2", (coinsNum * 3).ToString() });
                MainLoad.TipShow.Add(new List<string> { "3", (MemoryNum * 3).ToString() });
                updateTask();
                MainLoad.isSaveData = true;
            }
        }
        // Whenever an ad has closed, finished or not, the flag is consumed here and ADShow is sent
        // "1".
        if (MainLoad.isCloseAD)
        {
            MainLoad.isCloseAD = false;
            Singeton<ADShow>.Instance.FunctionDispatch("1");
        }
    }

    /* 刷新按钮 */
    void UpdateBT()
    {
        MainLoad.UIAudioID = 1;
        // ADGet_ID records which reward the next finished ad grants: 1 refresh, 2 triple reward.
        // At today's cap the greyed button still gets the click, so no ad is shown.
        if (int.Parse(MainLoad.PerData[5]) < MainLoad.TaskNumMaxDay)
        {
            MainLoad.ADGet_ID = 1;
            Singeton<ADShow>.Instance.FunctionDispatch("2");
        }
        else
        {
            MainLoad.TipShow.Add(new List<string> { "1", "今日刷新次数已达上限！" });
        }
    }

    /* 领取按钮 */
    void GetAwardBT()
    {
        MainLoad.UIAudioID = 1;
        if (MainLoad.TaskData_now[0][5] == "0")
        {
            if (isFnish)
            {
                // Works like the ad path in updateADGet, but pays the totals once.
                MainLoad.TaskData_now[0][5] = "1";
                FormulaData.AddOrRemoveCoins(coinsNum, "A");
                MainLoad.PerData[1] = (int.Parse(MainLoad.PerData[1]) + MemoryNum).ToString();
                FormulaData.AddExp(MainLoad.EXPForAct[18]);
                MainLoad.TipShow.Add(new List<string> { "5", MainLoad.EXPForAct[18].ToString() });
                MainLoad.TipShow.Add(new List<string> { "2", coinsNum.ToString() });
                MainLoad.TipShow.Add(new List<string> { "3", MemoryNum.ToString() });
                updateTask();
                MainLoad.isSaveData = true;
            }
            else
            {
                MainLoad.TipShow.Add(new List<string> { "1", "任务未完成！"});
            }
        }
        else
        {
            MainLoad.TipShow.Add(new List<string> { "1", "奖励已领取！" });
        }
    }

    /* 领取3倍按钮 */
    void DoubleBT()
    {
        MainLoad.UIAudioID = 1;
        if (MainLoad.TaskData_now[0][5] == "0")
        {
            if (isFnish)
            {
                MainLoad.ADGet_ID = 2;
                Singeton<ADShow>.Instance.FunctionDispatch("2");
            }
            else
            {
                MainLoad.TipShow.Add(new List<string> { "1", "任务未完成！" });
            }
        }
        else
        {
            MainLoad.TipShow.Add(new List<string> { "1", "奖励已领取！" });
        }
    }

    /* 刷新任务 */
    void updateTask()
    {
        // Each call uses up one of today's refreshes, including the call after a claim. At the cap
        // it only queues a tip and leaves the tasks unchanged.
        if(int.Parse(MainLoad.PerData[5]) < MainLoad.TaskNumMaxDay)
        {
            MainLoad.PerData[5] = (int.Parse(MainLoad.PerData[5]) + 1).ToString();
            UpdateTaskData();
            UpdateNumShow();
            AllTaskShow();
            // OnEnableShow is rerun after AllTaskShow so that isFnish and the button layout match
            // the new tasks.
            OnEnableShow();
        }
        else
        {
            MainLoad.TipShow.Add(new List<string> { "1", "今日刷新次数已达上限！" });
        }
    }
}
