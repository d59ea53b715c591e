/*
 * Fills a scrolling list with one PerPointShip prefab for each entry of MainLoad.AllShipPoint. It
 * also wires a back button that sets MainLoad.UIAudioID to 1, shows PanelC and hides this panel's
 * parent.
 */
using UnityEngine;
using UnityEngine.UI;
public class SelectPoint : MonoBehaviour
{
    void Start()
    {
        transform.Find("ExitBT").GetComponent<Button>().onClick.AddListener(() => { ExitBT(); });
        initShow();
    }

    private void initShow()
    {

        transform.Find("Title").GetComponent<Text>().text = "所有航线";
        transform.Find("ExitBT").Find("Text").GetComponent<Text>().text = "返回";
        // Content height is 20 plus 180 per route; for example, 3 routes give 560, so every row
        // fits in the scrollable area.
        transform.Find("AllPoint").Find("Viewport").Find("Content").GetComponent<RectTransform>().SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, 20 + 180 * MainLoad.AllShipPoint.Count);

        GameObject obj = (GameObject)Resources.Load("PerPointShip");
        for (int i = 0; i < MainLoad.AllShipPoint.Count; i++)
        {
            GameObject perObj = GameObject.Instantiate(obj);
            // Each row is named by its index in AllShipPoint.
            perObj.name = i.ToString();
            perObj.transform.parent = transform.Find("AllPoint").Find("Viewport").Find("Content");
            perObj.transform.localScale = new Vector3(1, 1, 1);
            // Scale and position are reset after parenting. Rows sit 180 apart, centred at -90,
            // -270, -450 and so on from the top.
            perObj.transform.localPosition = new Vector3(0, -90 - 180 * i, 0);

        }
    }
    private void ExitBT()
    {
        MainLoad.UIAudioID = 1;
        // PanelC is looked up two levels above this object and is shown before this object's
        // parent is hidden.
        transform.parent.parent.Find("PanelC").gameObject.SetActive(true);
        transform.parent.gameObject.SetActive(false);
    }
}
