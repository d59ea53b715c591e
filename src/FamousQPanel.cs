/*
 * Each time the object is enabled, it shows PanelA and hides PanelB and PanelC.
 */
using UnityEngine;
using DG.Tweening;

public class FamousQPanel : MonoBehaviour
{
    private void OnEnable()
    {
        OnEnableShow();
    }

    void OnEnableShow()
    {
        transform.Find("PanelA").gameObject.SetActive(true);
        transform.Find("PanelB").gameObject.SetActive(false);
        transform.Find("PanelC").gameObject.SetActive(false);
    }

}
