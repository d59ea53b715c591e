/*
 * Shows the fight result against the player's pick and pays out, using values that PanelA and
 * PanelB stored on the parent XiShuaiPanel. On a correct pick, SureBT pays twice the stake.
 * DoubleBT instead requests an ad tagged with ADGet_ID 6. updateADGet then polls the MainLoad ad
 * flags each frame and pays six times the stake on a win, or the stake amount on a loss. Both
 * SureBT paths and both ad payouts set MainLoad.isOpenXishuaiPanel to false.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using ByteDance.Union;
public class XiShuaiPanelC : MonoBehaviour
{
    void Start()
    {
        transform.Find("SureBT").GetComponent<Button>().onClick.AddListener(() => SureBT());
        transform.Find("DoubleBT").GetComponent<Button>().onClick.AddListener(() => DoubleBT());
        initShow();
    }
    void OnEnable()
    {
        transform.localPosition = new Vector3(0, 500f, 0);
        OnEnableShow();
        transform.DOLocalMoveY(0, 0.3f).SetEase(Ease.OutBack, 1f);
    }
    void Update()
    {
        updateADGet();
    }
    void initShow()
    {
        transform.Find("XiShuaiA").Find("Tip").GetComponent<Text>().text = "紫金将军";
        transform.Find("XiShuaiB").Find("Tip").GetComponent<Text>().text = "金甲元帅";
        transform.Find("TipB").GetComponent<Text>().text = "可获得";
    }
    /// <summary>
    /// The winner's picture and the result text follow XiShuaiID_ShengLi. A correct pick shows
    /// twice the stake (for example, 200 for a stake of 100); a wrong pick shows 0. Experience from
    /// EXPForAct[10] is granted on every showing, win or lose.
    /// </summary>
    void OnEnableShow()
    {
        if (transform.parent.GetComponent<XiShuaiPanel>().XiShuaiID_ShengLi == 0)
        {
            if (transform.parent.GetComponent<XiShuaiPanel>().XiShuaiID_Select == transform.parent.GetComponent<XiShuaiPanel>().XiShuaiID_ShengLi)
            {
                transform.Find("EndTip").GetComponent<Text>().text = "“紫金将军”赢了，你押对了！";
                transform.Find("EndTip").GetComponent<Text>().color = new Color(0.09f, 0.49f, 0.0f);
                transform.Find("Conis").Find("Num").GetComponent<Text>().text = FormulaData.ShowNumDanwei(transform.parent.GetComponent<XiShuaiPanel>().ConisNum_XiaZhu * 2);
                transform.Find("SureBT").Find("Text").GetComponent<Text>().text = "获取";
                transform.Find("DoubleBT").Find("Text").GetComponent<Text>().text = "3倍";
                // A win sets isNoClose. It is cleared in SureBT or when the ad pays.
                MainLoad.isNoClose = true;
            }
            else
            {
                transform.Find("EndTip").GetComponent<Text>().text = "“紫金将军”赢了，你押错了！";
                transform.Find("EndTip").GetComponent<Text>().color = new Color(0.7f, 0.0f, 0.0f);
                transform.Find("Conis").Find("Num").GetComponent<Text>().text = "0";
                transform.Find("SureBT").Find("Text").GetComponent<Text>().text = "血亏";
                transform.Find("DoubleBT").Find("Text").GetComponent<Text>().text = "保本";
            }
            transform.Find("XiShuaiA").gameObject.SetActive(true);
            transform.Find("XiShuaiB").gameObject.SetActive(false);
        }
        else
        {
            if (transform.parent.GetComponent<XiShuaiPanel>().XiShuaiID_Select == transform.parent.GetComponent<XiShuaiPanel>().XiShuaiID_ShengLi)
            {
                transform.Find("EndTip").GetComponent<Text>().text = "“金甲元帅”赢了，你押对了！";
                transform.Find("EndTip").GetComponent<Text>().color = new Color(0.05f, 0.6f, 0.0f);
                transform.Find("Conis").Find("Num").GetComponent<Text>().text = FormulaData.ShowNumDanwei(transform.parent.GetComponent<XiShuaiPanel>().ConisNum_XiaZhu * 2);
                transform.Find("SureBT").Find("Text").GetComponent<Text>().text = "获取";
                transform.Find("DoubleBT").Find("Text").GetComponent<Text>().text = "3倍";
                MainLoad.isNoClose = true;
            }
            else
            {
                transform.Find("EndTip").GetComponent<Text>().text = "“金甲元帅”赢了，你押错了！";
                transform.Find("EndTip").GetComponent<Text>().color = new Color(0.7f, 0.1f, 0.1f);
                transform.Find("Conis").Find("Num").GetComponent<Text>().text = "0";
                transform.Find("SureBT").Find("Text").GetComponent<Text>().text = "血亏";
                transform.Find("DoubleBT").Find("Text").GetComponent<Text>().text = "保本";
            }
            transform.Find("XiShuaiA").gameObject.SetActive(false);
            transform.Find("XiShuaiB").gameObject.SetActive(true);
        }
        FormulaData.AddExp(MainLoad.EXPForAct[10]);
        MainLoad.TipShow.Add(new List<string>() { "5", MainLoad.EXPForAct[10].ToString() });
    }
    /// <summary>
    /// The payout block must run before the isCloseAD reset below, because it needs isCloseAD to
    /// still be true. It fires only when the ad has both closed and finished with ADGet_ID 6, and
    /// it clears isFinshAD so it pays once. With a stake of 100, a win pays 600 (three times the
    /// 200 shown) and a loss pays 100.
    /// </summary>
    void updateADGet()
    {
        if (MainLoad.isCloseAD == true && MainLoad.isFinshAD == true && MainLoad.ADGet_ID == 6)
        {
            MainLoad.isFinshAD = false;
            MainLoad.isNoClose = false;
            if (transform.parent.GetComponent<XiShuaiPanel>().XiShuaiID_Select == transform.parent.GetComponent<XiShuaiPanel>().XiShuaiID_ShengLi)
            {
                FormulaData.AddOrRemoveCoins(transform.parent.GetComponent<XiShuaiPanel>().ConisNum_XiaZhu * 6, "A");
                MainLoad.TipShow.Add(new List<string>() { "2", (transform.parent.GetComponent<XiShuaiPanel>().ConisNum_XiaZhu * 6).ToString() });
                MainLoad.isSaveData = true;
                MainLoad.isOpenXishuaiPanel = false;
            }
            else
            {
                FormulaData.AddOrRemoveCoins(transform.parent.GetComponent<XiShuaiPanel>().ConisNum_XiaZhu, "A");
                MainLoad.TipShow.Add(new List<string>() { "2", transform.parent.GetComponent<XiShuaiPanel>().ConisNum_XiaZhu.ToString() });
                MainLoad.isSaveData = true;
                MainLoad.isOpenXishuaiPanel = false;
            }
        }
        // Any ad close, including one not tagged for this panel, is consumed here and followed by
        // dispatching "1" to ADShow.
        if (MainLoad.isCloseAD == true)
        {
            MainLoad.isCloseAD = false;
            Singeton<ADShow>.Instance.FunctionDispatch("1");
        }
    }
    /// <summary>
    /// A correct pick pays twice the stake with "A" and sets isSaveData; a wrong pick pays nothing.
    /// In both cases isNoClose is cleared and isOpenXishuaiPanel is set to false.
    /// </summary>
    void SureBT()
    {
        MainLoad.UIAudioID = 1;
        MainLoad.isNoClose = false;
        if (transform.parent.GetComponent<XiShuaiPanel>().XiShuaiID_Select == transform.parent.GetComponent<XiShuaiPanel>().XiShuaiID_ShengLi)
        {
            FormulaData.AddOrRemoveCoins(transform.parent.GetComponent<XiShuaiPanel>().ConisNum_XiaZhu * 2, "A");
            MainLoad.TipShow.Add(new List<string>() { "2", (transform.parent.GetComponent<XiShuaiPanel>().ConisNum_XiaZhu * 2).ToString() });
            MainLoad.isSaveData = true;
            MainLoad.isOpenXishuaiPanel = false;
        }
        else
        {
            MainLoad.isOpenXishuaiPanel = false;
        }
    }
    /// <summary>
    /// Only tags the request with ADGet_ID 6 and dispatches "2". The reward is granted later by
    /// updateADGet once the ad flags report a finished, closed ad.
    /// </summary>
    void DoubleBT()
    {
        MainLoad.UIAudioID = 1;
        MainLoad.ADGet_ID = 6;
        Singeton<ADShow>.Instance.FunctionDispatch("2");
    }
}
