/*
 * Turns on map buildings as the level in MainLoad.PerData[2] reaches each building's unlock
 * requirement. Each Update compares that level with the last one seen, and only on a change does
 * it scan the inactive children. Each child's PerShopShow ClassID chooses the MainLoad shop table
 * that holds its required level. Buildings are only ever activated, never hidden again.
 */
using UnityEngine;

//检查码师等级控制地图建筑可交互状态
public class MapUI : MonoBehaviour
{
    /// <summary>
    /// Last level seen. Setting it to "-1" in initdata forces a full scan on the first Update.
    /// </summary>
    private string PlayerLv_Last;
    void Start()
    {
        initdata();
    }

    // Update is called once per frame
    void Update()
    {
        UpdateShow();
    }

    void initdata(){
        PlayerLv_Last = "-1";
    }

    void UpdateShow(){
        // The scan runs only on frames where the level string changes, so the cost of the loop
        // falls on those frames.
        if(PlayerLv_Last!=MainLoad.PerData[2]){
            PlayerLv_Last=MainLoad.PerData[2];
            for (int i=0;i<this.transform.childCount;i++){
                // Active children are skipped, and every inactive child is expected to carry a
                // PerShopShow component.
                if(!this.transform.GetChild(i).gameObject.activeSelf){
                    if(this.transform.GetChild(i).GetComponent<PerShopShow>().ClassID==0){
                        // Classes 0 and 1 read column 9 of the child's own ShopID row, parsed from
                        // text. Classes 2, 4 and 5 use index 6 of a single table, and class 3 uses
                        // row 0. Any other ClassID leaves the child hidden.
                        if(int.Parse(MainLoad.PerData[2])>=int.Parse(MainLoad.AllShopData_Sell[this.transform.GetChild(i).GetComponent<PerShopShow>().ShopID][9])){
                            this.transform.GetChild(i).gameObject.SetActive(true);
                        }
                    }else if(this.transform.GetChild(i).GetComponent<PerShopShow>().ClassID==1){
                        if(int.Parse(MainLoad.PerData[2])>=int.Parse(MainLoad.AllShopData_Tech[this.transform.GetChild(i).GetComponent<PerShopShow>().ShopID][9])){
                            this.transform.GetChild(i).gameObject.SetActive(true);
                        }
                    }else if(this.transform.GetChild(i).GetComponent<PerShopShow>().ClassID==2){
                        if(int.Parse(MainLoad.PerData[2])>=MainLoad.AllShopData_Coins[6]){
                            this.transform.GetChild(i).gameObject.SetActive(true);
                        }
                    }else if(this.transform.GetChild(i).GetComponent<PerShopShow>().ClassID==3){
                        if(int.Parse(MainLoad.PerData[2])>=MainLoad.AllShopData_Hotel[0][6]){
                            this.transform.GetChild(i).gameObject.SetActive(true);
                        }
                    }else if(this.transform.GetChild(i).GetComponent<PerShopShow>().ClassID==4){ 
                        if(int.Parse(MainLoad.PerData[2])>=MainLoad.AllShopData_Ship[6]){
                            this.transform.GetChild(i).gameObject.SetActive(true);
                        }
                    }else if(this.transform.GetChild(i).GetComponent<PerShopShow>().ClassID==5){ 
                        if(int.Parse(MainLoad.PerData[2])>=MainLoad.AllShopData_Dang[6]){
                            this.transform.GetChild(i).gameObject.SetActive(true);
                        } 
                    }
                }
            }
        }
    }
}
