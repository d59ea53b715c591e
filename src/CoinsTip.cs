/*
 * Shows a tip that grows from zero while rising toward the top of the screen, then destroys itself
 * after 1.5 seconds.
 */
using UnityEngine;
using DG.Tweening;

//撒币提示框
public class CoinsTip : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {
        initShow();
    }
    //初始动画
    void initShow()
    {
        MainLoad.UIAudioID = 2;
        //屏幕上沿偏移
        float showOffset = (Screen.height * (1f / MainLoad.UIScaler) + 1) / 2f - 50;
        // The tip starts halfway up to the top offset and rises the rest of the way.
        float endOffset = showOffset / 2f;
        transform.localScale = new Vector3(0, 0, 0);
        transform.localPosition = new Vector3(0f, endOffset, 0);
        transform.DOScale(new Vector3(1, 1, 1), 0.3f).SetEase(Ease.OutBack, 1f);
        transform.DOLocalMoveY(showOffset,2f).SetEase(Ease.OutCubic, 1f);
        // Fires before the 2-second move ends, so the rise is cut short.
        Invoke("EndShow", 1.5f);
    }

    void EndShow()
    {
        Destroy(this.gameObject);
    }
}
