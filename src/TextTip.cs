/*
 * Shows a short-lived tip. It pops in from zero scale, drifts upward from DisB to DisA, and
 * destroys itself after 1.5 seconds, before the 2-second move ends.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class TextTip : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        initShow();
    }

    /* 初始化显示 */
    void initShow()
    {
        // With screen height 1920 and UIScaler 1, DisA is 910.5 and DisB is 455.25.
        float DisA = (Screen.height * (1f / MainLoad.UIScaler) + 1) / 2f - 50f;
        float DisB = DisA / 2f;
        this.transform.localScale = new Vector3(0f, 0f, 0f);
        this.transform.localPosition = new Vector3(0f, DisB, 0f);
        this.transform.DOScale(new Vector3(1f, 1f, 1f), 0.3f).SetEase(Ease.OutBack, 1f);
        this.transform.DOLocalMoveY(DisA, 2f).SetEase(Ease.OutCubic, 1);
        Invoke("EndShow", 1.5f);
    }

    void EndShow()
    {
        Destroy(this.gameObject);
    }

}
