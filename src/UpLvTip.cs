/*
 * Level-up popup whose GameObject name holds the new level number. It looks for a building
 * unlocked at that level in a fixed order: sell shops, tech shops, then the bank, hotel, shipyard
 * and pawnshop records, and the first match wins. A match loads that building's icon and shows an
 * unlock message. The popup then scales in, drifts upward and destroys itself after 1.5 s.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

public class UpLvTip : MonoBehaviour
{
    string Shopname;
    string ShopID;

    // Use this for initialization
    void Start()
    {
        initShow();
    }
    void initShow()
    {
        // Requests sound id 4 as soon as the popup starts.
        MainLoad.UIAudioID = 4;

        // The level shown is the object's name.
        transform.Find("Panel").Find("Lv").GetComponent<Text>().text = "等级成功升至@级".Replace("@", name);

        #region 解锁新建筑查询
        // The text "null" marks that no unlock has been found yet, and every later lookup is
        // skipped once it changes.
        Shopname = "null";

        for (int i = 0; i < MainLoad.AllShopData_Sell.Count; i++)
        {
            if (name == MainLoad.AllShopData_Sell[i][9])
            {
                Shopname = MainLoad.AllShopData_Sell[i][0];
                // Icon ids are a category digit followed by the index, so the third sell shop
                // gives "02" and loads AllShop/02.
                ShopID = "0" + i.ToString();

                break;
            }
        }

        if (Shopname == "null")
        {
            for (int i = 0; i < MainLoad.AllShopData_Tech.Count; i++)
            {
                if (name == MainLoad.AllShopData_Tech[i][9])
                {
                    Shopname = MainLoad.AllShopData_Tech[i][0];
                    ShopID = "1" + i.ToString();

                    break;
                }
            }
        }

        if (Shopname == "null")
        {
            // The remaining buildings compare the parsed level with a single record at index 6,
            // and the hotel uses its first record; the name must parse as an integer to reach
            // these checks.
            if (int.Parse(name) == MainLoad.AllShopData_Coins[6])
            {
                Shopname = "银号";
                ShopID = "20";
            }
        }

        if (Shopname == "null")
        {
            if (int.Parse(name) == MainLoad.AllShopData_Hotel[0][6])
            {
                Shopname = "客栈";
                ShopID = "30";
            }
        }

        if (Shopname == "null")
        {
            if (int.Parse(name) == MainLoad.AllShopData_Ship[6])
            {
                Shopname = "船坞";
                ShopID = "40";
            }
        }

        if (Shopname == "null")
        {
            if (int.Parse(name) == MainLoad.AllShopData_Dang[6])
            {
                Shopname = "当铺";
                ShopID = "50";
            }
        }
        #endregion

        if(Shopname != "null")  //有解锁数据进入if
        {
            GameObject Prb_ShopIcon = Instantiate(Resources.Load("AllShop/" + ShopID)) as GameObject;
            Prb_ShopIcon.transform.parent = transform.Find("Shop");
            Prb_ShopIcon.transform.localScale = new Vector3(0.5f, 0.5f, 1);
            Prb_ShopIcon.transform.localPosition = new Vector3(0, 0, 0);

            transform.Find("UnlockTip").gameObject.SetActive(true);
            transform.Find("UnlockTip").GetComponent<Text>().text = "“@”已解锁".Replace("@", Shopname);
        }
        else
        {
            transform.Find("UnlockTip").gameObject.SetActive(false);
        }

        float Offer_Y = 0;

        // Starts at zero scale and grows to full size in 0.5 s while rising 100 units over 2 s;
        // EndShow destroys it at 1.5 s, before the rise finishes.
        transform.localScale = new Vector3(0, 0, 0);
        transform.localPosition = new Vector3(0, Offer_Y, 0);
        transform.DOScale(new Vector3(1, 1, 1), 0.5f).SetEase(Ease.OutBack);
        transform.DOLocalMoveY(Offer_Y + 100, 2).SetEase(Ease.OutCubic);
        Invoke("EndShow", 1.5f);
    }
    void EndShow()
    {
        Destroy(gameObject);
    }
}
