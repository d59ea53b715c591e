/*
 * Holds the route and node IDs chosen for a trade route, and resets the panel to show only PanelA
 * each time it is enabled.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class ShopShipPanel : MonoBehaviour
{
    public int ShipID_click;//进行的商路ID
    public int PointID_click;//改变的节点ID
    public int BuyOrSell = 0;

    void OnEnable()
    {
        OnEnabeShow();
    }

    /// <summary>
    /// Hides PanelB through PanelE, so the flow restarts at PanelA.
    /// </summary>
    void OnEnabeShow()
    {
        transform.Find("PanelA").gameObject.SetActive(true);
        transform.Find("PanelB").gameObject.SetActive(false);
        transform.Find("PanelC").gameObject.SetActive(false);
        transform.Find("PanelD").gameObject.SetActive(false);
        transform.Find("PanelE").gameObject.SetActive(false);
    }
}
