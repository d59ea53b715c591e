/*
 * Drives the lending-house shop panel. Awake loads the row prefab, and Start wires the three
 * buttons and fills the labels. Each enable slides the panel in, and each frame rebuilds the bill
 * list on request, updates the button shades and resolves a finished ad. All state lives in
 * MainLoad static fields and is read or changed through FormulaData. Each successful action stores
 * numbers back as strings, refreshes the texts it affects, queues a tip in MainLoad.TipShow and
 * sets MainLoad.isSaveData. Manager recruiting spans frames: AddBT starts an ad and updateADGet
 * settles it later.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class ShopCoinsPanel : MonoBehaviour
{
	/// <summary>
	/// Row prefab from Resources, loaded once in Awake and cloned once per entry of
	/// MainLoad.CoinsBill_now.
	/// </summary>
	GameObject perBillA;

	void Awake() 
	{
		perBillA = (GameObject)Resources.Load ("PerBill");
	}
	void Start()
	{
		//初始化
		transform.Find("UpLvBT").GetComponent<Button>().onClick.AddListener(()=>{UpLvBT();});
		transform.Find("AddManBT").GetComponent<Button>().onClick.AddListener(()=>{AddManBT();});
		transform.Find("Manager").Find("AddBT").GetComponent<Button>().onClick.AddListener(()=>{AddBT();});
		// initData raises the rebuild flag so the first Update draws the list; initShow fills the
		// texts once, and later only the handlers that change the data refresh them.
		initData ();
		initShow ();
	}
	void OnEnable() 
	{
		//UI出场效果
		transform.localPosition = new Vector3 (0, 500f, 0);
		// Starting 500 units above the rest position and easing to 0 with OutBack gives a short
		// overshooting drop each time the panel is enabled.
		transform.DOLocalMoveY (0f, 0.3f).SetEase(Ease.OutBack, 1f);
	}
	void Update()
	{
		//刷新状态
		UpdateShow();
		updateBTBackShow ();
		updateADGet ();
	}
	void initData()
	{
		//数据初始化

		MainLoad.isUpdateBill = true;
	}
	void initShow()
	{
		transform.Find ("Title").GetComponent<Text> ().text = "银号";
		transform.Find ("TipA").GetComponent<Text> ().text = "掌柜";
		transform.Find ("TipB").GetComponent<Text> ().text = "所有借贷生意";
		transform.Find ("UpLvBT").Find ("Text").GetComponent<Text> ().text = "升级";
		transform.Find ("AddManBT").Find ("Text").GetComponent<Text> ().text = "招聘";
		transform.Find ("LvMaxTip").GetComponent<Text> ().text = "(已满级)";
		transform.Find ("ManMaxTip").GetComponent<Text> ().text = "(已招满)";
		transform.Find ("Manager").Find ("AddBT").Find ("Text").GetComponent<Text> ().text = "招募";

		ManagerShow();
		UpLvShow ();
		AddManShow ();
		ShopDataShow ();
	}

	void UpdateShow()
	{
		updateAllBillShow ();
		updateBTBackShow ();
	}
	void updateAllBillShow()
	{
		//出物品列表
		if (MainLoad.isUpdateBill == true) {

			// Clearing the flag first limits the rebuild to one per request; setting the flag
			// again triggers another rebuild.
			MainLoad.isUpdateBill = false;

			for (int i = 0; i < transform.Find ("AllBill").Find ("Viewport").Find ("Content").childCount; i++) {
				// Destroy takes effect at the end of the frame, so childCount and the child
				// indices stay stable during this loop.
				Destroy (transform.Find ("AllBill").Find ("Viewport").Find ("Content").GetChild (i).gameObject);
			}
			// Content height grows by 170 per bill plus a 10 margin, so 3 bills give 10 + 510 =
			// 520, enough for the scroll view to reach the last row.
			transform.Find ("AllBill").Find ("Viewport").Find ("Content").GetComponent<RectTransform> ().SetSizeWithCurrentAnchors (RectTransform.Axis.Vertical, (float)(10 + 170 * MainLoad.CoinsBill_now.Count));

			for (int i = 0; i < MainLoad.CoinsBill_now.Count; i++) {
				GameObject obj = GameObject.Instantiate (perBillA);
				obj.name = i.ToString ();
				obj.transform.parent = transform.Find ("AllBill").Find ("Viewport").Find ("Content");
				obj.transform.localScale = new Vector3 (1, 1, 1);
				// Rows start 90 down and step 170 apart: indices 0, 1, 2 sit at y = -90, -260 and
				// -430.
				obj.transform.localPosition = new Vector3 (0, (float)(-90 - 170 * i), 0);
			}
		
		}
	}
	/// <summary>
	/// Shows the BTBack shade over a button when its action can't be done and hides it otherwise.
	/// Upgrading needs coins ≥ cost[0], PerData[1] ≥ cost[1] and a shop level below PerData[2].
	/// Hiring needs coins ≥ cost[2]. The activeSelf checks skip SetActive when the state is already
	/// right.
	/// </summary>
	void updateBTBackShow()
	{
		//升级阴影
		if (FormulaData.CoinsBiJiao() >= FormulaData.CostForShop (2, 0) [0] && int.Parse(MainLoad.PerData[1]) >= FormulaData.CostForShop (2, 0) [1] && int.Parse(MainLoad.ShopData_Coins_now[1]) < int.Parse(MainLoad.PerData[2])){
			if (transform.Find ("UpLvBT").Find ("BTBack").gameObject.activeSelf == true) {
				transform.Find ("UpLvBT").Find ("BTBack").gameObject.SetActive (false);
			}
		}else{
			if (transform.Find ("UpLvBT").Find ("BTBack").gameObject.activeSelf == false) {
				transform.Find ("UpLvBT").Find ("BTBack").gameObject.SetActive (true);
			}
		}

		//添加挑夫
		if (FormulaData.CoinsBiJiao() >= FormulaData.CostForShop (2, 0) [2]) {
			if (transform.Find ("AddManBT").Find ("BTBack").gameObject.activeSelf == true) {
				transform.Find ("AddManBT").Find ("BTBack").gameObject.SetActive (false);
			}
		} else {
			if (transform.Find ("AddManBT").Find ("BTBack").gameObject.activeSelf == false) {
				transform.Find ("AddManBT").Find ("BTBack").gameObject.SetActive (true);
			}
		}
	}
	/// <summary>
	/// Clears the manager slot, then, if ShopData_Coins_now[0] is "1", instantiates the prefab
	/// named by AllShopData_Coins[4] under Resources/AllManager.
	/// </summary>
	void ManagerShow()
	{
		for (int i = 0; i < transform.Find ("Manager").Find ("Show").childCount; i++) {
			Destroy (transform.Find ("Manager").Find ("Show").GetChild (i).gameObject);
		}

		if (MainLoad.ShopData_Coins_now [0] == "1") {
			GameObject obj = GameObject.Instantiate ((GameObject)Resources.Load ("AllManager/" +MainLoad.AllShopData_Coins[4]));
			obj.transform.parent = transform.Find ("Manager").Find ("Show");
			obj.transform.localScale = new Vector3 (1, 1, 1);
			obj.transform.localPosition = new Vector3 (0, 0, 0);
		}
	}
	/// <summary>
	/// Once the level reaches MainLoad.ShopLvMax, the upgrade button is hidden and the max-level
	/// tip is shown, so this must run after every level change.
	/// </summary>
	void UpLvShow()
	{
		transform.Find ("Lv").GetComponent<Text>().text = "等级：@".Replace ("@", MainLoad.ShopData_Coins_now [1]);
		transform.Find ("UpLvBT").Find ("Conis").Find ("Num").GetComponent<Text>().text = FormulaData.ShowNumDanwei (FormulaData.CostForShop (2, 0) [0]);
		transform.Find ("UpLvBT").Find ("Memory").Find ("Num").GetComponent<Text>().text = FormulaData.CostForShop (2, 0) [1].ToString();

		//满级处理
		if (int.Parse (MainLoad.ShopData_Coins_now [1]) < MainLoad.ShopLvMax) {
			transform.Find ("UpLvBT").gameObject.SetActive (true);
			transform.Find ("LvMaxTip").gameObject.SetActive (false);
		} else {
			transform.Find ("UpLvBT").gameObject.SetActive (false);
			transform.Find ("LvMaxTip").gameObject.SetActive (true);
		}
	}
	/// <summary>
	/// Shows current hires against FormulaData.ShopManNum; with 3 of 5 the label reads 伙计：3(5).
	/// Reaching the cap hides the hire button, and that is the only hire limit, since AddManBT
	/// checks coins alone.
	/// </summary>
	void AddManShow()
	{
		transform.Find ("manNum").GetComponent<Text>().text = "伙计：@($)".Replace ("@", MainLoad.ShopData_Coins_now [2]).Replace ("$", FormulaData.ShopManNum (2, 0).ToString());
		transform.Find ("AddManBT").Find ("Conis").Find ("Num").GetComponent<Text>().text = FormulaData.ShowNumDanwei (FormulaData.CostForShop (2, 0) [2]);

		//满了处理
		if (int.Parse(MainLoad.ShopData_Coins_now[2]) < FormulaData.ShopManNum (2, 0)) {
			transform.Find ("AddManBT").gameObject.SetActive (true);
			transform.Find ("ManMaxTip").gameObject.SetActive (false);
		} else {
			transform.Find ("AddManBT").gameObject.SetActive (false);
			transform.Find ("ManMaxTip").gameObject.SetActive (true);
		}
	}
	/// <summary>
	/// Texts for the two values from ShopData_Get; the second is shown as a negative percentage.
	/// </summary>
	void ShopDataShow()
	{
		transform.Find ("SellSpeed").GetComponent<Text>().text = "借贷人气：@".Replace ("@", FormulaData.ShopData_Get (2, 0) [0].ToString());
		transform.Find ("RiskReduce").GetComponent<Text>().text = "还贷风险：-@%".Replace ("@", FormulaData.ShopData_Get (2, 0) [1].ToString());
	}
	void updateADGet()
	{
		// Acts only when an ad has closed and finished and AddBT tagged it with 7. Clearing
		// isFinshAD makes the recruit roll happen once per ad.
		if (MainLoad.isCloseAD == true && MainLoad.isFinshAD == true && MainLoad.ADGet_ID == 7) {  //获得员工
			MainLoad.isFinshAD = false;
			// The roll is compared with the chance stored in AllShopData_Coins[5]. On success the
			// manager flag becomes "1" and the manager view and shop values are redrawn.
			if (TrueRandom.GetRanom (100) < MainLoad.AllShopData_Coins [5]) {
				MainLoad.ShopData_Coins_now [0] = "1";
				ManagerShow();
				ShopDataShow ();
				MainLoad.TipShow.Add (new List<string>{ "0", "招募掌柜成功！" });
				MainLoad.isSaveData = true;
			} else {
				MainLoad.TipShow.Add (new List<string>{ "1", "招募掌柜失败！" });
			}
		}	

		// Any closed ad, finished or not, is cleared here and reported with "1". This comes after
		// the recruit check so that check still sees isCloseAD set.
		if (MainLoad.isCloseAD == true) { //广告停掉
			MainLoad.isCloseAD = false;
			ByteDance.Union.Singeton<ADShow>.Instance.FunctionDispatch("1");
		}
	}
	/// <summary>
	/// Checks the level cap first, then both costs. When short, only the first missing resource is
	/// named, coins before memory fragments.
	/// </summary>
	void UpLvBT()
	{
		MainLoad.UIAudioID = 1;
		//条件：银钱充足，记忆碎片充足,店铺等级小于角色等级
		if (int.Parse(MainLoad.ShopData_Coins_now [1]) < int.Parse(MainLoad.PerData[2])) {
			if (FormulaData.CoinsBiJiao () >= FormulaData.CostForShop (2, 0) [0] && int.Parse(MainLoad.PerData [1]) >= FormulaData.CostForShop (2, 0) [1]) {
				FormulaData.AddOrRemoveCoins (FormulaData.CostForShop (2, 0) [0], "R");
				// The second cost is taken straight from PerData[1] by parsing, subtracting and
				// storing back as a string.
				MainLoad.PerData [1] = (int.Parse(MainLoad.PerData [1]) - FormulaData.CostForShop (2, 0) [1]).ToString ();
				MainLoad.ShopData_Coins_now [1] = (int.Parse(MainLoad.ShopData_Coins_now [1]) + 1).ToString ();
				FormulaData.AddExp (MainLoad.EXPForAct [1]);
				UpLvShow ();
				AddManShow ();
				ShopDataShow ();
				FormulaData.TaskFinish ("1");
				MainLoad.TipShow.Add (new List<string>{ "0", "等级+1，经验值+@".Replace ("@", MainLoad.EXPForAct [1].ToString ()) });
				MainLoad.isSaveData = true;
			} else {
				if (FormulaData.CoinsBiJiao () < FormulaData.CostForShop (2, 0) [0]) {
					MainLoad.TipShow.Add (new List<string>{ "1", "银钱不足" });
				} else if (int.Parse(MainLoad.PerData [1]) < FormulaData.CostForShop (2, 0) [1]) {
					MainLoad.TipShow.Add (new List<string>{ "1", "记忆碎片不足" });
				}
			}
		} else {
			MainLoad.TipShow.Add (new List<string>{ "1", "店铺等级无法超过角色等级！"});
		}
	}
	void AddManBT()
	{
		MainLoad.UIAudioID = 1;
		//条件：银钱充足
		if (FormulaData.CoinsBiJiao () >= FormulaData.CostForShop (2, 0) [2]) {
			// Coins are removed with mode "R" before the hire count rises, and the shop values are
			// redrawn because they may depend on the count.
			FormulaData.AddOrRemoveCoins (FormulaData.CostForShop (2, 0) [2], "R");
			MainLoad.ShopData_Coins_now [2] = (int.Parse(MainLoad.ShopData_Coins_now [2]) + 1).ToString ();
			FormulaData.AddExp (MainLoad.EXPForAct [2]);
			AddManShow ();
			ShopDataShow ();
			FormulaData.TaskFinish ("2");
			MainLoad.TipShow.Add (new List<string>{ "0", "伙计+1，经验值+@".Replace ("@", MainLoad.EXPForAct [2].ToString ()) });
			MainLoad.isSaveData = true;
		} else {
			MainLoad.TipShow.Add (new List<string>{ "1", "银钱不足" });
		}
	}
	void AddBT()
	{
		MainLoad.UIAudioID = 1;
		// Tags the pending ad as a recruit (7) so updateADGet knows to roll for a manager once the
		// ad ends.
		MainLoad.ADGet_ID = 7;
		ByteDance.Union.Singeton<ADShow>.Instance.FunctionDispatch("2");
	}
}
