/*
 * Shows and collects the coins a ship has earned. The ship's entry is MainLoad.ShipHave_now at the
 * index held by the ShopShipPanel two levels up. Each time the panel is enabled it shows slot 4 of
 * that entry. The button adds slot 4 to the player's coins, resets the slot, and tells the parent
 * to switch views.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class GetCoinsPanel_Ship : MonoBehaviour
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
       
        transform.Find("Tip").GetComponent<Text>().text = "贸易所获银钱";
        transform.Find("GetBT").Find("Text").GetComponent<Text>().text = "获取";
        
    }
    void OnEnableShow()
    {
        // The count is re-read on every enable, so it is current whenever the panel reopens.
        // int.Parse throws if slot 4 does not hold an integer string.
        transform.Find("Conis").Find("Num").GetComponent<Text>().text = FormulaData.ShowNumDanwei(int.Parse(MainLoad.ShipHave_now[transform.parent.parent.GetComponent<ShopShipPanel>().ShipID_click][4]));
        
    }



    void GetBT()
    {
        MainLoad.UIAudioID = 1;
        FormulaData.AddOrRemoveCoins(int.Parse(MainLoad.ShipHave_now[transform.parent.parent.GetComponent<ShopShipPanel>().ShipID_click][4]), "A");

        MainLoad.TipShow.Add(new List<string> { "2", MainLoad.ShipHave_now[transform.parent.parent.GetComponent<ShopShipPanel>().ShipID_click][4] });
        // Resetting the slot after the payout stops a second click from paying again. The tip
        // above copies the amount before it is cleared.
        MainLoad.ShipHave_now[transform.parent.parent.GetComponent<ShopShipPanel>().ShipID_click][4] = "0";
        transform.parent.gameObject.SendMessage("SwitchShow");
        MainLoad.isSaveData = true;
    }

}
