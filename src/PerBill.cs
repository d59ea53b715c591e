/*
 * Drives one row of a loan list whose GameObject name is an integer index into
 * MainLoad.CoinsBill_now. Each entry is a list of strings, read here as [0] a name put into the
 * info label, [1] a status code, [2] the amount, [3] an interest percentage and [5] a day count.
 * Start wires four buttons and sets fixed captions. Every frame, Allshow rewrites labels and
 * toggles buttons from the status code, and updateBTBackShow covers the lend button when coins
 * fall short. The button handlers change the shared entry or remove it, and raise MainLoad flags
 * for saving, list refresh, audio and tips.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Collections.Generic;
using DG.Tweening;

public class PerBill : MonoBehaviour{

  void Start(){
    // Each child is looked up by exact name; a missing child makes Find return null, and the
    // chained GetComponent call then throws.
    this.transform.Find("NoBT").GetComponent<Button>().onClick.AddListener(delegate{
      NoBT();
    });
    this.transform.Find("YesBT").GetComponent<Button>().onClick.AddListener(delegate{
      YesBT();
    });
    this.transform.Find("GetBT").GetComponent<Button>().onClick.AddListener(delegate{
      GetBT();
    });
    this.transform.Find("GiveUpBT").GetComponent<Button>().onClick.AddListener(delegate{
      GiveUpBT();
    });
    initShow();
  }

  /// <summary>
  /// Both refreshes run every frame, so changes to the shared entry show up without any
  /// notification, whether they are made here or elsewhere.
  /// </summary>
  void Update(){
    Allshow();
    updateBTBackShow();
  }

  /// <summary>
  /// These are fixed captions; the per-entry fields are filled by Allshow.
  /// </summary>
  void initShow(){
    this.transform.Find("TipA").GetComponent<Text>().text = "数额：";
    this.transform.Find("NoBT").Find("Text").GetComponent<Text>().text = "不借";
    this.transform.Find("YesBT").Find("Text").GetComponent<Text>().text = "出借";
    this.transform.Find("GetBT").Find("Text").GetComponent<Text>().text = "收回";
    this.transform.Find("GiveUpBT").Find("Text").GetComponent<Text>().text = "放弃";
  }

  /// <summary>
  /// Chooses the view by status code [1]. "0" shows the decline and lend buttons; "1" hides all
  /// four; "2" shows only the collect button and swaps the day count for a fixed text; "3" shows
  /// only the give-up button with a red suffix. Any other code matches no branch and leaves the row
  /// as it was.
  /// </summary>
  void Allshow(){
    // int.Parse(this.name) throws if the object name is not an integer, and the index must lie
    // inside CoinsBill_now, so each row must be named after its entry's position.
    if(MainLoad.CoinsBill_now[int.Parse(this.name)][1] == "0"){
      // The "@" in the template is replaced by field [0]; comparing before assigning skips the
      // write on frames where nothing changed.
      if(this.transform.Find("Info").GetComponent<Text>().text != "@借贷一笔！".Replace("@",MainLoad.CoinsBill_now[int.Parse(this.name)][0])){
        this.transform.Find("Info").GetComponent<Text>().text = "@借贷一笔！".Replace("@",MainLoad.CoinsBill_now[int.Parse(this.name)][0]);
      }
      // Field [2] must parse as an int; a value outside int range makes int.Parse throw.
      if(this.transform.Find("Conis").Find("Num").GetComponent<Text>().text != FormulaData.ShowNumDanwei(int.Parse(MainLoad.CoinsBill_now[int.Parse(this.name)][2]))){
        this.transform.Find("Conis").Find("Num").GetComponent<Text>().text = FormulaData.ShowNumDanwei(int.Parse(MainLoad.CoinsBill_now[int.Parse(this.name)][2]));
      }
      if(this.transform.Find("LiXi").GetComponent<Text>().text != "利息：@%".Replace("@",MainLoad.CoinsBill_now[int.Parse(this.name)][3])){
        this.transform.Find("LiXi").GetComponent<Text>().text = "利息：@%".Replace("@",MainLoad.CoinsBill_now[int.Parse(this.name)][3]);
      }
      if(this.transform.Find("TimeDays").GetComponent<Text>().text != "期限：@天".Replace("@",MainLoad.CoinsBill_now[int.Parse(this.name)][5])){
        this.transform.Find("TimeDays").GetComponent<Text>().text = "期限：@天".Replace("@",MainLoad.CoinsBill_now[int.Parse(this.name)][5]);
      }
      // Only status 0 offers the lend choice; collect and give-up are hidden.
      if(!this.transform.Find("NoBT").gameObject.activeSelf){
        this.transform.Find("NoBT").gameObject.SetActive(true);
      }
      if(!this.transform.Find("YesBT").gameObject.activeSelf){
        this.transform.Find("YesBT").gameObject.SetActive(true);
      }
      if(this.transform.Find("GetBT").gameObject.activeSelf){
        this.transform.Find("GetBT").gameObject.SetActive(false);
      }
      if(this.transform.Find("GiveUpBT").gameObject.activeSelf){
        this.transform.Find("GiveUpBT").gameObject.SetActive(false);
      }
    }else if(MainLoad.CoinsBill_now[int.Parse(this.name)][1] == "1"){
      // Status 1 is set by YesBT; no button is offered, and nothing in this class moves the entry
      // on from here.
      if(this.transform.Find("Info").GetComponent<Text>().text != "@借贷一笔<color=#187D00ff>(未到还款日)</color>".Replace("@",MainLoad.CoinsBill_now[int.Parse(this.name)][0])){
        this.transform.Find("Info").GetComponent<Text>().text = "@借贷一笔<color=#187D00ff>(未到还款日)</color>".Replace("@",MainLoad.CoinsBill_now[int.Parse(this.name)][0]);
      }
      if(this.transform.Find("Conis").Find("Num").GetComponent<Text>().text != FormulaData.ShowNumDanwei(int.Parse(MainLoad.CoinsBill_now[int.Parse(this.name)][2]))){
        this.transform.Find("Conis").Find("Num").GetComponent<Text>().text = FormulaData.ShowNumDanwei(int.Parse(MainLoad.CoinsBill_now[int.Parse(this.name)][2]));
      }
      if(this.transform.Find("LiXi").GetComponent<Text>().text != "利息：@%".Replace("@",MainLoad.CoinsBill_now[int.Parse(this.name)][3])){
        this.transform.Find("LiXi").GetComponent<Text>().text = "利息：@%".Replace("@",MainLoad.CoinsBill_now[int.Parse(this.name)][3]);
      }
      if(this.transform.Find("TimeDays").GetComponent<Text>().text != "期限：@天".Replace("@",MainLoad.CoinsBill_now[int.Parse(this.name)][5])){
        this.transform.Find("TimeDays").GetComponent<Text>().text = "期限：@天".Replace("@",MainLoad.CoinsBill_now[int.Parse(this.name)][5]);
      }
      if(this.transform.Find("NoBT").gameObject.activeSelf){
        this.transform.Find("NoBT").gameObject.SetActive(false);
      }
      if(this.transform.Find("YesBT").gameObject.activeSelf){
        this.transform.Find("YesBT").gameObject.SetActive(false);
      }
      if(this.transform.Find("GetBT").gameObject.activeSelf){
        this.transform.Find("GetBT").gameObject.SetActive(false);
      }
      if(this.transform.Find("GiveUpBT").gameObject.activeSelf){
        this.transform.Find("GiveUpBT").gameObject.SetActive(false);
      }
    }else if(MainLoad.CoinsBill_now[int.Parse(this.name)][1] == "2"){
      if(this.transform.Find("Info").GetComponent<Text>().text != "@借贷一笔<color=#187D00ff>(本息已还)</color>".Replace("@",MainLoad.CoinsBill_now[int.Parse(this.name)][0])){
        this.transform.Find("Info").GetComponent<Text>().text = "@借贷一笔<color=#187D00ff>(本息已还)</color>".Replace("@",MainLoad.CoinsBill_now[int.Parse(this.name)][0]);
      }
      if(this.transform.Find("Conis").Find("Num").GetComponent<Text>().text != FormulaData.ShowNumDanwei(int.Parse(MainLoad.CoinsBill_now[int.Parse(this.name)][2]))){
        this.transform.Find("Conis").Find("Num").GetComponent<Text>().text = FormulaData.ShowNumDanwei(int.Parse(MainLoad.CoinsBill_now[int.Parse(this.name)][2]));
      }
      if(this.transform.Find("LiXi").GetComponent<Text>().text != "利息：@%".Replace("@",MainLoad.CoinsBill_now[int.Parse(this.name)][3])){
        this.transform.Find("LiXi").GetComponent<Text>().text = "利息：@%".Replace("@",MainLoad.CoinsBill_now[int.Parse(this.name)][3]);
      }
      // In this state, the fixed text replaces the day count from field [5].
      if(this.transform.Find("TimeDays").GetComponent<Text>().text != "期限：到期！"){
        this.transform.Find("TimeDays").GetComponent<Text>().text = "期限：到期！";
      }
      if(this.transform.Find("NoBT").gameObject.activeSelf){
        this.transform.Find("NoBT").gameObject.SetActive(false);
      }
      if(this.transform.Find("YesBT").gameObject.activeSelf){
        this.transform.Find("YesBT").gameObject.SetActive(false);
      }
      // Collecting is the only action here; GetBT pays out principal plus interest.
      if(!this.transform.Find("GetBT").gameObject.activeSelf){
        this.transform.Find("GetBT").gameObject.SetActive(true);
      }
      if(this.transform.Find("GiveUpBT").gameObject.activeSelf){
        this.transform.Find("GiveUpBT").gameObject.SetActive(false);
      }
    }else if(MainLoad.CoinsBill_now[int.Parse(this.name)][1] == "3"){
      // For an overdue entry, the only action offered is GiveUpBT, which drops the entry without
      // any payout.
      if(this.transform.Find("Info").GetComponent<Text>().text != "@借贷一笔<color=#B50000ff>(逾期未还)</color>".Replace("@",MainLoad.CoinsBill_now[int.Parse(this.name)][0])){
        this.transform.Find("Info").GetComponent<Text>().text = "@借贷一笔<color=#B50000ff>(逾期未还)</color>".Replace("@",MainLoad.CoinsBill_now[int.Parse(this.name)][0]);
      }
      if(this.transform.Find("Conis").Find("Num").GetComponent<Text>().text != FormulaData.ShowNumDanwei(int.Parse(MainLoad.CoinsBill_now[int.Parse(this.name)][2]))){
        this.transform.Find("Conis").Find("Num").GetComponent<Text>().text = FormulaData.ShowNumDanwei(int.Parse(MainLoad.CoinsBill_now[int.Parse(this.name)][2]));
      }
      if(this.transform.Find("LiXi").GetComponent<Text>().text != "利息：@%".Replace("@",MainLoad.CoinsBill_now[int.Parse(this.name)][3])){
        this.transform.Find("LiXi").GetComponent<Text>().text = "利息：@%".Replace("@",MainLoad.CoinsBill_now[int.Parse(this.name)][3]);
      }
      if(this.transform.Find("TimeDays").GetComponent<Text>().text != "期限：@天".Replace("@",MainLoad.CoinsBill_now[int.Parse(this.name)][5])){
        this.transform.Find("TimeDays").GetComponent<Text>().text = "期限：@天".Replace("@",MainLoad.CoinsBill_now[int.Parse(this.name)][5]);
      }
      if(this.transform.Find("NoBT").gameObject.activeSelf){
        this.transform.Find("NoBT").gameObject.SetActive(false);
      }
      if(this.transform.Find("YesBT").gameObject.activeSelf){
        this.transform.Find("YesBT").gameObject.SetActive(false);
      }
      if(this.transform.Find("GetBT").gameObject.activeSelf){
        this.transform.Find("GetBT").gameObject.SetActive(false);
      }
      if(!this.transform.Find("GiveUpBT").gameObject.activeSelf){
        this.transform.Find("GiveUpBT").gameObject.SetActive(true);
      }
    }
  }

  /// <summary>
  /// BTBack is shown over the lend button whenever FormulaData.CoinsBiJiao() is below the amount in
  /// field [2]. For example, 800 against 1000 shows it, and 1000 against 1000 hides it. It runs in
  /// every status and only changes looks; YesBT repeats the same check itself.
  /// </summary>
  void updateBTBackShow(){
    if(FormulaData.CoinsBiJiao() >= int.Parse(MainLoad.CoinsBill_now[int.Parse(this.name)][2])){
      if(this.transform.Find("YesBT").Find("BTBack").gameObject.activeSelf){
        this.transform.Find("YesBT").Find("BTBack").gameObject.SetActive(false);
      }
    }else{
      if(!this.transform.Find("YesBT").Find("BTBack").gameObject.activeSelf){
        this.transform.Find("YesBT").Find("BTBack").gameObject.SetActive(true);
      }
    }
  }

  /// <summary>
  /// Declining drops the entry outright. RemoveAt shifts every later entry down one place, so rows
  /// named with higher indices no longer match their entries; isUpdateBill is raised alongside
  /// isSaveData for that reason.
  /// </summary>
  void NoBT(){
    // Every handler sets UIAudioID first, whether or not its action succeeds.
    MainLoad.UIAudioID = 1;
    MainLoad.CoinsBill_now.RemoveAt(int.Parse(this.name));
    MainLoad.isUpdateBill = true;
    MainLoad.isSaveData = true;
  }
  /// <summary>
  /// Lending re-checks funds, removes the amount through the "R" mode of AddOrRemoveCoins, moves
  /// the status to "1", and grants EXPForAct[7] experience with a type "0" tip. If funds are short,
  /// it only adds a type "1" tip and changes nothing. The entry is kept, so isUpdateBill is not
  /// raised.
  /// </summary>
  void YesBT(){
    MainLoad.UIAudioID = 1;
    if(FormulaData.CoinsBiJiao() >= int.Parse(MainLoad.CoinsBill_now[int.Parse(this.name)][2])){
      FormulaData.AddOrRemoveCoins(int.Parse(MainLoad.CoinsBill_now[int.Parse(this.name)][2]),"R");
      MainLoad.CoinsBill_now[int.Parse(this.name)][1] = "1";
      FormulaData.AddExp(MainLoad.EXPForAct[7]);
      MainLoad.TipShow.Add(new List<string>(){"0","出借成功，经验值+@".Replace("@",MainLoad.EXPForAct[7].ToString())});
      MainLoad.isSaveData = true;
    }else{
      MainLoad.TipShow.Add(new List<string>(){"1","银钱不足"});
    }
  }
  void GetBT(){
    MainLoad.UIAudioID = 1;
    // The payout is amount × (1 + interest/100) in float, floored. For example, amount 1000 at 50
    // gives 1000 × 1.5 = 1500.
    int getCoins = Mathf.FloorToInt(float.Parse(MainLoad.CoinsBill_now[int.Parse(this.name)][2]) * (1+(float.Parse(MainLoad.CoinsBill_now[int.Parse(this.name)][3])/100)));
    FormulaData.AddOrRemoveCoins(getCoins,"A");
    // Removal must follow the payout calculation, because both amount and rate are read from this
    // entry; the type "2" tip carries the paid sum.
    MainLoad.CoinsBill_now.RemoveAt(int.Parse(this.name));
    MainLoad.isUpdateBill = true;
    MainLoad.TipShow.Add(new List<string>(){"2",getCoins.ToString()});
    MainLoad.isSaveData = true;
  }
  /// <summary>
  /// Giving up removes the overdue entry without returning any coins; the flags raised are the same
  /// as in NoBT.
  /// </summary>
  void GiveUpBT(){
    MainLoad.UIAudioID = 1;
    MainLoad.CoinsBill_now.RemoveAt(int.Parse(this.name));
    MainLoad.isUpdateBill = true;
    MainLoad.isSaveData = true;
  }
}
