/*
 * Guide-step trader that shows its trade button only at one guide step, starts a fixed trade on
 * click, and destroys itself once the guide passes its range. TradeID 0 is the sell trader, and
 * any other value is the buy trader offset four steps later.
 */
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

public class PerTraderGuid : MonoBehaviour
{
    private Animator S_animator;
    public int TradeID;

    // Start is called before the first frame update
    void Start()
    {
        transform.Find("UI").Find("0").GetComponent<Button>().onClick.AddListener(delegate { TradeBT(0); });
        initShow();
    }

    // Update is called once per frame
    void Update()
    {
        UIShow();
        DestroyAI();
    }

    private void initShow()
    {
        S_animator = transform.Find("body").GetComponent<Animator>();
        S_animator.SetInteger("State", 0);

        if(TradeID == 0)
        {
            transform.Find("UI").Find("0").Find("Tip").GetComponent<Text>().text = @"卖";
        }
        else
        {
            transform.Find("UI").Find("0").Find("Tip").GetComponent<Text>().text = @"买";
        }
    }

    private void UIShow()
    {
        // TradeID 0 shows at GuidOrder 4 and TradeID 1 at 8.
        if(MainLoad.GuidOrder == 4 + TradeID * 4)
        {
            if (!transform.Find("UI").gameObject.activeSelf)
            {
                transform.Find("UI").gameObject.SetActive(true);
            }
        }
        else
        {
            if (transform.Find("UI").gameObject.activeSelf)
            {
                transform.Find("UI").gameObject.SetActive(false);
            }
        }
    }

    private void DestroyAI()
    {
        // TradeID 0 is removed once GuidOrder exceeds 5, and TradeID 1 once it exceeds 9.
        if (MainLoad.GuidOrder > 5 + TradeID * 4)
        {
            Destroy(gameObject);
        }
    }

    private void TradeBT(int id)
    {
        if (MainLoad.isNoOpenSceneBT == false)
        {
            MainLoad.UIAudioID = 1;
            if (TradeID == 0)
            {
                // Moves the guide to step 5, which hides the button but stays within the destroy
                // threshold, and loads a fixed trade for the panel.
                MainLoad.GuidOrder = 5;
                MainLoad.TradeDataNow = new List<string> { "guid02", "0", "0", "0|10", "100", "0", "0" };
                MainLoad.isOpenTradePanel = true;
            }
            else
            {
                MainLoad.GuidOrder = 9;
                MainLoad.TradeDataNow = new List<string> { "guid03", "0", "1", "0|5", "100", "0", "0" };
                MainLoad.isOpenTradePanel = true;
            }

        }
    }

}
