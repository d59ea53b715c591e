/*
 * Each time the object is enabled, it requests UI sound 3, snaps its Image and child Text to
 * transparent, then fades them to ColorA and full opacity over one second. After 0.1 s it also
 * resizes the background to fit the text.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class ShowAnimeB : MonoBehaviour
{
    public float ColorA;
    private void OnEnable()
    {
        OnEnableShow();
    }
    private void OnEnableShow()
    {
        MainLoad.UIAudioID = 3;
        //动画效果初始化
        GetComponent<Image>().DOFade(0, 0f);
        transform.Find("Text").GetComponent<Text>().DOFade(0, 0f);
        //动画效果
        GetComponent<Image>().DOFade(ColorA, 1f);
        transform.Find("Text").GetComponent<Text>().DOFade(1, 1f);
        // The width is read from the Text 0.1 s later rather than in this same call.
        Invoke("ShowBackLength",0.1f);
    }
    //显示背景条的宽度
    void ShowBackLength()
    {
        // Background width is the text width plus 40 with a fixed height of 50; a 200-wide text
        // gives 240 × 50.
        GetComponent<RectTransform>().sizeDelta = new Vector2(transform.Find("Text").GetComponent<RectTransform>().sizeDelta.x + 40, 50);
    }
}
