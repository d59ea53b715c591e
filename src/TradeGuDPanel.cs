/*
 * Resets the group on every enable so only PanelA shows, with PanelB and PanelC hidden.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class TradeGuDPanel : MonoBehaviour
{
    private void OnEnable()
    {
        transform.Find("PanelA").gameObject.SetActive(true);
        transform.Find("PanelB").gameObject.SetActive(false);
        transform.Find("PanelC").gameObject.SetActive(false);
    }
}
