/*
 * Pops a floating tip in from zero scale at a quarter of the UI height, drifts it upward, and
 * destroys it after 1.5 s, before the 2 s drift ends.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;


public class MemoryTip : MonoBehaviour
{
    void Start()
    {
        initShow();
    }

    /*-------------------------------------------------------------
                                数据初始化
    -------------------------------------------------------------*/
    //数据初始化
    void initShow()
    {

        //屏幕的高度
        float HH = ((Screen.height * (1f / MainLoad.UIScaler) + 1)) / 2 - 50;
        // HH is half the screen height in UI units, minus 50. Example: a height of 1920 with
        // UIScaler 1 gives 1921 / 2 - 50 = 910.5, so JJ is 455.25.
        float JJ = HH / 2; //较小范围的



        this.transform.localScale = new Vector3(0, 0, 0);
        this.transform.localPosition = new Vector3(0, JJ, 0);


        this.transform.DOScale(new Vector3(1, 1, 1), 0.3f).SetEase(Ease.OutBack);
        this.transform.DOLocalMoveY(HH, 2f).SetEase(Ease.OutCubic);

        Invoke("EndShow", 1.5f);
    }

    void EndShow()
    {
        Destroy(this.gameObject);
    }
}
