/*
 * Status bar refreshed every frame: it shows the market days left in PerData[11] while that is
 * above zero, and an event message for the day held in PerData[4], found in MainLoad.KnowData_now.
 * The event lookup runs only when that day value changes.
 */
using UnityEngine;
using UnityEngine.UI;

public class StateTipUI : MonoBehaviour
{
    /// <summary>
    /// Last PerData[4] value handled; it starts null, so the first Update always runs the lookup.
    /// </summary>
    string daylast;
    bool isShowEventTip;
    void Update()
    {
        UpdateShow();
    }
    //常驻更新显示
    private void UpdateShow()
    {
        if (int.Parse(MainLoad.PerData[11]) > 0)//当天剩余
        {
            if (!transform.Find("StateTip").gameObject.activeSelf)
            { transform.Find("StateTip").gameObject.SetActive(true); }
            // The text is rewritten only when it differs, so an unchanged count costs only a
            // comparison.
            if (transform.Find("StateTip").Find("Text").GetComponent<Text>().text != "集市剩余@天".Replace("@", MainLoad.PerData[11]))
            { transform.Find("StateTip").Find("Text").GetComponent<Text>().text = "集市剩余@天".Replace("@", MainLoad.PerData[11]); }
        }
        else
        {
            if (transform.Find("StateTip").gameObject.activeSelf)
            { transform.Find("StateTip").gameObject.SetActive(false); }
        }
        //事件状态提示
        if (daylast != MainLoad.PerData[4])
        {
            daylast = MainLoad.PerData[4];
            isShowEventTip = false;
            // The first row whose column 0 equals the day as an integer wins, and its message
            // comes from column 5 of the AllKnowData row indexed by its column 2.
            for (int i = 0; i < MainLoad.KnowData_now.Count; i++)
            {
                if (int.Parse(MainLoad.PerData[4]) == int.Parse(MainLoad.KnowData_now[i][0]))
                {
                    isShowEventTip = true;
                    transform.Find("EventTip").Find("Text").GetComponent<Text>().text = MainLoad.AllKnowData[int.Parse(MainLoad.KnowData_now[i][2])][5];
                    break;
                }
            }
            // With no match, isShowEventTip stays false and the event tip is hidden.
            if (transform.Find("EventTip").gameObject.activeSelf != isShowEventTip)
            { transform.Find("EventTip").gameObject.SetActive(isShowEventTip); }
        }
    }
}
