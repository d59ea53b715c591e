/*
 * Pops up an item-gain notice. The object's name must be "goodsId|count": propShow builds the
 * matching "AllGoods/Have" icon with its count, initShow scales the notice in and floats it up,
 * and EndShow destroys it after 1.5 seconds.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class PropTip : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        propShow();
        initShow();
    }

    private void initShow()
    {
        MainLoad.UIAudioID = 5;
        // The target y is half the screen height in UI units, minus 50, and the start is half of
        // that; for example, a height of 1080 at scale 1 gives 490.5 and 245.25.
        float dinwei = ((Screen.height * (1f / MainLoad.UIScaler)) + 1) / 2 - 50;
        float oldwei = dinwei / 2;
        transform.localScale = new Vector3(0, 0, 0);
        transform.localPosition = new Vector3(0, oldwei, 0);
        transform.DOScale(new Vector3(1, 1, 1), 0.3f).SetEase(Ease.OutBack, 1f);
        transform.DOLocalMoveY(dinwei, 2f).SetEase(Ease.OutCubic, 1f);
        Invoke("EndShow", 1.5f);
    }

    private void propShow()
    {
        GameObject a = Instantiate((GameObject)Resources.Load("AllGoods/Have/" + this.name.Split('|')[0]));
        a.transform.Find("Num").GetComponent<Text>().text = this.name.Split('|')[1];
        a.transform.GetComponent<Image>().color = new Color(0, 0, 0, 0);
        a.transform.parent = transform;
        a.transform.localScale = new Vector3(1f, 1f, 1f);
        a.transform.localPosition = new Vector3(0f, 0f, 0f);
    }

    private void EndShow()
    {
        Destroy(this.gameObject);
    }
}
