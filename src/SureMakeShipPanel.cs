/*
 * Shows a confirmation panel for building the ship whose ID the parent ShopShipPanel holds in
 * ShipID_click, with its icon, build time in days and coin cost. Each time the panel is enabled it
 * slides in and rebuilds that display. Every frame it greys the build button while coins fall
 * short of the cost. Confirming removes the cost, adds the ship to MainLoad.ShipHave_now, grants
 * experience and hands back to the sibling PanelA; cancelling returns to PanelB.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class SureMakeShipPanel : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        transform.Find("CancelBT").GetComponent<Button>().onClick.AddListener(delegate (){
            CancelBT();
        });
        transform.Find("SureBT").GetComponent<Button>().onClick.AddListener(delegate (){
            SureBT();
        });
        initShow();
    }

    private void OnEnable()
    {
        // The position is reset here on each enable, because the previous tween left the panel at
        // y=0; easing from 500 with OutBack gives a slide-in with a slight overshoot.
        transform.localPosition = new Vector3(0f, 500f, 0f);
        OnEnableShow();
        transform.DOLocalMoveY(0f, 0.3f).SetEase(Ease.OutBack, 1f);
    }

    // Update is called once per frame
    void Update()
    {
        updateShow();   
    }

    /* 初始化显示 */
    void initShow()
    {
        transform.Find("Title").GetComponent<Text>().text = "建造商船";
        transform.Find("CancelBT").Find("Text").GetComponent<Text>().text = "返回";
        transform.Find("SureBT").Find("Text").GetComponent<Text>().text = "建造";
    }

    /* 打开时刷新显示 */
    void OnEnableShow()
    {
        // Destroy takes effect at the end of the frame, so childCount stays fixed during this loop
        // and every old icon is removed by index.
        for(int i = 0; i < transform.Find("ShipShow").childCount; i++)
        {
            Destroy(transform.Find("ShipShow").GetChild(i).gameObject);
        }
        GameObject shipIcon = (GameObject)Instantiate(Resources.Load("AllShip/Icon/"+transform.parent.GetComponent<ShopShipPanel>().ShipID_click));
        shipIcon.transform.parent = transform.Find("ShipShow");
        shipIcon.transform.localScale = new Vector3(1f, 1f, 1f);
        shipIcon.transform.localPosition = new Vector3(0f, 0f, 0f);
        // Days are column 3 of the ship's row divided by the first value from ShopData_Get(4, 0),
        // rounded up: 10 over 3 is 3.33, shown as 4.
        transform.Find("BulidTime").GetComponent<Text>().text = "预计建造时间：@天".Replace("@", Mathf.CeilToInt(float.Parse(MainLoad.AllShip_Data[transform.parent.GetComponent<ShopShipPanel>().ShipID_click][3]) / FormulaData.ShopData_Get(4, 0)[0]).ToString());
        transform.Find("SureBT").Find("Conis").Find("Num").GetComponent<Text>().text = FormulaData.ShowNumDanwei(int.Parse(MainLoad.AllShip_Data[transform.parent.GetComponent<ShopShipPanel>().ShipID_click][2]));
    }

    /* 刷新显示 */
    void updateShow()
    {
        // Column 2 of the ship's row is the coin cost; the BTBack overlay is toggled only when its
        // state has to change.
        if(FormulaData.CoinsBiJiao() >= int.Parse(MainLoad.AllShip_Data[transform.parent.GetComponent<ShopShipPanel>().ShipID_click][2]))
        {
            if (transform.Find("SureBT").Find("BTBack").gameObject.activeSelf)
            {
                transform.Find("SureBT").Find("BTBack").gameObject.SetActive(false);
            }
        }
        else
        {
            if (!transform.Find("SureBT").Find("BTBack").gameObject.activeSelf)
            {
                transform.Find("SureBT").Find("BTBack").gameObject.SetActive(true);
            }
        }
    }

    /* 取消按钮 */
    void CancelBT()
    {
        MainLoad.UIAudioID = 1;
        transform.parent.Find("PanelB").gameObject.SetActive(true);
        gameObject.SetActive(false);
    }

    /* 确定按钮 */
    void SureBT()
    {
        MainLoad.UIAudioID = 1;
        // The cost is checked again here instead of relying on the greyed overlay.
        if (FormulaData.CoinsBiJiao() >= int.Parse(MainLoad.AllShip_Data[transform.parent.GetComponent<ShopShipPanel>().ShipID_click][2]))
        {
            FormulaData.AddOrRemoveCoins(int.Parse(MainLoad.AllShip_Data[transform.parent.GetComponent<ShopShipPanel>().ShipID_click][2]), "R");
            // The new entry holds 13 strings: the ship ID, "1", the same column 3 value used for
            // build time, two "0" values and eight "null" strings.
            MainLoad.ShipHave_now.Add(new List<string> { transform.parent.GetComponent<ShopShipPanel>().ShipID_click.ToString(), "1", MainLoad.AllShip_Data[transform.parent.GetComponent<ShopShipPanel>().ShipID_click][3], "0", "0", "null", "null", "null", "null", "null", "null", "null", "null" });
            transform.parent.Find("PanelA").gameObject.SetActive(true);
            // AllShipShow is sent only after PanelA is active, so its list includes the entry just
            // added.
            transform.parent.Find("PanelA").gameObject.SendMessage("AllShipShow");
            FormulaData.AddExp(MainLoad.EXPForAct[15]);
            MainLoad.TipShow.Add(new List<string> { "0", "开始建造，经验值+@".Replace("@", MainLoad.EXPForAct[15].ToString()) });
            MainLoad.isSaveData = true;
            gameObject.SetActive(false);
        }
        else
        {
            MainLoad.TipShow.Add(new List<string> { "1", "银钱不足！" });
        }
    }
}
