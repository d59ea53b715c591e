/*
 * A drop-in panel that, on every activation, resets to its selection view, showing SelectPoint and
 * hiding BuyPanel and SellPanel, before tweening in.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class ShopShipPanelE : MonoBehaviour
{
    void OnEnable()
    {
        transform.localPosition = new Vector3(0, 500, 0);
        OnEnableShow();
        //播放窗体动画动画
        transform.DOLocalMoveY(0, 0.3f).SetEase(Ease.OutBack, 1);
    }
    void OnEnableShow()
    {
        transform.Find("SelectPoint").gameObject.SetActive(true);
        transform.Find("BuyPanel").gameObject.SetActive(false);
        transform.Find("SellPanel").gameObject.SetActive(false);
    }
}
