/*
 * Shows one owned ship, selected by ShipID_click on the parent ShopShipPanel, which indexes
 * MainLoad.ShipHave_now. Listeners and fixed labels are set once in Start. Name, icon, level,
 * stats and trip state are redrawn in OnEnable, so each opening reflects the ship currently
 * chosen. Update keeps the upgrade overlay in step with coins and dock level. Buy and sell record
 * BuyOrSell on the parent and hand over to PanelE, and exit returns to PanelA.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
public class ShopShipPanelC : MonoBehaviour
{
    void Start()
    {
        transform.Find("UpLvBT").GetComponent<Button>().onClick.AddListener(() =>
        {
            UpLvBT();
        });

        transform.Find("BuyBT").GetComponent<Button>().onClick.AddListener(() =>
        {
            BuyBT();
        });

        transform.Find("SellBT").GetComponent<Button>().onClick.AddListener(() =>
        {
            SellBT();
        });

        transform.Find("ExitBT").GetComponent<Button>().onClick.AddListener(() =>
        {
            ExitBT();
        });
        initShow();
    }
    void Update()
    {
        updateShow();
    }
    /// <summary>
    /// On the first activation this runs before Start. OnEnableShow reads only MainLoad and the
    /// parent, so it does not depend on Start.
    /// </summary>
    void OnEnable()
    {
        transform.localPosition = new Vector3(0, 500, 0);
        OnEnableShow();
        //播放窗体动画动画
        transform.DOLocalMoveY(0, 0.3f).SetEase(Ease.OutBack, 1);
    }
    void initShow()
    {
        transform.Find("UpLvBT").Find("Text").GetComponent<Text>().text = "升级";
        transform.Find("BuyBT").Find("Text").GetComponent<Text>().text = "外出采购";
        transform.Find("SellBT").Find("Text").GetComponent<Text>().text = "外出售货";
        transform.Find("ExitBT").Find("Text").GetComponent<Text>().text = "返回";
        transform.Find("LvMaxTip").GetComponent<Text>().text = "(已满级)";
    }
    void OnEnableShow()
    {
        ShipShow();
        UpLvShow();
        ShipdataShow();
        SwitchShow();
    }
    void updateShow()
    {
        // The overlay is hidden only when coins cover ShipUpCost and the ship's level is below the
        // dock level ShopData_Ship_now[1], the same tests UpLvBT makes. The ship's own maximum is
        // not tested, because UpLvShow hides the button at that level.
        if (FormulaData.CoinsBiJiao() >= FormulaData.ShipUpCost(transform.parent.GetComponent<ShopShipPanel>().ShipID_click) && int.Parse(MainLoad.ShipHave_now[transform.parent.GetComponent<ShopShipPanel>().ShipID_click][1]) < int.Parse(MainLoad.ShopData_Ship_now[1]))
        {
            if (transform.Find("UpLvBT").Find("BTBack").gameObject.activeSelf)
            {
                transform.Find("UpLvBT").Find("BTBack").gameObject.SetActive(false);
            }
        }
        else
        {
            if (!transform.Find("UpLvBT").Find("BTBack").gameObject.activeSelf)
            {
                transform.Find("UpLvBT").Find("BTBack").gameObject.SetActive(true);
            }
        }
    }
    void ShipShow()
    {
        // Column 0 of the owned row indexes AllShip_Data, whose column 0 is shown as the name. The
        // same value also picks the icon prefab path.
        transform.Find("Name").GetComponent<Text>().text = MainLoad.AllShip_Data[int.Parse(MainLoad.ShipHave_now[transform.parent.GetComponent<ShopShipPanel>().ShipID_click][0])][0];
        // Clears the previous icon. Destroy is deferred to the end of the frame, so indexing stays
        // valid while the loop runs.
        for (int i = 0; i < transform.Find("ShipShow").childCount; i++)
        {
            Destroy(transform.Find("ShipShow").GetChild(i).gameObject);
        }
        GameObject a = (GameObject)GameObject.Instantiate(Resources.Load("AllShip/Icon/" + MainLoad.ShipHave_now[transform.parent.GetComponent<ShopShipPanel>().ShipID_click][0]));
        a.transform.parent = transform.Find("ShipShow");
        a.transform.localScale = new Vector3(1, 1, 1);
        a.transform.localPosition = new Vector3(0, 0, 0);
    }
    void UpLvShow()
    {
        transform.Find("Lv").GetComponent<Text>().text = "等级：@".Replace("@", MainLoad.ShipHave_now[transform.parent.GetComponent<ShopShipPanel>().ShipID_click][1]);
        transform.Find("UpLvBT").Find("Conis").Find("Num").GetComponent<Text>().text = FormulaData.ShowNumDanwei(FormulaData.ShipUpCost(transform.parent.GetComponent<ShopShipPanel>().ShipID_click));
        // The ship's maximum level is column 7 of its AllShip_Data row. Reaching it hides the
        // button and shows LvMaxTip.
        if (int.Parse(MainLoad.ShipHave_now[transform.parent.GetComponent<ShopShipPanel>().ShipID_click][1]) < int.Parse(MainLoad.AllShip_Data[int.Parse(MainLoad.ShipHave_now[transform.parent.GetComponent<ShopShipPanel>().ShipID_click][0])][7]))
        {
            transform.Find("UpLvBT").gameObject.SetActive(true);
            transform.Find("LvMaxTip").gameObject.SetActive(false);
        }
        else
        {
            transform.Find("UpLvBT").gameObject.SetActive(false);
            transform.Find("LvMaxTip").gameObject.SetActive(true);
        }
    }
    void ShipdataShow()
    {
        // Index 0 of ShipData_Get is shown as load and index 1 as speed.
        transform.Find("CangNum").GetComponent<Text>().text = "载量：@".Replace("@", FormulaData.ShipData_Get(transform.parent.GetComponent<ShopShipPanel>().ShipID_click)[0].ToString());
        transform.Find("Speed").GetComponent<Text>().text = "速度：@".Replace("@", FormulaData.ShipData_Get(transform.parent.GetComponent<ShopShipPanel>().ShipID_click)[1].ToString());
    }
    void SwitchShow()
    {
        // Picks one of three states. If column 4 is above zero, only GetCoinsPanel shows.
        // Otherwise, if any cargo slot is filled, GetGoodsPanel shows. If neither applies, the buy
        // and sell buttons show.
        if (int.Parse(MainLoad.ShipHave_now[transform.parent.GetComponent<ShopShipPanel>().ShipID_click][4])>0)
        {
            transform.Find("BuyBT").gameObject.SetActive(false);
            transform.Find("SellBT").gameObject.SetActive(false);
            transform.Find("GetGoodsPanel").gameObject.SetActive(false);
            transform.Find("GetCoinsPanel").gameObject.SetActive(true);
        }
        else
        {
            bool issell = false;
            // Scans from column 5 to the end of the row and stops at the first entry that is not
            // the literal "null". For example, a 7-column row with column 6 filled shows
            // GetGoodsPanel.
            for (int i = 5; i < MainLoad.ShipHave_now[transform.parent.GetComponent<ShopShipPanel>().ShipID_click].Count; i++)
            {
                if (MainLoad.ShipHave_now[transform.parent.GetComponent<ShopShipPanel>().ShipID_click][i] != "null")
                {
                    issell = true;
                    break;
                }
            }
            if (issell)
            {
                transform.Find("BuyBT").gameObject.SetActive(false);
                transform.Find("SellBT").gameObject.SetActive(false);
                transform.Find("GetGoodsPanel").gameObject.SetActive(true);
                transform.Find("GetCoinsPanel").gameObject.SetActive(false);
            }
            else
            {
                transform.Find("BuyBT").gameObject.SetActive(true);
                transform.Find("SellBT").gameObject.SetActive(true);
                transform.Find("GetGoodsPanel").gameObject.SetActive(false);
                transform.Find("GetCoinsPanel").gameObject.SetActive(false);
            }
        }
    }
    void UpLvBT()
    {
        MainLoad.UIAudioID = 1;
        // A ship may not reach the dock's level. This is checked first, so 请升级船坞 wins over a
        // resource shortage.
        if (int.Parse(MainLoad.ShipHave_now[transform.parent.GetComponent<ShopShipPanel>().ShipID_click][1]) < int.Parse(MainLoad.ShopData_Ship_now[1]))
        {
            if (FormulaData.CoinsBiJiao() >= FormulaData.ShipUpCost(transform.parent.GetComponent<ShopShipPanel>().ShipID_click))
            {
                FormulaData.AddOrRemoveCoins(FormulaData.ShipUpCost(transform.parent.GetComponent<ShopShipPanel>().ShipID_click), "R");
                // Bumps the level as a string. UpLvShow then redraws the cost and max state, and
                // ShipdataShow redraws stats that depend on the level.
                MainLoad.ShipHave_now[transform.parent.GetComponent<ShopShipPanel>().ShipID_click][1] = (int.Parse(MainLoad.ShipHave_now[transform.parent.GetComponent<ShopShipPanel>().ShipID_click][1])+1).ToString();
                FormulaData.AddExp(MainLoad.EXPForAct[16]);
                MainLoad.TipShow.Add(new List<string> { "0", "等级+1，经验值+@".Replace("@", MainLoad.EXPForAct[16].ToString()) });
                UpLvShow();
                ShipdataShow();
                MainLoad.isSaveData = true;
            }
            else
            {
                MainLoad.TipShow.Add(new List<string> { "1", "资源不足！" });
            }
        }
        else
        {
            MainLoad.TipShow.Add(new List<string> { "1", "请升级船坞！" });
        }
    }
    void BuyBT()
    {
        MainLoad.UIAudioID = 1;
        // Sets 0 for buy, and SellBT sets 1 for sell, on the parent before PanelE is activated.
        // PanelE's OnEnable then resets its own sub-panels.
        transform.parent.GetComponent<ShopShipPanel>().BuyOrSell = 0;
        transform.parent.Find("PanelE").gameObject.SetActive(true);
        gameObject.SetActive(false);
    }
    void SellBT()
    {
        MainLoad.UIAudioID = 1;
        transform.parent.GetComponent<ShopShipPanel>().BuyOrSell = 1;
        transform.parent.Find("PanelE").gameObject.SetActive(true);
        gameObject.SetActive(false);
    }
    void ExitBT()
    {
        MainLoad.UIAudioID = 1;
        // Returns to PanelA, not PanelB, the panel where owned ships are listed.
        transform.parent.Find("PanelA").gameObject.SetActive(true);
        gameObject.SetActive(false);
    }
}
