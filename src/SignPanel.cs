/*
 * Daily sign-in popup offering the FormulaData.SignAward() amounts. GetBT grants them directly,
 * while DoubleBT starts an ad tagged ID 3, and updateADGet grants triple coins and fragments once
 * that ad is closed and finished. Both paths add unmultiplied experience, queue tips, stamp the
 * day into PerData[9], request a save and clear MainLoad.isOpenSignPanel. SignAward is called
 * again at each use rather than stored.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using ByteDance.Union;

public class SignPanel : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        transform.Find("GetBT").GetComponent<Button>().onClick.AddListener(() => { GetBT(); });//获取按钮
        transform.Find("DoubleBT").GetComponent<Button>().onClick.AddListener(() => { DoubleBT(); });//3倍按钮
        initShow();
    }
    private void OnEnable()
    {
        //出现动画
        transform.localPosition = new Vector3(0, 500, 0);
        OnEnableShow();
        transform.DOLocalMoveY(0, 0.3f).SetEase(Ease.OutBack, 1f);
    }
    // Update is called once per frame
    void Update()
    {
        updateADGet();//监听广告返回
    }
    //第一次显示
    private void initShow()
    {
        transform.Find("Title").GetComponent<Text>().text = "签到";
        transform.Find("GetBT").Find("Text").GetComponent<Text>().text = "获取";
        transform.Find("DoubleBT").Find("Text").GetComponent<Text>().text = "3倍";
        transform.Find("TipA").GetComponent<Text>().text = "签到奖励：";
    }
    private void OnEnableShow()
    {
        // Shows the single amounts, even though the ad path pays three times these.
        transform.Find("Conis").Find("Num").GetComponent<Text>().text = FormulaData.ShowNumDanwei(FormulaData.SignAward()[0]);
        transform.Find("Memory").Find("Num").GetComponent<Text>().text = FormulaData.SignAward()[1].ToString();
    }
    private void updateADGet() {
        // isFinshAD is cleared at once, so a finished ad pays out only once.
        if (MainLoad.isCloseAD && MainLoad.isFinshAD && MainLoad.ADGet_ID == 3) {
            MainLoad.isFinshAD = false;
            // Only indexes 0 and 1 are tripled and experience at index 2 stays single: an award of
            // {100, 2, 10} pays 300 coins, 6 fragments and 10 experience.
            FormulaData.AddOrRemoveCoins(FormulaData.SignAward()[0]*3, "A");
            MainLoad.PerData[1] = (int.Parse(MainLoad.PerData[1]) + FormulaData.SignAward()[1]*3).ToString();
            FormulaData.AddExp(FormulaData.SignAward()[2]);

            // Tip type codes used here: "5" carries experience, "2" coins and "3" fragments.
            MainLoad.TipShow.Add(new List<string> { "5", FormulaData.SignAward()[2].ToString() });
            MainLoad.TipShow.Add(new List<string> { "2", (FormulaData.SignAward()[0] * 3).ToString() });
            MainLoad.TipShow.Add(new List<string> { "3", (FormulaData.SignAward()[1] * 3).ToString() });
            // Year, month and day are joined by '|' without zero padding.
            MainLoad.PerData[9] = System.DateTime.Now.Year.ToString() + "|" + System.DateTime.Now.Month.ToString() + "|" + System.DateTime.Now.Day.ToString();
            MainLoad.isSaveData = true;
            MainLoad.isOpenSignPanel = false;
        }
        // Runs after the reward check so it still sees the flag; it also consumes closures from
        // ads with other IDs.
        if (MainLoad.isCloseAD)
        {
            MainLoad.isCloseAD = false;
            ADShow.Instance.FunctionDispatch("1");
        }
    }
    private void GetBT()
    {
        MainLoad.UIAudioID = 1;
        FormulaData.AddOrRemoveCoins(FormulaData.SignAward()[0], "A");
        MainLoad.PerData[1] = (int.Parse(MainLoad.PerData[1]) + FormulaData.SignAward()[1]).ToString();
        FormulaData.AddExp(FormulaData.SignAward()[2]);

        MainLoad.TipShow.Add(new List<string> { "5", FormulaData.SignAward()[2].ToString() });
        MainLoad.TipShow.Add(new List<string> { "2", FormulaData.SignAward()[0].ToString() });
        MainLoad.TipShow.Add(new List<string> { "3", (FormulaData.SignAward()[1]).ToString() });
        MainLoad.PerData[9] = System.DateTime.Now.Year.ToString() + "|" + System.DateTime.Now.Month.ToString() + "|" + System.DateTime.Now.Day.ToString();
        MainLoad.isSaveData = true;
        MainLoad.isOpenSignPanel = false;
    }
    private void DoubleBT()
    {
        MainLoad.UIAudioID = 1;
        MainLoad.ADGet_ID = 3;
        ADShow.Instance.FunctionDispatch("2");
    }
}
