/*
 * Inventory panel that, on every enable, drops in from y = 500 with a 0.3 s OutBack tween and
 * rebuilds its item grid from MainLoad.PropHave, where each entry holds a prefab name at [0] and a
 * count text at [1]. Start sets the title once.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

public class AllGoodsPanel : MonoBehaviour
{


    // Start is called before the first frame update
    void Start()
    {
        initShow();
    }

    private void OnEnable()
    {
        // The start position is reset before the tween, so every opening animates the same drop.
        transform.localPosition = new Vector3(0, 500, 0);
        OnEnableShow();
        transform.DOLocalMoveY(0f, 0.3f).SetEase(Ease.OutBack, 1f);

    }

    private void initShow()
    {
        transform.Find("Title").GetComponent<Text>().text = "库存";
    }

    private void OnEnableShow()
    {
        // Destroy is deferred to the end of the frame, so indexing up to childCount reaches every
        // old item.
        for(int i = 0; i < transform.Find("AllProp").Find("Viewport").Find("Content").childCount; i++)
        {
            Destroy(transform.Find("AllProp").Find("Viewport").Find("Content").GetChild(i).gameObject);
        }

        // Content height is 10 plus 150 per row of four, rounded up: 9 items make 3 rows, giving
        // 460.
        transform.Find("AllProp").Find("Viewport").Find("Content").GetComponent<RectTransform>().SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, (10+ 150* Mathf.CeilToInt(MainLoad.PropHave.Count/4f)));

        for (int i=0;i< MainLoad.PropHave.Count; i++)
        {
            GameObject PIP;
             PIP = Instantiate((GameObject)Resources.Load("AllGoods/Have/" + MainLoad.PropHave[i][0]));
            PIP.transform.Find("Num").GetComponent<Text>().text = MainLoad.PropHave[i][1];
            PIP.transform.parent = transform.Find("AllProp").Find("Viewport").Find("Content");
            PIP.transform.localScale = new Vector3(1f, 1f, 1f);
            // Item i goes to column i % 4 and row i / 4; for example, i = 5 is placed at x 255, y
            // -250.
            PIP.transform.localPosition = new Vector3(105 + 150 * (i % 4), -100 - 150 * Mathf.FloorToInt(i / 4f), 0);
        }

    }
}
