/*
 * Resets the letter-writing flow on every activation, so PanelA is shown while the later steps
 * PanelB and PanelC are hidden.
 */
using UnityEngine;
using UnityEngine.UI;
using Random = System.Random;
using System;
using UnityEngine.SceneManagement;
using DG.Tweening;

public class LetterPanel : MonoBehaviour
{
    private void OnEnable()
    {
        //初始化显示
        OnEnableShow();
    }

    private void OnEnableShow()
    {
        transform.Find("PanelA").gameObject.SetActive(true);
        transform.Find("PanelB").gameObject.SetActive(false);
        transform.Find("PanelC").gameObject.SetActive(false);
    }
}
