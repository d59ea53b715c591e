/*
 * Runs the pawnshop panel on the same pattern as the lending panel, but with shop code 5 and the
 * Dang fields of MainLoad. It loads the pawn row prefab, wires the upgrade, hire and manager
 * buttons, and fills the labels once. Each enable slides it in. Each frame it rebuilds the pawn
 * list when MainLoad.isUpdateDang is set, shades buttons that can't be used and settles a finished
 * recruiting ad. Purchases change MainLoad strings through FormulaData, refresh the related texts,
 * queue a tip and set isSaveData.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class ShopDangPanel : MonoBehaviour
{
	/// <summary>
	/// Row prefab cloned once per entry of MainLoad.Dang_now during a list rebuild.
	/// </summary>
	GameObject perDangA;

	void Awake() 
	{
		perDangA = (GameObject)Resources.Load ("PerDang");
	}
	void Start()
	{
		//初始化
		transform.Find("UpLvBT").GetComponent<Button>().onClick.AddListener(()=>{UpLvBT();});
		transform.Find("AddManBT").GetComponent<Button>().onClick.AddListener(()=>{AddManBT();});
		transform.Find("Manager").Find("AddBT").GetComponent<Button>().onClick.AddListener(()=>{AddManagerBT();});
		initData ();
		initShow ();
	}
	void OnEnable() 
	{
		//UI出场效果
		transform.localPosition = new Vector3 (0, 500f, 0);
		// Each enable snaps the panel 500 units up and tweens it back to 0 in 0.3 s with an
		// OutBack overshoot.
		transform.DOLocalMoveY (0f, 0.3f).SetEase(Ease.OutBack, 1f);
	}
	void Update()
	{
		//刷新状态
		UpdateShow();
		// The recruit result is checked every frame because the ad finishes outside this panel's
		// control flow.
		updateADGet ();
	}
	void initData()
	{
		
		// Forces a list rebuild on the first Update after Start.
		MainLoad.isUpdateDang = true;
	}
	void initShow()
	{
		transform.Find ("Title").GetComponent<Text> ().text = "当铺";
		transform.Find ("TipA").GetComponent<Text> ().text = "掌柜";
		transform.Find ("TipB").GetComponent<Text> ().text = "目前所有典当";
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
		AllDangShow ();
		updateBTBackShow ();
	}
	/// <summary>
	/// The upgrade shade lifts only when coins cover cost[0], PerData[1] covers cost[1] and the
	/// shop level is below PerData[2]. The hire shade lifts when coins cover cost[2]. SetActive is
	/// called only when the state changes.
	/// </summary>
	void updateBTBackShow()
	{
		//升级阴影
		if (FormulaData.CoinsBiJiao() >= FormulaData.CostForShop (5, 0) [0] && int.Parse(MainLoad.PerData[1]) >= FormulaData.CostForShop (5, 0) [1] && int.Parse(MainLoad.ShopData_Dang_now[1]) < int.Parse(MainLoad.PerData[2])){
			if (transform.Find ("UpLvBT").Find ("BTBack").gameObject.activeSelf == true) {
				transform.Find ("UpLvBT").Find ("BTBack").gameObject.SetActive (false);
			}
		}else{
			if (transform.Find ("UpLvBT").Find ("BTBack").gameObject.activeSelf == false) {
				transform.Find ("UpLvBT").Find ("BTBack").gameObject.SetActive (true);
			}
		}

		//添加挑夫
		if (FormulaData.CoinsBiJiao() >= FormulaData.CostForShop (5, 0) [2]) {
			if (transform.Find ("AddManBT").Find ("BTBack").gameObject.activeSelf == true) {
				transform.Find ("AddManBT").Find ("BTBack").gameObject.SetActive (false);
			}
		} else {
			if (transform.Find ("AddManBT").Find ("BTBack").gameObject.activeSelf == false) {
				transform.Find ("AddManBT").Find ("BTBack").gameObject.SetActive (true);
			}
		}
	}
	void ManagerShow()
	{
		for (int i = 0; i < transform.Find ("Manager").Find ("Show").childCount; i++) {
			Destroy (transform.Find ("Manager").Find ("Show").GetChild (i).gameObject);
		}

		// A manager prefab appears only when the Dang flag is "1"; its name comes from
		// AllShopData_Dang[4].
		if (MainLoad.ShopData_Dang_now [0] == "1") {
			GameObject obj = GameObject.Instantiate ((GameObject)Resources.Load ("AllManager/" +MainLoad.AllShopData_Dang[4]));
			obj.transform.parent = transform.Find ("Manager").Find ("Show");
			obj.transform.localScale = new Vector3 (1, 1, 1);
			obj.transform.localPosition = new Vector3 (0, 0, 0);
		}
	}
	void UpLvShow()
	{
		transform.Find ("Lv").GetComponent<Text>().text = "等级：@".Replace ("@", MainLoad.ShopData_Dang_now [1]);
		transform.Find ("UpLvBT").Find ("Conis").Find ("Num").GetComponent<Text>().text = FormulaData.ShowNumDanwei (FormulaData.CostForShop (5, 0) [0]);
		transform.Find ("UpLvBT").Find ("Memory").Find ("Num").GetComponent<Text>().text = FormulaData.CostForShop (5, 0) [1].ToString();

		//满级处理
		if (int.Parse (MainLoad.ShopData_Dang_now [1]) < MainLoad.ShopLvMax) {
			transform.Find ("UpLvBT").gameObject.SetActive (true);
			transform.Find ("LvMaxTip").gameObject.SetActive (false);
		} else {
			transform.Find ("UpLvBT").gameObject.SetActive (false);
			transform.Find ("LvMaxTip").gameObject.SetActive (true);
		}
	}
	void AddManShow()
	{
		transform.Find ("manNum").GetComponent<Text>().text = "伙计：@($)".Replace ("@", MainLoad.ShopData_Dang_now [2]).Replace ("$", FormulaData.ShopManNum (5, 0).ToString());
		transform.Find ("AddManBT").Find ("Conis").Find ("Num").GetComponent<Text>().text = FormulaData.ShowNumDanwei (FormulaData.CostForShop (5, 0) [2]);

		//满了处理
		if (int.Parse(MainLoad.ShopData_Dang_now[2]) < FormulaData.ShopManNum (5, 0)) {
			transform.Find ("AddManBT").gameObject.SetActive (true);
			transform.Find ("ManMaxTip").gameObject.SetActive (false);
		} else {
			transform.Find ("AddManBT").gameObject.SetActive (false);
			transform.Find ("ManMaxTip").gameObject.SetActive (true);
		}
	}
	void ShopDataShow()
	{
		transform.Find ("BSpeed").GetComponent<Text>().text = "典当人气：@".Replace ("@", FormulaData.ShopData_Get (5, 0) [0].ToString());
		transform.Find ("RiskReduce").GetComponent<Text>().text = "赝品风险：-@%".Replace ("@", FormulaData.ShopData_Get (5, 0) [1].ToString());
	}
	/// <summary>
	/// Runs only while isUpdateDang is set and clears it at once. It destroys the old rows, whose
	/// removal is deferred so indexing stays valid, sizes Content to 10 + 170 × count and places
	/// row i at y = -90 - 170i. With 2 pawns the height is 350 and the rows sit at -90 and -260.
	/// </summary>
	void AllDangShow()
	{
		//出物品列表
		if (MainLoad.isUpdateDang == true) {

			MainLoad.isUpdateDang = false;

			for (int i = 0; i < transform.Find ("AllDang").Find ("Viewport").Find ("Content").childCount; i++) {
				Destroy (transform.Find ("AllDang").Find ("Viewport").Find ("Content").GetChild (i).gameObject);
			}
			transform.Find ("AllDang").Find ("Viewport").Find ("Content").GetComponent<RectTransform> ().SetSizeWithCurrentAnchors (RectTransform.Axis.Vertical, (float)(10 + 170 * MainLoad.Dang_now.Count));

			for (int i = 0; i < MainLoad.Dang_now.Count; i++) {
				GameObject obj = GameObject.Instantiate (perDangA);
				obj.name = i.ToString ();
				obj.transform.parent = transform.Find ("AllDang").Find ("Viewport").Find ("Content");
				obj.transform.localScale = new Vector3 (1, 1, 1);
				obj.transform.localPosition = new Vector3 (0, (float)(-90 - 170 * i), 0);
			}

		}
	}
	void updateADGet()
	{
		if (MainLoad.isCloseAD == true && MainLoad.isFinshAD == true && MainLoad.ADGet_ID == 7) {  //获得员工
			MainLoad.isFinshAD = false;
			// Recruit succeeds when the roll falls below AllShopData_Dang[5]. Failure only queues
			// a tip, with no save.
			if (TrueRandom.GetRanom (100) < MainLoad.AllShopData_Dang [5]) {
				MainLoad.ShopData_Dang_now [0] = "1";
				ManagerShow();
				ShopDataShow ();
				MainLoad.TipShow.Add (new List<string>{ "0", "招募掌柜成功！" });
				MainLoad.isSaveData = true;
			} else {
				MainLoad.TipShow.Add (new List<string>{ "1", "招募掌柜失败！" });
			}
		}	

		// Every ad close is reset and reported with "1" after the recruit check has read it.
		if (MainLoad.isCloseAD == true) { //广告停掉
			MainLoad.isCloseAD = false;
			ByteDance.Union.Singeton<ADShow>.Instance.FunctionDispatch("1");
		}
	}
	void UpLvBT()
	{
		MainLoad.UIAudioID = 1;
		//条件：银钱充足，记忆碎片充足,店铺等级小于角色等级
		if (int.Parse(MainLoad.ShopData_Dang_now [1]) < int.Parse(MainLoad.PerData[2])) {
			if (FormulaData.CoinsBiJiao () >= FormulaData.CostForShop (5, 0) [0] && int.Parse(MainLoad.PerData [1]) >= FormulaData.CostForShop (5, 0) [1]) {
				FormulaData.AddOrRemoveCoins (FormulaData.CostForShop (5, 0) [0], "R");
				MainLoad.PerData [1] = (int.Parse(MainLoad.PerData [1]) - FormulaData.CostForShop (5, 0) [1]).ToString ();
				// The level is stored as a string, so it is parsed, incremented and written back.
				MainLoad.ShopData_Dang_now [1] = (int.Parse(MainLoad.ShopData_Dang_now [1]) + 1).ToString ();
				FormulaData.AddExp (MainLoad.EXPForAct [1]);
				UpLvShow ();
				AddManShow ();
				ShopDataShow ();
				FormulaData.TaskFinish ("1");
				MainLoad.TipShow.Add (new List<string>{ "0", "等级+1，经验值+@".Replace ("@", MainLoad.EXPForAct [1].ToString ()) });
				MainLoad.isSaveData = true;
			} else {
				if (FormulaData.CoinsBiJiao () < FormulaData.CostForShop (5, 0) [0]) {
					MainLoad.TipShow.Add (new List<string>{ "1", "银钱不足！" });
				} else if (int.Parse(MainLoad.PerData [1]) < FormulaData.CostForShop (5, 0) [1]) {
					MainLoad.TipShow.Add (new List<string>{ "1", "记忆碎片不足！" });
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
		if (FormulaData.CoinsBiJiao () >= FormulaData.CostForShop (5, 0) [2]) {
			FormulaData.AddOrRemoveCoins (FormulaData.CostForShop (5, 0) [2], "R");
			MainLoad.ShopData_Dang_now [2] = (int.Parse(MainLoad.ShopData_Dang_now [2]) + 1).ToString ();
			FormulaData.AddExp (MainLoad.EXPForAct [2]);
			AddManShow ();
			ShopDataShow ();
			FormulaData.TaskFinish ("2");
			MainLoad.TipShow.Add (new List<string>{ "0", "伙计+1，经验值+@".Replace ("@", MainLoad.EXPForAct [2].ToString ()) });
			MainLoad.isSaveData = true;
		} else {
			MainLoad.TipShow.Add (new List<string>{ "1", "银钱不足！" });
		}
	}
	void AddManagerBT()
	{
		MainLoad.UIAudioID = 1;
		// Tag 7 marks the ad as a manager recruit for updateADGet.
		MainLoad.ADGet_ID = 7;
		ByteDance.Union.Singeton<ADShow>.Instance.FunctionDispatch("2");
	}
}
