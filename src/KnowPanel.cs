/*
 * Drives the foresight panel. It shows the level from PerData[10], plus the upgrade cost and day
 * span that FormulaData.KnowCostDay returns for that level. It also shows a scrolling list with
 * one PerKnow prefab per entry of MainLoad.KnowData_now. The list is rebuilt in Update only when
 * isUpdateKnowData is set, which Start sets once so the first frame builds it. Upgrading pays the
 * cost out of PerData[1], raises the level, refreshes the labels and requests a save.
 */
using UnityEngine;
using UnityEngine.UI;
using Random = System.Random;
using System;
using UnityEngine.SceneManagement;
using DG.Tweening;

public class KnowPanel : MonoBehaviour
{
    private GameObject PerKnowA;
    void Awake()
    {
        //初始化数据
        AwakeData();
    }
    // Start is called before the first frame update
    void Start()
    {
        //逻辑按钮指定
        {
            transform.Find("UpBT").GetComponent<Button>().onClick.AddListener(() => { UpBT(); });
        }
        //初始化数据
        initData();

        //初始化显示
        initShow();
    }

    // Update is called once per frame
    void Update()
    {
        UpdateShow();
    }
    void OnEnable()
    {
        transform.localPosition = new Vector3(0, 500f, 0);
        //初始化数据
        OnEnableData();
        //初始化显示
        OnEnableShow();
        //动态效果
        transform.DOLocalMoveY(0, 0.3f).SetEase(Ease.OutSine);
    }
    private void AwakeData()
    {
        // Loaded once in Awake and reused as the template for every list row.
        PerKnowA = (GameObject)Resources.Load("PerKnow");
    }
    private void initData()
    {
        MainLoad.isUpdateKnowData = true;
    }

    //初始化显示
    private void initShow()
    {
        {
            transform.Find("Title").GetComponent<Text>().text = "预知";
            transform.Find("TipA").GetComponent<Text>().text = "未来即将发生的事件";
            transform.Find("UpBT").Find("Text").GetComponent<Text>().text = "升级";
            transform.Find("LvMaxTip").GetComponent<Text>().text = "(已满级)";
        }
    }
    /// <summary>
    /// Resets PerData[13] to "0" each time the panel opens; UpBT does the same after an upgrade.
    /// </summary>
    void OnEnableData()
    {
        //界面的初始化，将数值全部重制
        MainLoad.PerData[13] = "0";
    }
    void OnEnableShow()
    {
        transform.Find("UpBT").Find("Memory").Find("Num").GetComponent<Text>().text = FormulaData.KnowCostDay(int.Parse(MainLoad.PerData[10]))[0].ToString();
        transform.Find("Lv").GetComponent<Text>().text = "等级：@".Replace("@", MainLoad.PerData[10]);
        transform.Find("DayNum").GetComponent<Text>().text = "预知未来：@天".Replace("@", FormulaData.KnowCostDay(int.Parse(MainLoad.PerData[10]))[1].ToString());
        // BTBack under the upgrade button is hidden when PerData[1] covers the cost at the current
        // level and shown otherwise.
        if (int.Parse(MainLoad.PerData[1]) >= FormulaData.KnowCostDay(int.Parse(MainLoad.PerData[10]))[0]) {
            transform.Find("UpBT").Find("BTBack").gameObject.SetActive(false);
        } else {
            transform.Find("UpBT").Find("BTBack").gameObject.SetActive(true);
        }
        // At KnowLvMax or above, the upgrade button is hidden and the max-level tip is shown
        // instead.
        if (int.Parse(MainLoad.PerData[10]) < MainLoad.KnowLvMax) {
            transform.Find("UpBT").gameObject.SetActive(true);
            transform.Find("LvMaxTip").gameObject.SetActive(false);
        } else {
            transform.Find("UpBT").gameObject.SetActive(false);
            transform.Find("LvMaxTip").gameObject.SetActive(true);
        }
    }
    void UpdateShow()
    {
        if (MainLoad.isUpdateKnowData) {
            MainLoad.isUpdateKnowData = false;
            for (int i = 0; i < transform.Find("AllKnows").Find("Viewport").Find("Content").childCount; i++) {
                Destroy(transform.Find("AllKnows").Find("Viewport").Find("Content").GetChild(i).gameObject);
            }
            // Content height is 10 plus 120 per entry, and row i sits at y = -60 - 120i; e.g. 3
            // entries give a height of 370 with rows at -60, -180 and -300.
            transform.Find("AllKnows").Find("Viewport").Find("Content").GetComponent<RectTransform>().SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, 10 + 120 * MainLoad.KnowData_now.Count);
            for (int i = 0; i < MainLoad.KnowData_now.Count; i++) {
                GameObject knowStyle = Instantiate(PerKnowA);
                // Each row is named by its index in KnowData_now.
                knowStyle.name = i.ToString();
                knowStyle.transform.parent = transform.Find("AllKnows").Find("Viewport").Find("Content");
                knowStyle.transform.localScale = new(1, 1, 1);
                knowStyle.transform.localPosition = new(0, -60-120*i, 0);
            }
        }
    }
    void UpBT()
    {
        MainLoad.UIAudioID = 1;
        // Checks the level cap and the balance again, so a click while BTBack is shown still fails
        // with a tip.
        if (int.Parse(MainLoad.PerData[10]) < MainLoad.KnowLvMax && int.Parse(MainLoad.PerData[1]) >= FormulaData.KnowCostDay(int.Parse(MainLoad.PerData[10]))[0]) {
            MainLoad.PerData[1] = (int.Parse(MainLoad.PerData[1]) - FormulaData.KnowCostDay(int.Parse(MainLoad.PerData[10]))[0]).ToString();
            MainLoad.PerData[10] = (int.Parse(MainLoad.PerData[10]) + 1).ToString();
            FormulaData.CreatKnowData(1);
            FormulaData.AddExp(MainLoad.EXPForAct[11]);
            FormulaData.TaskFinish("3");
            MainLoad.TipShow.Add(new() { "0", "等级+1，经验值+@".Replace("@", MainLoad.EXPForAct[11].ToString()) });
            // Labels are only set on enable, so they are refreshed here to show the new level and
            // its next cost.
            OnEnableShow();
            MainLoad.PerData[13] = "0";
            MainLoad.isSaveData = true;
        } else {
            if (int.Parse(MainLoad.PerData[10]) >= MainLoad.KnowLvMax) {
                MainLoad.TipShow.Add(new() { "1", "预知等级已达上限！" });
            } else {
                MainLoad.TipShow.Add(new() { "1", "记忆碎片不足！" });
            }
        }
    }
}
