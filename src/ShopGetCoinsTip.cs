/*
 * A button that adds the coins stored in MainLoad.ShopGetCoinsTip[id][2], shows them as a type "2"
 * tip, resets the amount to "0" and flags a save.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ShopGetCoinsTip : MonoBehaviour
{
	public int id;
	void Start()
	{
		transform.GetComponent<Button> ().onClick.AddListener(()=>{clickBT();});

	}
	void clickBT()
	{
		FormulaData.AddOrRemoveCoins (int.Parse(MainLoad.ShopGetCoinsTip [id] [2]), "A");
		MainLoad.TipShow.Add (new List<string>{ "2", MainLoad.ShopGetCoinsTip [id] [2] });
		MainLoad.ShopGetCoinsTip [id] [2] = "0";
		MainLoad.isSaveData = true;
	}
}
