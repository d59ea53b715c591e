/*
 * Lists and collects the goods a ship has brought back. The clicked ship's entry in
 * MainLoad.ShipHave_now is found through the grandparent ShopShipPanel. From index 5 onward it
 * holds goods, each as "id|count" or as the literal "null" for an empty slot. On enable the panel
 * rebuilds one icon per filled slot. The button merges every filled slot into MainLoad.PropHave,
 * queues a tip, empties the slot and tells the parent to switch views.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;


public class GetGoodsPanel_Ship : MonoBehaviour
{
    
    void Start()
    {
        
        transform.Find("GetBT").GetComponent<Button>().onClick.AddListener(() => { GetBT(); });
       
        initShow();
    }
    private void OnEnable()
    {
        OnEnableShow();
    }

    void initShow()
    {
        
        transform.Find("Tip").GetComponent<Text>().text = "商船运回商品";
        transform.Find("GetBT").Find("Text").GetComponent<Text>().text = "获取";

    }


    void OnEnableShow()
    {
        for (int i = 0; i < transform.Find("AllGoods").Find("Viewport").Find("Content").childCount; i++)
        {
            // Destroy removes objects at the end of the frame, so childCount does not shrink
            // during this loop and every old icon is visited.
            Destroy(transform.Find("AllGoods").Find("Viewport").Find("Content").GetChild(i).gameObject);
        }



        // The content height is set to a fixed 310 units and does not grow with the number of
        // icons.
        transform.Find("AllGoods").Find("Viewport").Find("Content").GetComponent<RectTransform>().SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, 310f);

        for (int i = 5; i < MainLoad.ShipHave_now[transform.parent.parent.GetComponent<ShopShipPanel>().ShipID_click].Count; i++)
        {

            if (MainLoad.ShipHave_now[transform.parent.parent.GetComponent<ShopShipPanel>().ShipID_click][i] != "null")
            {

                GameObject a = (GameObject)Instantiate(Resources.Load("AllGoods/Have/" + MainLoad.ShipHave_now[transform.parent.parent.GetComponent<ShopShipPanel>().ShipID_click][i].Split('|')[0]));

            a.transform.parent = transform.Find("AllGoods").Find("Viewport").Find("Content");
                a.transform.Find("Num").GetComponent<Text>().text = MainLoad.ShipHave_now[transform.parent.parent.GetComponent<ShopShipPanel>().ShipID_click][i].Split('|')[1];
                a.transform.localScale = new Vector3(1, 1, 1);
                // Icons form a 4-column grid with 150-unit spacing, counted from slot 5. For slot
                // 10, (10-5)%4 = 1 gives x = 230 and floor(5/4) = 1 gives y = -230. Because the
                // grid position comes from the slot index, "null" slots leave gaps in the grid.
                a.transform.localPosition = new Vector3(80 + 150 * ((i-5) % 4), -80 - 150 * Mathf.FloorToInt((i-5) / 4f), 0);

            }

        }
    }




    void GetBT()
    {

        MainLoad.UIAudioID = 1;
        for (int i = 5; i < MainLoad.ShipHave_now[transform.parent.parent.GetComponent<ShopShipPanel>().ShipID_click].Count; i++)
        {
            if (MainLoad.ShipHave_now[transform.parent.parent.GetComponent<ShopShipPanel>().ShipID_click][i] != "null")
            {
                bool isHave = false;
                // Searches linearly for a PropHave row whose first field matches the good's id. On
                // a match the counts are added as integers, so "3" held plus "5" shipped becomes
                // "8". The break stops at the first matching row.
                for (int j = 0; j < MainLoad.PropHave.Count; j++)
                {
                    if (MainLoad.PropHave[j][0] == MainLoad.ShipHave_now[transform.parent.parent.GetComponent<ShopShipPanel>().ShipID_click][i].Split('|')[0])
                    {
                        isHave = true;
                        MainLoad.PropHave[j][1] = (int.Parse(MainLoad.PropHave[j][1]) + int.Parse(MainLoad.ShipHave_now[transform.parent.parent.GetComponent<ShopShipPanel>().ShipID_click][i].Split('|')[1])).ToString();
                        break;
                    }
                    
                }
                if (!isHave)
                {
                    // When no row matches, a new [id, count] row is appended.
                    MainLoad.PropHave.Add(new List<string> { MainLoad.ShipHave_now[transform.parent.parent.GetComponent<ShopShipPanel>().ShipID_click][i].Split('|')[0], MainLoad.ShipHave_now[transform.parent.parent.GetComponent<ShopShipPanel>().ShipID_click][i].Split('|')[1] });
                }
                
                MainLoad.TipShow.Add(new List<string> { "4", MainLoad.ShipHave_now[transform.parent.parent.GetComponent<ShopShipPanel>().ShipID_click][i].Split('|')[0] + '|'+ MainLoad.ShipHave_now[transform.parent.parent.GetComponent<ShopShipPanel>().ShipID_click][i].Split('|')[1] });
                // Marking the slot "null" makes it empty, so OnEnableShow and later clicks skip
                // it.
                MainLoad.ShipHave_now[transform.parent.parent.GetComponent<ShopShipPanel>().ShipID_click][i] = "null";
                transform.parent.gameObject.SendMessage("SwitchShow");
                MainLoad.isSaveData = true;
            }
        }

    }

}
