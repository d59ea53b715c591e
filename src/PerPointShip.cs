/*
 * Shows one destination port in the ship shop list, keyed by its GameObject name, with the price
 * change of the two goods the selected ship carries. Each frame initData re-reads those two goods
 * class IDs from the ShopShipPanel six levels up, UpdateData turns the stored prices into
 * magnitudes and arrows, and UpdateShow writes the label texts. GoBT opens the buy or sell panel
 * for this port.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class PerPointShip : MonoBehaviour {

	private List<int> GoodsClassID;
	private List<int> PriceAB;
	private List<string> ArrowShow;

	private void Start()
	{
		transform.Find("GoBT").GetComponent<Button>().onClick.AddListener(() => 
			{ 
				GoBT(); 
			});//绑定点击按钮-纯粹懒得加一堆脚本....
		initData ();

		initShow ();
	}

	private void Update()
	{
		initData ();

		UpdateData ();

		UpdateShow ();
	}

	private void initData()
	{
		// Field 9 of the selected ship's row holds two goods class IDs split by '|', e.g. "3|7"
		// gives [3, 7].
		GoodsClassID = new List<int>{ int.Parse (MainLoad.AllShip_Data [int.Parse(MainLoad.ShipHave_now [transform.parent.parent.parent.parent.parent.parent.GetComponent<ShopShipPanel> ().ShipID_click] [0])] [9].Split (new char [] { '|' }) [0]),
			int.Parse (MainLoad.AllShip_Data [int.Parse(MainLoad.ShipHave_now [transform.parent.parent.parent.parent.parent.parent.GetComponent<ShopShipPanel> ().ShipID_click] [0])] [9].Split (new char [] { '|' }) [1]) };

	}

	private void initShow()
	{
		transform.Find ("GoBT").Find ("Text").GetComponent<Text> ().text = "前往";

		transform.Find ("Name").GetComponent<Text> ().text = "@(航程$里)".Replace("@",MainLoad.AllShipPoint[int.Parse (name)][0]).Replace("$",MainLoad.AllShipPoint[int.Parse (name)][1]);
	}

	private void UpdateData()
	{
		if(PriceAB != new List<int> {MainLoad.ShipPointData_now[int.Parse(name)][GoodsClassID[0]] - 100,MainLoad.ShipPointData_now[int.Parse(name)][GoodsClassID[1]] - 100})
		{
			// Stored prices are offsets from 100, so 115 becomes 15 and 92 becomes -8.
			PriceAB = new List<int>{ MainLoad.ShipPointData_now[int.Parse(name)][GoodsClassID[0]] - 100, MainLoad.ShipPointData_now[int.Parse(name)][GoodsClassID[1]] - 100};

			ArrowShow = new List<string> ();

			if(PriceAB[0] > 0)
			{			
				ArrowShow.Add ("↑");
			}
			else if (PriceAB[0] < 0)
			{
				// The sign moves into the arrow and the number is kept positive: -8 shows as ↓
				// with 8.
				PriceAB[0] = -PriceAB[0];
				ArrowShow.Add ("↓");
			}else
			{
				ArrowShow.Add (" ");
			}

			if(PriceAB[1] > 0)
			{			
				ArrowShow.Add ("↑");
			}
			else if (PriceAB[1] < 0)
			{
				PriceAB[1] = -PriceAB[1];
				ArrowShow.Add ("↓");
			}else
			{
				ArrowShow.Add (" ");
			}
		}
	}

	private void UpdateShow()
	{
		
		// Assigned only when changed; with goods name N, arrow ↑ and 15, the template yields
		// N价格：↑15%.
		if(transform.Find ("PriceA").GetComponent<Text> ().text != "@价格：^$%".Replace ("@",MainLoad.AllGoodsClassName[GoodsClassID[0]]).Replace("^",ArrowShow[0]).Replace("$",PriceAB[0].ToString()))
		{
			transform.Find ("PriceA").GetComponent<Text> ().text = "@价格：^$%".Replace ("@",MainLoad.AllGoodsClassName[GoodsClassID[0]]).Replace("^",ArrowShow[0]).Replace("$",PriceAB[0].ToString());
		}
		if(transform.Find ("PriceB").GetComponent<Text> ().text != "@价格：^$%".Replace("@",MainLoad.AllGoodsClassName[GoodsClassID[1]]).Replace("^",ArrowShow[1]).Replace("$",PriceAB[1].ToString()))
		{
			transform.Find ("PriceB").GetComponent<Text> ().text =  "@价格：^$%".Replace ("@",MainLoad.AllGoodsClassName[GoodsClassID[1]]).Replace("^",ArrowShow[1]).Replace("$",PriceAB[1].ToString());
		}
	}

	private void GoBT()
	{
		MainLoad.UIAudioID = 1;

		// The port index is stored on ShopShipPanel before the buy or sell view opens.
		transform.parent.parent.parent.parent.parent.parent.GetComponent<ShopShipPanel> ().PointID_click = int.Parse (name);

		// BuyOrSell 0 opens BuyPanel and 1 opens SellPanel; any other value opens neither, but the
		// list is still hidden.
		if(transform.parent.parent.parent.parent.parent.parent.GetComponent<ShopShipPanel> ().BuyOrSell == 0)
		{
			transform.parent.parent.parent.parent.parent.Find ("BuyPanel").gameObject.SetActive(true);
		}
		else if (transform.parent.parent.parent.parent.parent.parent.GetComponent<ShopShipPanel> ().BuyOrSell == 1)
		{
			transform.parent.parent.parent.parent.parent.Find ("SellPanel").gameObject.SetActive(true);
		}

		transform.parent.parent.parent.parent.gameObject.SetActive (false);
	}
}
