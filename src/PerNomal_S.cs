/*
 * Drives one walking townsperson: each unpaused frame AutoAI picks standing (0) or walking (1),
 * UIShow toggles its prompt button, moveAI shifts it and DestroyAI removes it past the edge. Any
 * open panel flag in MainLoad freezes it, and clickBT publishes it in NormalData_Now and opens the
 * letter panel.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class PerNomal_S : MonoBehaviour {

	public int Dirction;

	private Animator N_animator;
	private int StateID;
	private bool islettered;
	private int StateChangeCD_now;
	private int StateChangeCD =300;
	private float SpeedMove = 0.007f;
	private float speedRand;
	private string ShiliID;
	private int ClassID;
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
		islettered = false;
		StateID = TrueRandom.GetRanom(2);
		N_animator = transform.Find ("body").GetComponent<Animator> ();

		// The GameObject name must parse as an int index into AllNormalMan.
		if(MainLoad.AllNormalMan[int.Parse(name)][2] == "null")
		{
			ClassID = 0;
		}
		else
		{
			ClassID = TrueRandom.GetRanom (2);
		}

		// If GetRanom(40) returns 20, speedRand is (20+80)/100 = 1.0.
		speedRand = (TrueRandom.GetRanom(40)+80)/100.0f;

		// Uses the index before incrementing; after the value 100000 the shared counter wraps to
		// 0.
		ShiliID = "Normal" + MainLoad.NPCShiliIndex.ToString();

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
		// The parent is mirrored by Dirction, so scaling the tip by it too keeps the text
		// readable: -1 × -0.01 = 0.01.
		transform.Find ("UI").Find ("BT").Find ("Tip").localScale = new Vector3 ((float)Dirction * 0.01f , 0.01f , 1);

		if( transform.localScale != new Vector3((float)Dirction,1,1))
		{		
			transform.localScale = new Vector3((float)Dirction,1,1);
		}

		transform.Find ("UI").Find ("BT").Find ("Tip").GetComponent<Text> ().text = "求信";
	}


	private void AutoAI()
	{	
		// ClassID 0 stands only while the trade or letter panel is open, which is when UIShow
		// hides the button, so it never offers the prompt.
		if(ClassID == 0)
		{
			if(MainLoad.isOpenTradePanel ||  MainLoad.isOpenLetterPanel)
			{
				StateID = 0;
			}
			else
			{
				StateID = 1;
			}
		}
		else if (ClassID == 1)
		{
			if(MainLoad.NormalData_Now.Count > 0)
			{
				// Once slot 3 reads "1" for this ID, the NPC stays marked, always walks on re-roll
				// and hides its button.
				if(MainLoad.NormalData_Now[0] == ShiliID && MainLoad.NormalData_Now[3] == "1")
				{
					islettered = true;
				}
			}

					
			if(MainLoad.isOpenTradePanel || MainLoad.isOpenLetterPanel || MainLoad.isOpenFamousQpanel || MainLoad.isOpenOtherPanel)
			{
				StateID = 0;
				// Pinning the counter at the limit makes the first frame after the panels close
				// re-roll at once.
				StateChangeCD_now = StateChangeCD;
			}
			else
			{
				if(StateChangeCD_now < StateChangeCD)
				{
					StateChangeCD_now++;
				}
				else
				{
					StateChangeCD_now = 0;

					if(!islettered)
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

					
				}
				
			}
		}
		
		

		N_animator.SetInteger ("State", StateID);
	}

	private void moveAI()
	{
		if(StateID == 1)
		{
			// Lerp clamps t to 1, so this moves exactly SpeedMove*speedRand per frame.
			transform.localPosition = Vector3.Lerp(transform.localPosition,transform.localPosition+new Vector3(SpeedMove*speedRand*(float)Dirction,0,0),100);
		}
	}

	private void UIShow()
	{
		if(StateID == 0  && !islettered && !MainLoad.isOpenTradePanel && !MainLoad.isOpenLetterPanel &&!MainLoad.isOpenFamousQpanel && !MainLoad.isOpenOtherPanel && MainLoad.GuidOrder >= 17)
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

			MainLoad.NormalData_Now = new List<string>
			{
				ShiliID,
				name,
				FormulaData.LetterGot(),
				"0"
			};
			MainLoad.isOpenLetterPanel = true;
		}
	}
}
