using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

/// <summary>
/// Player info panel that slides in from 200 units left of its editor position each time it is
/// enabled.
/// </summary>
public class PlayerDataPanel : MonoBehaviour
{
    private Vector3 initPosi;
    private void OnEnable()
    {
        // The layout position is read before the offset is added; a slide still running from the
        // last opening is finished first, so its end is read and not a point on the way.
        transform.DOKill(true);
        initPosi = transform.localPosition;
        transform.localPosition = initPosi + new Vector3(-200f, 0, 0);
        OnEnableShow();
        transform.DOLocalMove(initPosi, 0.3f).SetEase(Ease.OutBack, 1f);
    }

    private void OnEnableShow()
    {
        transform.Find("Lv").GetComponent<Text>().text = "等级：@".Replace("@", MainLoad.PerData[2]);
        transform.Find("MingQi").GetComponent<Text>().text = "名气：@".Replace("@", MainLoad.PerData[14]);
        transform.Find("JinDu").Find("ExpNum").GetComponent<Text>().text = "经验值：@/$".Replace("@", MainLoad.PerData[3]).Replace("$", FormulaData.UpLvNeedExp().ToString());
        // The bar fills by the exp/needed ratio; for example 50/200 gives 0.25. Exp above the need
        // makes it wider than full.
        transform.Find("JinDu").Find("T").localScale = new Vector3(float.Parse(MainLoad.PerData[3]) / (FormulaData.UpLvNeedExp()), 1, 1);
    }
}
