/*
 * Runs a reward letter panel that slides in when enabled, shows the coin reward stored in
 * MainLoad.NormalData_Now[2], and pays it once or five times after a rewarded ad. Both payout
 * paths mark NormalData_Now[3] as "1", add coins and experience, queue two tip popups and set
 * shared static MainLoad flags. The ad path is asynchronous: DoubleBT tags the request with ID 11,
 * and Update polls MainLoad's ad flags every frame to grant the reward.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using ByteDance.Union;

public class LetterPanelC : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        transform.Find("GetBT").GetComponent<Button>().onClick.AddListener(() =>
        {
            GetBT();
        });
        transform.Find("DoubleBT").GetComponent<Button>().onClick.AddListener(() =>
        {
            DoubleBT();
        });
        initShow();
    }

    private void OnEnable()
    {
        // Starts 500 units above and tweens to 0 over 0.3 s, with OutBack giving a slight
        // overshoot.
        transform.localPosition = new Vector3(0, 500, 0);
        OnEnableShow();
        transform.DOLocalMoveY(0, 0.3f).SetEase(Ease.OutBack, 1f);
    }

    // Update is called once per frame
    void Update()
    {
        updateADGet();
    }

    private void initShow()
    {
        transform.Find("Tip").GetComponent<Text>().text = "酬劳";
        transform.Find("GetBT").Find("Text").GetComponent<Text>().text = "获取";
        transform.Find("DoubleBT").Find("Text").GetComponent<Text>().text = "5倍";
    }

    private void OnEnableShow()
    {
        // Only raises the guide step to at least 3, never lowers it.
        if (MainLoad.GuidOrder < 3) { MainLoad.GuidOrder = 3; };
        MainLoad.isNoClose = true;
        // int.Parse throws if the stored reward is not an integer string.
        transform.Find("Conis").Find("Num").GetComponent<Text>().text = FormulaData.ShowNumDanwei(int.Parse(MainLoad.NormalData_Now[2]));
    }

    private void updateADGet()
    {
        // ADGet_ID 11 limits payout to ads this panel requested; clearing isFinshAD keeps it to
        // one grant.
        if (MainLoad.isCloseAD && MainLoad.isFinshAD && MainLoad.ADGet_ID == 11)
        {
            MainLoad.isFinshAD = false;
            if (MainLoad.GuidOrder < 4) { MainLoad.GuidOrder = 4; };
            MainLoad.NormalData_Now[3] = "1";
            // For example, a stored reward of 200 grants 1000 coins.
            FormulaData.AddOrRemoveCoins(int.Parse(MainLoad.NormalData_Now[2]) * 5, "A");//奖励
            FormulaData.AddExp(MainLoad.EXPForAct[20]);
            MainLoad.TipShow.Add(new List<string>() { "5", MainLoad.EXPForAct[20].ToString()});
            MainLoad.TipShow.Add(new List<string>() { "2", (int.Parse(MainLoad.NormalData_Now[2]) * 5).ToString() });//弹窗
            MainLoad.isNoClose = false;
            MainLoad.isSaveData = true;
            MainLoad.isOpenLetterPanel = false;
        }
        // Runs after any closed ad, finished or not.
        if (MainLoad.isCloseAD)
        {
            MainLoad.isCloseAD = false;
            Singeton<ADShow>.Instance.FunctionDispatch("1");
        }
    }

    private void GetBT()
    {
        if (MainLoad.GuidOrder < 4) { MainLoad.GuidOrder = 4; };
        MainLoad.UIAudioID = 1;
        MainLoad.NormalData_Now[3] = "1";
        FormulaData.AddOrRemoveCoins(int.Parse(MainLoad.NormalData_Now[2]), "A");//奖励
        FormulaData.AddExp(MainLoad.EXPForAct[20]);
        MainLoad.TipShow.Add(new List<string>() { "5", MainLoad.EXPForAct[20].ToString() });
        MainLoad.TipShow.Add(new List<string>() { "2", MainLoad.NormalData_Now[2] });//弹窗
        MainLoad.isNoClose = false;
        MainLoad.isSaveData = true;
        MainLoad.isOpenLetterPanel = false;
    }

    private void DoubleBT()
    {
        MainLoad.UIAudioID = 1;
        MainLoad.ADGet_ID = 11;
        Singeton<ADShow>.Instance.FunctionDispatch("2");
    }
}
