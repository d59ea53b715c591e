/*
 * Keeps one building model under this object that matches the current level of a shop record.
 * Every frame, updateShow picks the record by ClassID, turns its level field [1] into a stage, and
 * loads the prefab AllBuild/<ClassID>/<ShopID>-<stage> from Resources only when the first child's
 * name differs. The child's name serves as the record of which model is loaded, so the same prefab
 * is never reloaded while the level stays in one stage.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class PerBuildShow : MonoBehaviour{

  /// <summary>
  /// ClassID selects the data source. "0" and "1" index the per-shop lists ShopData_Sell_now and
  /// ShopData_Tech_now by ShopID, "2" to "5" each read a single record, and any other value loads
  /// nothing.
  /// </summary>
  public string ClassID;
  /// <summary>
  /// ShopID must parse as an int for classes 0 and 1; for every class it forms the prefab path and
  /// the child-name prefix.
  /// </summary>
  public string ShopID;

  void Update(){
    updateShow();
  }

  /// <summary>
  /// The stage is floor((level − 1) / 2), computed in float: levels 1 and 2 give 0, 3 and 4 give 1,
  /// and 5 gives 2. Level 0 gives floor(−0.5) = −1, so the name ends in "--1".
  /// </summary>
  void updateShow(){
    if(ClassID == "0"){
      // A matching name means the right model is already present, so the empty branch does no work
      // on that frame.
      if(this.transform.childCount > 0 && this.transform.GetChild(0).gameObject.name == ShopID + "-" + Mathf.FloorToInt((float.Parse(MainLoad.ShopData_Sell_now[int.Parse(ShopID)][1]) - 1)/2).ToString()){

      }else{
        if(this.transform.childCount > 0){
          // Destroy is deferred to the end of the frame, so the old child still counts until then;
          // the new one becomes child 0 only from the next frame.
          Destroy(this.transform.GetChild(0).gameObject);
        }
        GameObject obj = GameObject.Instantiate<GameObject>((GameObject)Resources.Load("AllBuild/" + ClassID + "/" + ShopID + "-" + Mathf.FloorToInt((float.Parse(MainLoad.ShopData_Sell_now[int.Parse(ShopID)][1]) - 1)/2).ToString()));
        // Naming the clone with the key is what lets the check above recognise it and stop
        // reloading.
        obj.gameObject.name = ShopID + "-" + Mathf.FloorToInt((float.Parse(MainLoad.ShopData_Sell_now[int.Parse(ShopID)][1]) - 1)/2).ToString();
        // Assigning transform.parent keeps the world transform, so scale and local position are
        // reset afterwards to place the model at this object's origin.
        obj.transform.parent = this.transform;
        obj.transform.localScale = new Vector3(1,1,1);
        obj.transform.localPosition = new Vector3(0,0,0);
      }
    }else if(ClassID == "1"){
      if(this.transform.childCount > 0 && this.transform.GetChild(0).gameObject.name == ShopID + "-" + Mathf.FloorToInt((float.Parse(MainLoad.ShopData_Tech_now[int.Parse(ShopID)][1]) - 1)/2).ToString()){

      }else{
        if(this.transform.childCount > 0){
          Destroy(this.transform.GetChild(0).gameObject);
        }
        GameObject obj = GameObject.Instantiate<GameObject>((GameObject)Resources.Load("AllBuild/" + ClassID + "/" + ShopID + "-" + Mathf.FloorToInt((float.Parse(MainLoad.ShopData_Tech_now[int.Parse(ShopID)][1]) - 1)/2).ToString()));
        obj.gameObject.name = ShopID + "-" + Mathf.FloorToInt((float.Parse(MainLoad.ShopData_Tech_now[int.Parse(ShopID)][1]) - 1)/2).ToString();
        obj.transform.parent = this.transform;
        obj.transform.localScale = new Vector3(1,1,1);
        obj.transform.localPosition = new Vector3(0,0,0);
      }
    }else if(ClassID == "2"){
      // From class 2 onward, the level comes from field [1] of a single record, so ShopID only
      // affects the names and paths.
      if(this.transform.childCount > 0 && this.transform.GetChild(0).gameObject.name == ShopID + "-" + Mathf.FloorToInt((float.Parse(MainLoad.ShopData_Coins_now[1]) - 1)/2).ToString()){

      }else{
        if(this.transform.childCount > 0){
          Destroy(this.transform.GetChild(0).gameObject);
        }
        GameObject obj = GameObject.Instantiate<GameObject>((GameObject)Resources.Load("AllBuild/" + ClassID + "/" + ShopID + "-" + Mathf.FloorToInt((float.Parse(MainLoad.ShopData_Coins_now[1]) - 1)/2).ToString()));
        obj.gameObject.name = ShopID + "-" + Mathf.FloorToInt((float.Parse(MainLoad.ShopData_Coins_now[1]) - 1)/2).ToString();
        obj.transform.parent = this.transform;
        obj.transform.localScale = new Vector3(1,1,1);
        obj.transform.localPosition = new Vector3(0,0,0);
      }
    }else if(ClassID == "3"){
      if(this.transform.childCount > 0 && this.transform.GetChild(0).gameObject.name == ShopID + "-" + Mathf.FloorToInt((float.Parse(MainLoad.ShopData_Hotel_Now[1]) - 1)/2).ToString()){

      }else{
        if(this.transform.childCount > 0){
          Destroy(this.transform.GetChild(0).gameObject);
        }
        GameObject obj = GameObject.Instantiate<GameObject>((GameObject)Resources.Load("AllBuild/" + ClassID + "/" + ShopID + "-" + Mathf.FloorToInt((float.Parse(MainLoad.ShopData_Hotel_Now[1]) - 1)/2).ToString()));
        obj.gameObject.name = ShopID + "-" + Mathf.FloorToInt((float.Parse(MainLoad.ShopData_Hotel_Now[1]) - 1)/2).ToString();
        obj.transform.parent = this.transform;
        obj.transform.localScale = new Vector3(1,1,1);
        obj.transform.localPosition = new Vector3(0,0,0);
      }
    }else if(ClassID == "4"){
      if(this.transform.childCount > 0 && this.transform.GetChild(0).gameObject.name == ShopID + "-" + Mathf.FloorToInt((float.Parse(MainLoad.ShopData_Ship_now[1]) - 1)/2).ToString()){

      }else{
        if(this.transform.childCount > 0){
          Destroy(this.transform.GetChild(0).gameObject);
        }
        GameObject obj = GameObject.Instantiate<GameObject>((GameObject)Resources.Load("AllBuild/" + ClassID + "/" + ShopID + "-" + Mathf.FloorToInt((float.Parse(MainLoad.ShopData_Ship_now[1]) - 1)/2).ToString()));
        obj.gameObject.name = ShopID + "-" + Mathf.FloorToInt((float.Parse(MainLoad.ShopData_Ship_now[1]) - 1)/2).ToString();
        obj.transform.parent = this.transform;
        obj.transform.localScale = new Vector3(1,1,1);
        obj.transform.localPosition = new Vector3(0,0,0);
      }
    }else if(ClassID == "5"){
      if(this.transform.childCount > 0 && this.transform.GetChild(0).gameObject.name == ShopID + "-" + Mathf.FloorToInt((float.Parse(MainLoad.ShopData_Dang_now[1]) - 1)/2).ToString()){

      }else{
        if(this.transform.childCount > 0){
          Destroy(this.transform.GetChild(0).gameObject);
        }
        GameObject obj = GameObject.Instantiate<GameObject>((GameObject)Resources.Load("AllBuild/" + ClassID + "/" + ShopID + "-" + Mathf.FloorToInt((float.Parse(MainLoad.ShopData_Dang_now[1]) - 1)/2).ToString()));
        obj.gameObject.name = ShopID + "-" + Mathf.FloorToInt((float.Parse(MainLoad.ShopData_Dang_now[1]) - 1)/2).ToString();
        obj.transform.parent = this.transform;
        obj.transform.localScale = new Vector3(1,1,1);
        obj.transform.localPosition = new Vector3(0,0,0);
      }
    }
  }

}
