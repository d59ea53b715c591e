using UnityEngine;
using UnityEngine.UI;
using Random = System.Random;
using System;
using UnityEngine.SceneManagement;
using UnityEngine.SocialPlatforms.Impl;
using LItJson;
using DG.Tweening;
using Unity.VisualScripting;
using static RoomGridMove;

public class LetterPanel : MonoBehaviour
{
    private void OnEnable()
    {
        //初始化显示
        OnEnableShow();
    }

    /// <summary>
    /// Every opening starts at PanelA, with the later steps hidden.
    /// </summary>
    private void OnEnableShow()
    {
        transform.Find("PanelA").gameObject.SetActive(true);
        transform.Find("PanelB").gameObject.SetActive(false);
        transform.Find("PanelC").gameObject.SetActive(false);
    }
}
