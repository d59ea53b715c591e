/*
 * Shows one hotel room, identified by its GameObject name as an index into AllShopData_Hotel, and
 * handles its upgrade button. Each frame UpdateShow compares the hotel level in
 * ShopData_Hotel_Now[1] with the room's unlock level and toggles the lock tip, level, button,
 * BTBack and max tip. UpLvShow refreshes the level and cost texts only at start and after an
 * upgrade, which UpLvBT performs after checking the same limits.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
public class PerRoom : MonoBehaviour {

	private void Start()
	{
		transform.Find ("UpLvBT").GetComponent<Button>().onClick.AddListener(() => 
			{ 
				UpLvBT(); 
			});//绑定点击按钮-纯粹懒得加一堆脚本....


		initShow ();
	}

	private void Update()
	{
		UpdateShow ();
	}

	private void initShow()
	{
		// Field 0 of the room's row is the hotel level needed to unlock it.
		transform.Find ("UnLockTip").GetComponent<Text> ().text = "客栈达到@级解锁".Replace("@",MainLoad.AllShopData_Hotel[int.Parse(name)][0].ToString());
		transform.Find ("UpLvBT").Find("Text").GetComponent<Text> ().text = "升级";

		transform.Find ("LvMaxTip").GetComponent<Text> ().text = "(已满级)";
	
		UpLvShow ();
	}

	private void UpdateShow()
	{
		// Example: with hotel level 3 and an unlock level of 2, the room is shown as unlocked.
		if(int.Parse(MainLoad.ShopData_Hotel_Now[1]) >= MainLoad.AllShopData_Hotel[int.Parse(name)][0])
		{
			if(!transform.Find ("Lv").gameObject.activeSelf)
			{
				transform.Find ("Lv").gameObject.SetActive (true);
			}

			if(!transform.Find ("UpLvBT").gameObject.activeSelf)
			{
				transform.Find ("UpLvBT").gameObject.SetActive (true);
			}


			if(transform.Find ("UnLockTip").gameObject.activeSelf)
			{
				transform.Find ("UnLockTip").gameObject.SetActive (false);
			}



			// Entries from index 4 on are "roomId|level" pairs; the first one matching this room
			// is used.
			for(int i = 4;i < MainLoad.ShopData_Hotel_Now.Count;i++)
			{
				if(name == MainLoad.ShopData_Hotel_Now[i].Split('|')[0])
				{

					// Field 2 of the room's row is its maximum level.
					if(int.Parse(MainLoad.ShopData_Hotel_Now[i].Split('|')[1]) < MainLoad.AllShopData_Hotel[int.Parse(name)][2])
					{
						// BTBack is hidden only when coins cover the cost at the current level and
						// the room is below the hotel level.
						if(FormulaData.CoinsBiJiao() >= FormulaData.RoomCost_Price(int.Parse(name),int.Parse(MainLoad.ShopData_Hotel_Now[i].Split('|')[1]))[0] && int.Parse(MainLoad.ShopData_Hotel_Now[i].Split('|')[1]) < int.Parse(MainLoad.ShopData_Hotel_Now[1]))
						{
							if(transform.Find ("UpLvBT").Find("BTBack").gameObject.activeSelf)
							{
								transform.Find ("UpLvBT").Find("BTBack").gameObject.SetActive(false);
							}
						}
						else
						{
							if(!transform.Find ("UpLvBT").Find("BTBack").gameObject.activeSelf)
							{
								transform.Find ("UpLvBT").Find("BTBack").gameObject.SetActive(true);
							}
						}


						if(transform.Find ("LvMaxTip").gameObject.activeSelf)
						{
							transform.Find ("LvMaxTip").gameObject.SetActive (false);
						}
						if(!transform.Find ("UpLvBT").gameObject.activeSelf)
						{
							transform.Find ("UpLvBT").gameObject.SetActive (true);
						}
					}
					else
					{
						// At the maximum the button is hidden, even though the unlock branch above
						// just activated it.
						if(!transform.Find ("LvMaxTip").gameObject.activeSelf)
						{
							transform.Find ("LvMaxTip").gameObject.SetActive (true);
						}
						if(transform.Find ("UpLvBT").gameObject.activeSelf)
						{
							transform.Find ("UpLvBT").gameObject.SetActive (false);
						}
					}

					break;
				}
			}
		}
		else
		{
			if(transform.Find ("Lv").gameObject.activeSelf)
			{
				transform.Find ("Lv").gameObject.SetActive (false);
			}

			if(transform.Find ("UpLvBT").gameObject.activeSelf)
			{
				transform.Find ("UpLvBT").gameObject.SetActive (false);
			}

			if(!transform.Find ("UnLockTip").gameObject.activeSelf)
			{
				transform.Find ("UnLockTip").gameObject.SetActive (true);
			}
		}
	}

	/// <summary>
	/// If no entry matches this room, the texts keep their previous values.
	/// </summary>
	private void UpLvShow()
	{
		for(int i = 4;i < MainLoad.ShopData_Hotel_Now.Count;i++)
		{
			if(name == MainLoad.ShopData_Hotel_Now[i].Split('|')[0])
			{
				transform.Find ("Lv").GetComponent<Text> ().text = "Lv@".Replace("@",MainLoad.ShopData_Hotel_Now[i].Split('|')[1]);
				transform.Find ("UpLvBT").Find("Conis").Find("Num").GetComponent<Text> ().text = FormulaData.ShowNumDanwei(FormulaData.RoomCost_Price (int.Parse(name),int.Parse(MainLoad.ShopData_Hotel_Now[i].Split('|')[1]))[0]);
						
				break;
			}
		}
	}

	private void UpLvBT()
	{
		MainLoad.UIAudioID = 1;
		for(int i = 4;i < MainLoad.ShopData_Hotel_Now.Count;i++)
		{
			if(name == MainLoad.ShopData_Hotel_Now[i].Split('|')[0])
			{

				if(int.Parse(MainLoad.ShopData_Hotel_Now[i].Split('|')[1]) < MainLoad.AllShopData_Hotel[int.Parse(name)][2])
				{
					// A room may not exceed the hotel level: a level 3 room in a level 3 hotel
					// asks for a hotel upgrade.
					if(int.Parse(MainLoad.ShopData_Hotel_Now[i].Split('|')[1]) < int.Parse(MainLoad.ShopData_Hotel_Now[1]))
					{
						if(FormulaData.CoinsBiJiao() >= FormulaData.RoomCost_Price (int.Parse(name),int.Parse(MainLoad.ShopData_Hotel_Now[i].Split('|')[1]))[0])
						{
							// Pay the cost for the current level, then bump the stored entry, e.g.
							// "2|4" becomes "2|5".
							FormulaData.AddOrRemoveCoins (FormulaData.RoomCost_Price (int.Parse(name),int.Parse(MainLoad.ShopData_Hotel_Now[i].Split('|')[1]))[0],"R");
							MainLoad.ShopData_Hotel_Now[i] = MainLoad.ShopData_Hotel_Now[i].Split('|')[0]+"|"+(int.Parse(MainLoad.ShopData_Hotel_Now[i].Split('|')[1])+1).ToString();
							// Experience and the success tip both use EXPForAct[5], so the tip
							// shows the amount just added.
							FormulaData.AddExp (MainLoad.EXPForAct[5]);
							UpLvShow();
							MainLoad.TipShow.Add (new List<string>{"0","等级+1，经验值+@".Replace("@",MainLoad.EXPForAct[5].ToString())});
							// Flags MainLoad to save the changed room level.
							MainLoad.isSaveData = true;
						}
						else
						{
							MainLoad.TipShow.Add (new List<string>{"1","银钱不足！"});
						}
					}
					else
					{
						MainLoad.TipShow.Add (new List<string>{"1","请升级客栈等级！"});
					}
				}
				else
				{
					MainLoad.TipShow.Add (new List<string>{"1","房间等级已达上限！"});
				}

				break;
			}
		}
	}
}
