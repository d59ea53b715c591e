/*
 * Each time the object is enabled, it snaps its Image and child Text to transparent, then fades
 * the Image to ColorA and the Text to fully opaque over one second.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class ShowAnimeA : MonoBehaviour
{
    /// <summary>
    /// Target alpha for the Image fade, from 0 to 1.
    /// </summary>
    public float ColorA;
    private void OnEnable()
    {
        OnEnableShow();
    }
    private void OnEnableShow()
    {
        //动画效果初始化
        GetComponent<Image>().DOFade(0, 0f);
        transform.Find("Text").GetComponent<Text>().DOFade(0, 0f);
        //动画效果
        GetComponent<Image>().DOFade(ColorA, 1f);
        transform.Find("Text").GetComponent<Text>().DOFade(1, 1f);
    }
}
