/*
 * Shows a popup offering to buy the clicked shop. It reads the shop's kind (0 to 5) and index from
 * MainLoad.Shop_Class_ID_Click. From these it picks the shop's name, description and price from a
 * table for that kind, and loads a preview prefab. Each frame it greys out the buy button when
 * coins fall short. A purchase charges the price and marks that shop's field [1] as "1". It then
 * raises the open flag for that kind of shop, adds experience, requests a save and clears
 * isOpenBuyShopPanel.
 */
using DG.Tweening;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class BuyShopPanel : MonoBehaviour
{
    //一些全局变量
    int buyNeedConis;//购买所需金币


    void Start()
    {
        transform.Find("BuyBT").GetComponent<Button>().onClick.AddListener(() =>
        {
            BuyBT();
        });

        initShow();
    }
    void OnEnable()
    {
        // Starts 500 units above the centre and tweens down over 0.3 s. With Ease.OutBack it
        // overshoots slightly before settling.
        transform.localPosition = new Vector3(0, 500, 0);
        OnEnableShow();
        transform.DOLocalMoveY(0, 0.3f).SetEase(Ease.OutBack, 1f);//从上方弹出动画
    }

    // Update is called once per frame
    void Update()
    {
        updateShow();
    }


    /// <summary>
    /// 初始化显示
    /// </summary>
    void initShow()
    {
        transform.Find("Title").GetComponent<Text>().text = "这间店铺还不属于你，" + "是否买下它？";
        transform.Find("BuyBT").Find("Text").GetComponent<Text>().text = "购买";
    }
    /// <summary>
    /// 可启用时显示
    /// </summary>
    void OnEnableShow()
    {
        // Reset first, so a kind outside 0 to 5 leaves the price at 0.
        buyNeedConis = 0;
        if (MainLoad.Shop_Class_ID_Click[0] == 0)
        {
            transform.Find("Name").GetComponent<Text>().text = MainLoad.AllShopData_Sell[MainLoad.Shop_Class_ID_Click[1]][0];
            transform.Find("Info").GetComponent<Text>().text = MainLoad.AllShopData_Sell[MainLoad.Shop_Class_ID_Click[1]][12];
            buyNeedConis = int.Parse(MainLoad.AllShopData_Sell[MainLoad.Shop_Class_ID_Click[1]][10]);
        }
        else if (MainLoad.Shop_Class_ID_Click[0] == 1)
        {
            transform.Find("Name").GetComponent<Text>().text = MainLoad.AllShopData_Tech[MainLoad.Shop_Class_ID_Click[1]][0];
            transform.Find("Info").GetComponent<Text>().text = MainLoad.AllShopData_Tech[MainLoad.Shop_Class_ID_Click[1]][12];
            buyNeedConis = int.Parse(MainLoad.AllShopData_Tech[MainLoad.Shop_Class_ID_Click[1]][10]);
        }
        else if (MainLoad.Shop_Class_ID_Click[0] == 2)//银行
        {
            transform.Find("Name").GetComponent<Text>().text = "银号";
            // For kinds 2 to 5, the description is looked up through an index stored in that
            // shop's table, and the field for it differs by kind: [9] for kinds 2 and 3, [8] for
            // kind 4, [10] for kind 5.
            transform.Find("Info").GetComponent<Text>().text = MainLoad.ShopInfoOther[MainLoad.AllShopData_Coins[9]];
            buyNeedConis = MainLoad.AllShopData_Coins[7];
        }
        else if (MainLoad.Shop_Class_ID_Click[0] == 3)//客栈
        {
            transform.Find("Name").GetComponent<Text>().text = "客栈";
            transform.Find("Info").GetComponent<Text>().text = MainLoad.ShopInfoOther[MainLoad.AllShopData_Hotel[0][9]];
            buyNeedConis = MainLoad.AllShopData_Hotel[0][7];
        }
        else if (MainLoad.Shop_Class_ID_Click[0] == 4)//船坞
        {
            transform.Find("Name").GetComponent<Text>().text = "船坞";
            transform.Find("Info").GetComponent<Text>().text = MainLoad.ShopInfoOther[MainLoad.AllShopData_Ship[8]];
            buyNeedConis = MainLoad.AllShopData_Ship[7];
        }
        else if (MainLoad.Shop_Class_ID_Click[0] == 5)//当铺
        {
            transform.Find("Name").GetComponent<Text>().text = "当铺";
            transform.Find("Info").GetComponent<Text>().text = MainLoad.ShopInfoOther[MainLoad.AllShopData_Dang[10]];
            buyNeedConis = MainLoad.AllShopData_Dang[7];
        }

        transform.Find("BuyBT").Find("Conis").Find("Num").GetComponent<Text>().text = FormulaData.ShowNumDanwei(buyNeedConis);


        //显示
        for (int i = 0; i < transform.Find("Show").childCount; i++)
        {
            Destroy(transform.Find("Show").GetChild(i).gameObject);
        }
        // The path joins kind and index with no separator. Example: kind 1, index 2 loads
        // "AllShop/12".
        GameObject a = (GameObject)Instantiate((GameObject)Resources.Load("AllShop/" + MainLoad.Shop_Class_ID_Click[0].ToString() + MainLoad.Shop_Class_ID_Click[1].ToString()));
        a.transform.parent = transform.Find("Show");
        // Shown at half scale inside the Show container.
        a.transform.localScale = new Vector3(0.5f, 0.5f, 1);
        a.transform.localPosition = new Vector3(0, 0, 0);
    }

    /// <summary>
    /// 更新显示动态数据
    /// </summary>
    void updateShow()
    {
        // Uses the same test as BuyBT, so the overlay appears exactly when a click would be
        // refused.
        if (FormulaData.CoinsBiJiao() >= buyNeedConis)
        {
            if (transform.Find("BuyBT").Find("BTBack").gameObject.activeSelf)
            {
                transform.Find("BuyBT").Find("BTBack").gameObject.SetActive(false);

            }
        }
        else
        {
            if (!transform.Find("BuyBT").Find("BTBack").gameObject.activeSelf)
            {
                transform.Find("BuyBT").Find("BTBack").gameObject.SetActive(true);
            }

        }
    }

    /// <summary>
    /// 购买按钮
    /// </summary>
    void BuyBT()
    {
        MainLoad.UIAudioID = 1;
        // The check is repeated here because a click can arrive between frames after the coins
        // have changed.
        if (FormulaData.CoinsBiJiao() >= buyNeedConis)
        {
            FormulaData.AddOrRemoveCoins(buyNeedConis,"R");
            FormulaData.TaskFinish("0");
            if (MainLoad.Shop_Class_ID_Click[0] == 0)
            {
                // Buying a kind 0 shop raises MainLoad.GuidOrder to at least 14 and never lowers
                // it.
                if(MainLoad.GuidOrder < 14)
                {
                    MainLoad.GuidOrder = 14;
                }
                // Field [1] set to "1" is the ownership mark, written to the table for the clicked
                // kind.
                MainLoad.ShopData_Sell_now[MainLoad.Shop_Class_ID_Click[1]][1] = "1";
                MainLoad.isOpenShopSellPanel = true;
            }
            else if (MainLoad.Shop_Class_ID_Click[0] == 1)
            {
                MainLoad.ShopData_Tech_now[MainLoad.Shop_Class_ID_Click[1]][1] = "1";
                MainLoad.isOpenShopTechPanel = true;
            }
            else if (MainLoad.Shop_Class_ID_Click[0] == 2)//银行
            {
                MainLoad.ShopData_Coins_now[1] = "1";
                MainLoad.isOpenShopCoinsPanel = true;
            }
            else if (MainLoad.Shop_Class_ID_Click[0] == 3)//客栈
            {
                MainLoad.ShopData_Hotel_Now[1] = "1";
                MainLoad.isOpenShopHotelPanel = true;
            }
            else if (MainLoad.Shop_Class_ID_Click[0] == 4)//船坞
            {
                MainLoad.ShopData_Ship_now[1] = "1";
                MainLoad.isOpenShopShipPanel = true;
            }
            else if (MainLoad.Shop_Class_ID_Click[0] == 5)//当铺
            {
                MainLoad.ShopData_Dang_now[1] = "1";
                MainLoad.isOpenShopDangPanel = true;
            }
            FormulaData.AddExp(MainLoad.EXPForAct[0]);
            MainLoad.TipShow.Add(new List<string> { "0", "成功买下本店铺，经验值+@".Replace("@", MainLoad.EXPForAct[0].ToString()) });
            MainLoad.isSaveData = true;
            // Clearing this flag is the only close step here. The popup does not deactivate
            // itself.
            MainLoad.isOpenBuyShopPanel =false;

        }
        else
        {
            MainLoad.TipShow.Add(new List<string> { "1", "银钱不足！"});
        }
    }
}
