/*
 * Resets the meeting flow to its first step on every activation: PanelA, the NPC row, is shown and
 * panels B, C and D are hidden, so reopening always starts from the list.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class MeetingPanel : MonoBehaviour
{

    void OnEnable()
    {
        OnEnableShow();
    }

    /*-------------------------------------------------------------
                                    显示初始化
    -------------------------------------------------------------*/
    //显示初始化
    void OnEnableShow()
    {
        this.transform.Find("PanelA").gameObject.SetActive(true);
        this.transform.Find("PanelB").gameObject.SetActive(false);
        this.transform.Find("PanelC").gameObject.SetActive(false);
        this.transform.Find("PanelD").gameObject.SetActive(false);
    }
}
