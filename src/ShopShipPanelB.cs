/*
 * Lists every ship in MainLoad.AllShip_Data as a two-column grid of PerShip cards with showID 0.
 * The grid is built once in Start. OnEnable replays the drop-in tween on each activation, and the
 * return button hands control back to the sibling PanelA.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class ShopShipPanelB : MonoBehaviour
{
    void Start()
    {
        transform.Find("ExitBT").GetComponent<Button>().onClick.AddListener(() =>
        {
            ExitBT();
        });
        initShow();
    }
    void OnEnable()
    {
        transform.localPosition = new Vector3(0,500,0);
        //播放窗体动画动画
        transform.DOLocalMoveY(0, 0.3f).SetEase(Ease.OutBack, 1);
    }
    void initShow()
    {
        transform.Find("Title").GetComponent<Text>().text = "可建造商船";
        transform.Find("ExitBT").Find("Text").GetComponent<Text>().text = "返回";
        for (int i = 0; i < transform.Find("AllShip").Find("Viewport").Find("Content").childCount; i++)
        {
            Destroy(transform.Find("AllShip").Find("Viewport").Find("Content").GetChild(i).gameObject);
        }
        // Height is 20 plus 400 per row of two. With 5 ships that gives ceil(2.5) = 3 rows, so
        // 1220.
        transform.Find("AllShip").Find("Viewport").Find("Content").GetComponent<RectTransform>().SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, 20+400* Mathf.CeilToInt(MainLoad.AllShip_Data.Count/2.0f));
        for (int i = 0; i < MainLoad.AllShip_Data.Count; i++)
        {
            GameObject a = (GameObject)GameObject.Instantiate(Resources.Load("PerShip"));
            a.name = i.ToString();
            a.transform.GetComponent<PerShipIcon>().showID = 0;
            a.transform.parent = transform.Find("AllShip").Find("Viewport").Find("Content");
            a.transform.localScale = new Vector3(1, 1, 1);
            // i % 2 picks column x 170 or 490, and floor(i / 2) picks the row. For example, i = 3
            // lands at (490, -660).
            a.transform.localPosition = new Vector3(170+320 * (i % 2), -260 - 400 * Mathf.FloorToInt(i/2.0f), 0);
        }
    }
    void ExitBT()
    {
        MainLoad.UIAudioID = 1;
        // Hides itself before re-enabling PanelA, whose OnEnable then replays its own tween.
        gameObject.SetActive(false);
        transform.parent.Find("PanelA").gameObject.SetActive(true);
    }
}
