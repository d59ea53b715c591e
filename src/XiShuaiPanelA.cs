/*
 * Lets the player pick one of two crickets and build a stake before a fight, then hands off to the
 * sibling PanelB. The selection and the stake live on the parent XiShuaiPanel, where PanelB and
 * PanelC read them later, so this panel resets them each time it is enabled. Every frame, Update
 * re-tints the add and remove buttons and toggles the start button's overlay, based on the stake,
 * the value from FormulaData.CoinsBiJiao and the counter in MainLoad.PerData[8]. StartBT is the
 * only way forward.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
public class XiShuaiPanelA : MonoBehaviour
{
    void Start()
    {
        transform.Find("0").GetComponent<Button>().onClick.AddListener(() => XiShuaiSelect(0));
        transform.Find("1").GetComponent<Button>().onClick.AddListener(() => XiShuaiSelect(1));
        transform.Find("StartBT").GetComponent<Button>().onClick.AddListener(() => StartBT());
        initShow();
    }
    /// <summary>
    /// Each time the panel is shown, it is placed 500 units above its rest position and its data
    /// and labels are reset. It then slides back to y = 0 over 0.3 seconds with an OutBack
    /// overshoot. The data reset runs before the display step so that the labels show the cleared
    /// values.
    /// </summary>
    void OnEnable()
    {
        transform.localPosition = new Vector3(0, 500f, 0);
        OnEnableData();
        OnEnableShow();
        transform.DOLocalMoveY(0, 0.3f).SetEase(Ease.OutBack, 1f);
    }
    void Update()
    {
        updateShow();
    }
    void initShow()
    {
        transform.Find("TipA").GetComponent<Text>().text = "选择你认为会赢的蟋蟀！";
        transform.Find("TipB").GetComponent<Text>().text = "下注金额";
        transform.Find("0").Find("Tip").GetComponent<Text>().text = MainLoad.XiShuaiName[0];
        transform.Find("1").Find("Tip").GetComponent<Text>().text = MainLoad.XiShuaiName[1];
        transform.Find("StartBT").Find("Text").GetComponent<Text>().text = "开始";
    }
    void OnEnableData()
    {
        // Selection and stake are cleared on every enable, so a new round always starts on cricket
        // 0 with a zero stake.
        transform.parent.GetComponent<XiShuaiPanel>().XiShuaiID_Select = 0;
        transform.parent.GetComponent<XiShuaiPanel>().ConisNum_XiaZhu = 0;
    }
    void OnEnableShow()
    {
        // PerData[8] is parsed as an int and shown in the title: a count above zero uses the green
        // colour tag, and zero or below uses the red one.
        if (int.Parse(MainLoad.PerData[8]) > 0)
        {
            transform.Find("Title").GetComponent<Text>().text = "斗蟋蟀<color=#187D00ff>(剩余@次)</color>".Replace("@", MainLoad.PerData[8]);
        }
        else
        {
            transform.Find("Title").GetComponent<Text>().text = "斗蟋蟀<color=#B50000ff>(剩余@次)</color>".Replace("@", MainLoad.PerData[8]);
        }
        XishuaiShow();
        ConisNumShow();
    }
    void updateShow()
    {
        // The add button is full white only when one more MainLoad.PerXiaZhu step still fits
        // within the CoinsBiJiao value and the stake is below MainLoad.XiShuaiXiaZhuMax. For
        // example, with a step of 100 and a stake of 300, the value must be at least 400. Each
        // colour is written only when it differs, so steady frames change nothing.
        if (FormulaData.CoinsBiJiao() >= (transform.parent.GetComponent<XiShuaiPanel>().ConisNum_XiaZhu + MainLoad.PerXiaZhu) && transform.parent.GetComponent<XiShuaiPanel>().ConisNum_XiaZhu < MainLoad.XiShuaiXiaZhuMax)
        {
            if (transform.Find("AddBT").GetComponent<Image>().color != new Color(1, 1, 1))
            {
                transform.Find("AddBT").GetComponent<Image>().color = new Color(1, 1, 1);
            }
        }
        else
        {
            if (transform.Find("AddBT").GetComponent<Image>().color != new Color(0.5f, 0.5f, 0.5f))
            {
                transform.Find("AddBT").GetComponent<Image>().color = new Color(0.5f, 0.5f, 0.5f);
            }
        }
        if (transform.parent.GetComponent<XiShuaiPanel>().ConisNum_XiaZhu > 0)
        {
            if (transform.Find("RemoveBT").GetComponent<Image>().color != new Color(1, 1, 1))
            {
                transform.Find("RemoveBT").GetComponent<Image>().color = new Color(1, 1, 1);
            }
        }
        else
        {
            if (transform.Find("RemoveBT").GetComponent<Image>().color != new Color(0.5f, 0.5f, 0.5f))
            {
                transform.Find("RemoveBT").GetComponent<Image>().color = new Color(0.5f, 0.5f, 0.5f);
            }
        }
        // The BTBack overlay is hidden only while there is both a stake and at least one remaining
        // count, which matches the two guards in StartBT.
        if (transform.parent.GetComponent<XiShuaiPanel>().ConisNum_XiaZhu > 0 && int.Parse(MainLoad.PerData[8]) > 0)
        {
            if (transform.Find("StartBT").Find("BTBack").gameObject.activeSelf)
            {
                transform.Find("StartBT").Find("BTBack").gameObject.SetActive(false);
            }
        }
        else
        {
            if (transform.Find("StartBT").Find("BTBack").gameObject.activeSelf == false)
            {
                transform.Find("StartBT").Find("BTBack").gameObject.SetActive(true);
            }
        }
    }
    void XishuaiShow()
    {
        if (transform.parent.GetComponent<XiShuaiPanel>().XiShuaiID_Select == 0)
        {
            transform.Find("0").Find("SelectTip").gameObject.SetActive(true);
            transform.Find("1").Find("SelectTip").gameObject.SetActive(false);
        }
        else
        {
            transform.Find("0").Find("SelectTip").gameObject.SetActive(false);
            transform.Find("1").Find("SelectTip").gameObject.SetActive(true);
        }
    }
    void ConisNumShow()
    {
        transform.Find("Conis").Find("Num").GetComponent<Text>().text = FormulaData.ShowNumDanwei(transform.parent.GetComponent<XiShuaiPanel>().ConisNum_XiaZhu);
    }
    void XiShuaiSelect(int id)
    {
        transform.parent.GetComponent<XiShuaiPanel>().XiShuaiID_Select = id;
        XishuaiShow();
    }
    /// <summary>
    /// Raises the stake by one step under the same two limits as the tint in updateShow; the max
    /// check uses the stake before the step is added. When coins are short, a tip is queued only if
    /// the button's XiShuaiAddOrRemoveCoins allows it. That flag is cleared here so that repeated
    /// calls do not stack tips.
    /// </summary>
    void AddBT()
    {
        if (FormulaData.CoinsBiJiao() >= (transform.parent.GetComponent<XiShuaiPanel>().ConisNum_XiaZhu + MainLoad.PerXiaZhu))
        {
            if (transform.parent.GetComponent<XiShuaiPanel>().ConisNum_XiaZhu < MainLoad.XiShuaiXiaZhuMax)
            {
                transform.parent.GetComponent<XiShuaiPanel>().ConisNum_XiaZhu = transform.parent.GetComponent<XiShuaiPanel>().ConisNum_XiaZhu + MainLoad.PerXiaZhu;
                ConisNumShow();
            }
            else
            {
                MainLoad.TipShow.Add(new List<string>() { "1", "以达到最大下注数额！" });
            }
        }
        else
        {
            if (transform.Find("AddBT").GetComponent<XiShuaiAddOrRemoveCoins>().isCanShowTip)
            {
                transform.Find("AddBT").GetComponent<XiShuaiAddOrRemoveCoins>().isCanShowTip = false;
                MainLoad.TipShow.Add(new List<string>() { "1", "银钱不足！" });
            }
        }
    }
    /// <summary>
    /// Lowers the stake by one step while it is above zero. At zero, the empty-stake tip goes
    /// through the same one-shot isCanShowTip flag on the remove button.
    /// </summary>
    void RemoveBT()
    {
        if (transform.parent.GetComponent<XiShuaiPanel>().ConisNum_XiaZhu > 0)
        {
            transform.parent.GetComponent<XiShuaiPanel>().ConisNum_XiaZhu = transform.parent.GetComponent<XiShuaiPanel>().ConisNum_XiaZhu - MainLoad.PerXiaZhu;
            ConisNumShow();
        }
        else
        {
            if (transform.Find("RemoveBT").GetComponent<XiShuaiAddOrRemoveCoins>().isCanShowTip)
            {
                transform.Find("RemoveBT").GetComponent<XiShuaiAddOrRemoveCoins>().isCanShowTip = false;
                MainLoad.TipShow.Add(new List<string>() { "1", "下注金额已为零！" });
            }
        }
    }
    /// <summary>
    /// Both guards must pass before anything is spent. If they do, the count is decremented and
    /// written back to PerData[8] as a string, the stake is passed to AddOrRemoveCoins with "R",
    /// PanelB is activated and this panel is disabled. A zero count or a zero stake only queues a
    /// tip and leaves all state unchanged.
    /// </summary>
    void StartBT()
    {
        MainLoad.UIAudioID = 1;
        if (int.Parse(MainLoad.PerData[8]) > 0)
        {
            if (transform.parent.GetComponent<XiShuaiPanel>().ConisNum_XiaZhu > 0)
            {
                MainLoad.PerData[8] = (int.Parse(MainLoad.PerData[8]) - 1).ToString();
                FormulaData.AddOrRemoveCoins(transform.parent.GetComponent<XiShuaiPanel>().ConisNum_XiaZhu, "R");
                transform.parent.Find("PanelB").gameObject.SetActive(true);
                FormulaData.TaskFinish("7");
                gameObject.SetActive(false);
            }
            else
            {
                MainLoad.TipShow.Add(new List<string>() { "1", "下注金额不能为零！" });
            }
        }
        else
        {
            MainLoad.TipShow.Add(new List<string>() { "1", "今日次数已用完！" });
        }
    }
}
