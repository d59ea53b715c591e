/*
 * Drives a walking passer-by like the townsperson script, but its button shows only when a coin
 * flip in isshowUI also allows it, and that flip is re-rolled with each state change. Clicking
 * publishes its ID in OtherData_Now and opens the other panel; a "1" in slot 2 for this ID marks
 * it for good.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class PerOther_S : MonoBehaviour {

	public int Dirction;

	private Animator T_animator;
	private int StateID;
	/// <summary>
	/// Starts false by default; only AutoAI sets it, and nothing here clears it.
	/// </summary>
	private bool isjiaohu;
	private int StateChangeCD_now;
	private int StateChangeCD =300;
	private float SpeedMove = 0.007f;
	private float speedRand;
	private string ShiliID;
	private int isshowUI;

	private void Start()
	{
		transform.Find("UI").Find("BT").GetComponent<Button>().onClick.AddListener(() => 
			{ 
				clickBT(); 
			});//绑定点击按钮-纯粹懒得加一堆脚本....

		initData();

		initShow();
	}

	private void Update()
	{
		if(!MainLoad.isGamePause)
		{
			AutoAI ();
			UIShow ();
			moveAI ();
			DestroyAI ();
		}
		
	}


	private void initData()
	{
		StateID = TrueRandom.GetRanom(2);
		// UIShow reads a value of 1 as permission to show the button; AutoAI re-rolls it after
		// each cooldown.
		isshowUI = TrueRandom.GetRanom (2);
		T_animator = transform.Find ("body").GetComponent<Animator> ();

		speedRand = (TrueRandom.GetRanom(40)+80)/100.0f;

		ShiliID = "Other"+ MainLoad.NPCShiliIndex.ToString();

		if(MainLoad.NPCShiliIndex < 100000)
		{
			MainLoad.NPCShiliIndex++;
		}
		else
		{
			MainLoad.NPCShiliIndex = 0;
		}
		StateChangeCD_now =  TrueRandom.GetRanom(StateChangeCD);
	}



	private void initShow()
	{
		transform.Find ("UI").Find ("BT").Find ("Tip").localScale = new Vector3 ((float)Dirction * 0.01f , 0.01f , 1);

		if( transform.localScale != new Vector3((float)Dirction,1,1))
		{		
			transform.localScale = new Vector3((float)Dirction,1,1);
		}

		transform.Find ("UI").Find ("BT").Find ("Tip").GetComponent<Text> ().text = "!";
	}


	private void AutoAI()
	{	
		if(MainLoad.OtherData_Now.Count > 0)
		{
			if(MainLoad.OtherData_Now[0] == ShiliID && MainLoad.OtherData_Now[2] == "1")
			{
				isjiaohu = true;
			}
		}

		// With any panel open the NPC stands and the cooldown is pinned at its limit, so it
		// re-rolls on the first free frame.
		if(MainLoad.isOpenTradePanel || MainLoad.isOpenLetterPanel || MainLoad.isOpenFamousQpanel || MainLoad.isOpenOtherPanel)
		{
			StateID = 0;
			StateChangeCD_now = StateChangeCD;
		}
		else
		{
			// Counts one step per free frame; with StateChangeCD at 300, a re-roll happens every
			// 301 frames.
			if(StateChangeCD_now < StateChangeCD)
			{
				StateChangeCD_now++;
			}
			else
			{
				StateChangeCD_now = 0;

				if(!isjiaohu)
				{
					if(TrueRandom.GetRanom(100)<60)
					{
						StateID = 1;
					}
					else
					{
						StateID = 0;
					}
				}
				else
				{
					StateID = 1;
				}

				isshowUI = TrueRandom.GetRanom (2);
			}
			
		}
		

		T_animator.SetInteger ("State", StateID);
	}

	private void moveAI()
	{
		if(StateID == 1)
		{
			transform.localPosition = Vector3.Lerp(transform.localPosition,transform.localPosition+new Vector3(SpeedMove*speedRand*(float)Dirction,0,0),100);
		}
	}

	private void UIShow()
	{
		// Standing alone is not enough: the NPC must be unmarked, have won the isshowUI roll and
		// have no panel open, and the guide step must be at least 17.
		if(StateID == 0 && !isjiaohu && isshowUI == 1 && !MainLoad.isOpenTradePanel && !MainLoad.isOpenLetterPanel &&!MainLoad.isOpenFamousQpanel && !MainLoad.isOpenOtherPanel && MainLoad.GuidOrder >= 17)
		{
			if(!transform.Find("UI").gameObject.activeSelf)
			{			
					transform.Find("UI").gameObject.SetActive(true);
			}		

		}
		else
		{
			if(transform.Find("UI").gameObject.activeSelf)
			{
				transform.Find("UI").gameObject.SetActive(false);
			}
		}
	}

	private void DestroyAI()
	{
		if(Dirction == -1 && transform.localPosition.x <-16)
		{
			Destroy(gameObject);
		}
		else if(Dirction == 1 && transform.localPosition.x > 16)
		{
			Destroy(gameObject);
		}
	}

	private void clickBT()
	{
		if(!MainLoad.isNoOpenSceneBT)
		{
			MainLoad.UIAudioID = 1;

			// AutoAI matches slot 0 against ShiliID, and slot 2 is the marker, which starts at
			// "0".
			MainLoad.OtherData_Now = new List<string>{
				ShiliID,
				name,
				"0"
			};
			MainLoad.isOpenOtherPanel = true;
		}
	}
}
