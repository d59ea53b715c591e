/*
 * Each time the trade panel is enabled, it resets to its first step by showing PanelA and hiding
 * PanelB and PanelC.
 */
using UnityEngine;

public class TradePanel : MonoBehaviour
{
    // Use this for initialization
    void OnEnable()
    {
        transform.Find("PanelA").gameObject.SetActive(true);
        transform.Find("PanelB").gameObject.SetActive(false);
        transform.Find("PanelC").gameObject.SetActive(false);
    }
}
