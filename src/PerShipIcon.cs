/*
 * Drives one entry in the ship shop list. The entry is either a buildable ship type (showID 0,
 * where the object name is the type ID) or an owned ship (showID 1, where the object name is its
 * index in MainLoad.ShipHave_now). Start wires the two buttons, resolves the type ID, then builds
 * the static parts: the name, the cost and a spawned icon prefab. Every frame, UpdateShow reads
 * the shared MainLoad tables and toggles child objects and texts to match. The buttons store an ID
 * in ShopShipPanel.ShipID_click, hide the list and open PanelD to build or PanelC to inspect.
 */
using DG.Tweening;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class PerShipIcon : MonoBehaviour
{
    /// <summary>
    /// 0 shows a ship type for building and 1 shows an owned ship; UpdateShow changes nothing for
    /// any other value.
    /// </summary>
    public int showID;
    /// <summary>
    /// Recomputed in UpdateShow for a docked owned ship: true when any cargo slot from index 5 on
    /// is not the string "null".
    /// </summary>
    private bool ishaveGoods;
    //舰船的种类
    private int shipClassID;
    // Start is called before the first frame update
    void Start()
    {
        // The listeners are added once; initData then parses the object name, so the name must be
        // set before the first frame.
        transform.Find("MakeBT").GetComponent<Button>().onClick.AddListener(() => { MakeBT(); });
        transform.Find("LookBT").GetComponent<Button>().onClick.AddListener(() => { LookBT(); });
        // initData must run before initShow, because initShow indexes AllShip_Data by shipClassID.
        initData();
        initShow();
    }

    // Update is called once per frame
    void Update()
    {
        UpdateShow();
    }
    /// <summary>
    /// For showID 0 the object name is the type ID itself; otherwise the name indexes ShipHave_now,
    /// whose element 0 holds the type ID as a string. A non-numeric name throws FormatException.
    /// </summary>
    void initData()
    {
        if (showID == 0)
        {
            shipClassID = int.Parse(name);
        }
        else
        {
            shipClassID = int.Parse((string)MainLoad.ShipHave_now[int.Parse(name)][0]);
        }
    }
    void initShow()
    {
        transform.Find("MakeBT").Find("Text").GetComponent<Text>().text = "建造";
        transform.Find("LookBT").Find("Text").GetComponent<Text>().text = "查看";
        transform.Find("Name").GetComponent<Text>().text = (string)MainLoad.AllShip_Data[shipClassID][0];
        // Column 2 of AllShip_Data is the build cost, formatted by FormulaData.ShowNumDanwei;
        // UpdateShow and MakeBT compare the same column with FormulaData.CoinsBiJiao().
        transform.Find("MakeBT").Find("Conis").Find("Num").GetComponent<Text>().text = FormulaData.ShowNumDanwei(int.Parse((string)MainLoad.AllShip_Data[shipClassID][2]));
        // Loads the prefab from Resources/AllShip/Icon/<type ID>, places it under Show, scales it
        // slightly above 1 and centres it locally.
        GameObject Ship = Instantiate((GameObject)Resources.Load("AllShip/Icon/" + shipClassID.ToString()));
        Ship.transform.parent = transform.Find("Show");
        Ship.transform.localScale = new Vector3(1.1f, 1.1f, 1f);
        Ship.transform.localPosition = new Vector3(0f, 0f, 0f);

    }
    /// <summary>
    /// Each branch compares before it writes, so a frame with no change does no SetActive call or
    /// text assignment.
    /// </summary>
    void UpdateShow()
    {
        if (showID == 0)
        {
            if (transform.Find("Lv").gameObject.activeSelf)
            {
                transform.Find("Lv").gameObject.SetActive(false);
            }
            if (transform.Find("LookBT").gameObject.activeSelf)
            {
                transform.Find("LookBT").gameObject.SetActive(false);
            }
            // Column 1 of AllShip_Data is the required dock level; with "3" the label becomes
            // 船坞3级解锁.
            if (transform.Find("State").Find("Text").GetComponent<Text>().text != "船坞@级解锁".Replace("@", (string)MainLoad.AllShip_Data[shipClassID][1]))
            {
                transform.Find("State").Find("Text").GetComponent<Text>().text = "船坞@级解锁".Replace("@", (string)MainLoad.AllShip_Data[shipClassID][1]);
            }
            if (transform.Find("State").Find("Text").GetComponent<Text>().color != new Color(0.8f, 0.8f, 0.8f))
            {
                transform.Find("State").Find("Text").GetComponent<Text>().color = new Color(0.8f, 0.8f, 0.8f);
            }
            // ShopData_Ship_now[1] is compared as the dock level. Once it reaches the required
            // level, the lock label is hidden and the build button is shown.
            if (int.Parse((string)MainLoad.ShopData_Ship_now[1]) >= int.Parse((string)MainLoad.AllShip_Data[shipClassID][1]))
            {
                if (transform.Find("State").gameObject.activeSelf)
                {
                    transform.Find("State").gameObject.SetActive(false);
                }
                if (!transform.Find("MakeBT").gameObject.activeSelf)
                {
                    transform.Find("MakeBT").gameObject.SetActive(true);
                }
                // BTBack covers the build button while coins are below the cost; MakeBT repeats
                // this check on click.
                if (FormulaData.CoinsBiJiao() >= int.Parse((string)MainLoad.AllShip_Data[shipClassID][2]))
                {
                    if (transform.Find("MakeBT").Find("BTBack").gameObject.activeSelf)
                    {
                        transform.Find("MakeBT").Find("BTBack").gameObject.SetActive(false);
                    }
                }
                else
                {
                    if (!transform.Find("MakeBT").Find("BTBack").gameObject.activeSelf)
                    {
                        transform.Find("MakeBT").Find("BTBack").gameObject.SetActive(true);
                    }
                }
            }
            else
            {
                if (!transform.Find("State").gameObject.activeSelf)
                {
                    transform.Find("State").gameObject.SetActive(true);
                }
                if (transform.Find("MakeBT").gameObject.activeSelf)
                {
                    transform.Find("MakeBT").gameObject.SetActive(false);
                }
            }
        }
        else if (showID == 1)
        {
            // Column 2 of the owned ship row is the remaining build amount. While it is above 0,
            // only the state label is shown, with the level, build and look controls hidden.
            if (int.Parse((string)MainLoad.ShipHave_now[int.Parse(name)][2]) > 0)
            {
                if (transform.Find("Lv").gameObject.activeSelf)
                {
                    transform.Find("Lv").gameObject.SetActive(false);
                }
                if (transform.Find("MakeBT").gameObject.activeSelf)
                {
                    transform.Find("MakeBT").gameObject.SetActive(false);
                }
                // Days left is the remaining amount divided by the first entry of
                // FormulaData.ShopData_Get(4, 0), rounded up. For example, 250 divided by 100
                // gives 2.5, which is shown as 3.
                if (transform.Find("State").Find("Text").GetComponent<Text>().text != "建造中...\n(预计@天后完成)".Replace("@", Mathf.CeilToInt((float.Parse(((string)MainLoad.ShipHave_now[int.Parse(name)][2])) / FormulaData.ShopData_Get(4, 0)[0])).ToString()))
                {
                    transform.Find("State").Find("Text").GetComponent<Text>().text = "建造中...\n(预计@天后完成)".Replace("@", Mathf.CeilToInt((float.Parse(((string)MainLoad.ShipHave_now[int.Parse(name)][2])) / FormulaData.ShopData_Get(4, 0)[0])).ToString());
                }
                if (transform.Find("State").Find("Text").GetComponent<Text>().color != new Color(0.8f, 0.8f, 0.8f))
                {
                    transform.Find("State").Find("Text").GetComponent<Text>().color = new Color(0.8f, 0.8f, 0.8f);
                }
                if (transform.Find("LookBT").gameObject.activeSelf)
                {
                    transform.Find("LookBT").gameObject.SetActive(false);
                }
                if (!transform.Find("State").gameObject.activeSelf)
                {
                    transform.Find("State").gameObject.SetActive(true);
                }
            }
            else
            {
                if (!transform.Find("Lv").gameObject.activeSelf)
                {
                    transform.Find("Lv").gameObject.SetActive(true);
                }
                if (transform.Find("MakeBT").gameObject.activeSelf)
                {
                    transform.Find("MakeBT").gameObject.SetActive(false);
                }
                // Column 1 holds the level; "2" is shown as "Lv 2".
                if (transform.Find("Lv").GetComponent<Text>().text != "Lv @".Replace("@", (string)MainLoad.ShipHave_now[int.Parse(name)][1]))
                {
                    transform.Find("Lv").GetComponent<Text>().text = "Lv @".Replace("@", (string)MainLoad.ShipHave_now[int.Parse(name)][1]);
                }
                // Column 3 is the days until the ship returns. While it is above 0, the state
                // label replaces the look button.
                if (int.Parse((string)MainLoad.ShipHave_now[int.Parse(name)][3]) > 0)
                {
                    if (transform.Find("State").Find("Text").GetComponent<Text>().text != "航行中...\n(预计@天后返回)".Replace("@", (string)MainLoad.ShipHave_now[int.Parse(name)][3]))
                    {
                        transform.Find("State").Find("Text").GetComponent<Text>().text = "航行中...\n(预计@天后返回)".Replace("@", (string)MainLoad.ShipHave_now[int.Parse(name)][3]);
                    }
                    if (transform.Find("State").Find("Text").GetComponent<Text>().color != new Color(0.8f, 0.8f, 0.8f))
                    {
                        transform.Find("State").Find("Text").GetComponent<Text>().color = new Color(0.8f, 0.8f, 0.8f);
                    }
                    if (transform.Find("LookBT").gameObject.activeSelf)
                    {
                        transform.Find("LookBT").gameObject.SetActive(false);
                    }
                    if (!transform.Find("State").gameObject.activeSelf)
                    {
                        transform.Find("State").gameObject.SetActive(true);
                    }
                }
                else
                {
                    if (!transform.Find("LookBT").gameObject.activeSelf)
                    {
                        transform.Find("LookBT").gameObject.SetActive(true);
                    }
                    if (transform.Find("State").gameObject.activeSelf)
                    {
                        transform.Find("State").gameObject.SetActive(false);
                    }
                    ishaveGoods = false;
                    // Entries from index 5 to the end of the row are cargo slots; the loop stops
                    // at the first one not equal to "null".
                    for (int i = 5; i < MainLoad.ShipHave_now[int.Parse(name)].Count; i++)
                    {
                        if (MainLoad.ShipHave_now[int.Parse(name)][i] != "null")
                        {
                            ishaveGoods = true;
                            break;
                        }
                    }
                    // The tip dot shows when any of three cases holds. First, an upgrade is
                    // possible: coins cover FormulaData.ShipUpCost, and the level is below both
                    // the type maximum in column 7 and the dock level. Second, column 4 is above
                    // 0. Third, any cargo is held. For example, at level 3 with dock level 3,
                    // enough coins alone do not light the dot.
                    if ((FormulaData.CoinsBiJiao() >= FormulaData.ShipUpCost(int.Parse(name)) && int.Parse((string)MainLoad.ShipHave_now[int.Parse(name)][1]) < int.Parse((string)MainLoad.AllShip_Data[shipClassID][7]) && int.Parse((string)MainLoad.ShipHave_now[int.Parse(name)][1]) < int.Parse((string)MainLoad.ShopData_Ship_now[1])) || int.Parse((string)MainLoad.ShipHave_now[int.Parse(name)][4]) > 0 || ishaveGoods)
                    {
                        if (!transform.Find("LookBT").Find("TipPoint").gameObject.activeSelf)
                        {
                            transform.Find("LookBT").Find("TipPoint").gameObject.SetActive(true);
                        }
                    }
                    else
                    {
                        if (transform.Find("LookBT").Find("TipPoint").gameObject.activeSelf)
                        {
                            transform.Find("LookBT").Find("TipPoint").gameObject.SetActive(false);
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Reachable only in catalog mode, since UpdateShow keeps MakeBT hidden for owned ships.
    /// MainLoad.UIAudioID is set to 1 on every click, whether the player can afford the ship or
    /// not.
    /// </summary>
    private void MakeBT()
    {
        MainLoad.UIAudioID = 1;
        if (FormulaData.CoinsBiJiao() >= int.Parse((string)MainLoad.AllShip_Data[shipClassID][2]))
        {
            // Relies on fixed nesting: the fifth ancestor carries ShopShipPanel and the fourth is
            // the list that gets hidden, so changing the prefab's depth breaks these lookups. The
            // type ID is stored before PanelD opens.
            transform.parent.parent.parent.parent.parent.GetComponent<ShopShipPanel>().ShipID_click = shipClassID;
            transform.parent.parent.parent.parent.gameObject.SetActive(false);
            transform.parent.parent.parent.parent.parent.Find("PanelD").gameObject.SetActive(true);
        }
        else
        {
            // When coins fall short, a tip row with code "1" and a message that the silver is
            // insufficient is queued on MainLoad.TipShow.
            MainLoad.TipShow.Add(new List<string>() { "1", "银钱不足！" });
        }
    }
    void LookBT()
    {
        MainLoad.UIAudioID = 1;
        // Unlike MakeBT, this passes the object name (the ShipHave_now index), not the type ID,
        // before opening PanelC.
        transform.parent.parent.parent.parent.parent.GetComponent<ShopShipPanel>().ShipID_click = int.Parse(name);
        transform.parent.parent.parent.parent.gameObject.SetActive(false);
        transform.parent.parent.parent.parent.parent.Find("PanelC").gameObject.SetActive(true);
    }
}
