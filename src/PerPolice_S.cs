/*
 * Drives a walking guard that never shows a button: each unpaused frame it stands while any of the
 * four panels is open and walks otherwise, then moves and is destroyed past x = ±16 in its
 * direction.
 */
using UnityEngine;

public class PerPolice_S : MonoBehaviour {

	public int Dirction;

	private Animator P_animator;
	private int StateID;
	private float SpeedMove = 0.007f;
	private float speedRand;

	private void Start()
	{
		initData();

		initShow();
	}

	private void Update()
	{
		if(!MainLoad.isGamePause)
		{
			AutoAI ();

			moveAI ();

			DestroyAI ();
		}
		
	}



	private void initData()
	{
		// The speed spread is narrower than for the other walkers: if GetRanom(20) returns 10,
		// speedRand is 1.0.
		speedRand = (TrueRandom.GetRanom(20)+90)/100.0f;
		P_animator = transform.Find ("body").GetComponent<Animator> ();
	}



	private void initShow()
	{
		if( transform.localScale != new Vector3((float)Dirction,1,1))
		{		
			transform.localScale = new Vector3((float)Dirction,1,1);
		}
	}


	private void AutoAI()
	{
		

		if(MainLoad.isOpenTradePanel || MainLoad.isOpenLetterPanel || MainLoad.isOpenFamousQpanel || MainLoad.isOpenOtherPanel)
		{
			StateID = 0;
		}
		else
		{
			StateID = 1;
		}

		
		
		P_animator.SetInteger ("State", StateID);
	}

	private void moveAI()
	{
		if(StateID == 1)
		{
			// Lerp clamps t to 1, so each frame adds exactly SpeedMove*speedRand*Dirction to x.
			transform.localPosition = Vector3.Lerp(transform.localPosition,transform.localPosition+new Vector3(SpeedMove*speedRand*(float)Dirction,0,0),100);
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
}
