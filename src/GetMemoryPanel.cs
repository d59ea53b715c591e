/*
 * Offers a pickup of memory fragments, taken once or tripled after an ad. On enable the panel
 * slides in from y=500 and rolls MemoryNum from FormulaData.MemoryGetNum(). Both reward paths add
 * to MainLoad.PerData[1], queue a tip, reset TimeEventsCD_Now[0] from TimeEventsCD[0], request a
 * save and clear isOpenGetMemoryPanel. The triple path is asynchronous: DoubleBT tags the request
 * with ADGet_ID 4, and Update polls the ad flags every frame.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class GetMemoryPanel : MonoBehaviour
{
    /// <summary>
    /// The amount is rolled once per enable. Both buttons pay out this stored value and do not roll
    /// again.
    /// </summary>
    int MemoryNum;
    void Start()
    {
        transform.Find("GetBT").GetComponent<Button>().onClick.AddListener(() => { GetBT(); });
        transform.Find("DoubleBT").GetComponent<Button>().onClick.AddListener(() => { DoubleBT(); });
        initShow();
    }
    private void OnEnable()
    {

        transform.localPosition = new Vector3(0, 500, 0);
        OnEnableShow();


        transform.DOLocalMoveY(0, 0.3f).SetEase(Ease.OutBack);

    }

    private void Update()
    {

        updateADGet();

    }


    void initShow()
    {
        
        transform.Find("Title").GetComponent<Text>().text = "拾取记忆碎片";
        transform.Find("GetBT").Find("Text").GetComponent<Text>().text = "拾取";
        transform.Find("DoubleBT").Find("Text").GetComponent<Text>().text = "3倍";
    }
    void OnEnableShow()
    {
        MemoryNum = FormulaData.MemoryGetNum();

        transform.Find("Memory").Find("Num").GetComponent<Text>().text = MemoryNum.ToString();
    }



    void updateADGet()
    {
        //看完广告奖励领取
        if (MainLoad.isCloseAD && MainLoad.isFinshAD && MainLoad.ADGet_ID == 4)
        {
            // isFinshAD is cleared first, so the tripled reward is applied once per finished ad.
            // The ADGet_ID check skips ads requested with another ADGet_ID.
            MainLoad.isFinshAD = false;
            MainLoad.PerData[1] = (int.Parse(MainLoad.PerData[1]) + MemoryNum * 3).ToString();

            MainLoad.TipShow.Add(new List<string> { "3", (MemoryNum * 3).ToString() });
            MainLoad.TimeEventsCD_Now[0] = MainLoad.TimeEventsCD[0];
            MainLoad.isSaveData = true;
            MainLoad.isOpenGetMemoryPanel = false;
        }

        //关闭广告
        if (MainLoad.isCloseAD)
        {
            // This runs whether or not the reward branch fired. Any closed ad therefore resets
            // isCloseAD and dispatches "1" to ADShow.
            MainLoad.isCloseAD = false;
            ByteDance.Union.Singeton<ADShow>.Instance.FunctionDispatch("1");
        }
    }

    void GetBT()
    {

        MainLoad.UIAudioID = 1;
        MainLoad.PerData[1] = (int.Parse(MainLoad.PerData[1]) + MemoryNum).ToString();
        MainLoad.TipShow.Add(new List<string> { "3", MemoryNum.ToString() });
        MainLoad.TimeEventsCD_Now[0] = MainLoad.TimeEventsCD[0];
        MainLoad.isSaveData = true;
        MainLoad.isOpenGetMemoryPanel = false;
    }
    void DoubleBT()
    {

        MainLoad.UIAudioID = 1;
        MainLoad.ADGet_ID = 4;

        ByteDance.Union.Singeton<ADShow>.Instance.FunctionDispatch("2");

    }

}
