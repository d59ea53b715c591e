/*
 * Animates one famous NPC walking across the scene, with an ask button above it. Start wires the
 * button, randomises timing and speed, takes a ShiliID from a shared counter and mirrors the
 * object by Dirction. On each unpaused frame, AutoAI picks StateID (0 stands, 1 walks) and passes
 * it to the Animator. UIShow then shows the prompt only while standing with no panel open, moveAI
 * steps along x, and DestroyAI removes the NPC past x ±16. A click writes this NPC into
 * FamousData_Now. When that entry's third field later reads "1", AutoAI marks the NPC as
 * interacted, and it then keeps walking.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class PerFamous_S : MonoBehaviour
{
    /// <summary>
    /// Dirction is treated as −1 or 1: it is the x-scale sign, the movement sign and the side whose
    /// edge destroys the object.
    /// </summary>
    public int Dirction;

    private Animator F_animator;
    private int StateID;
    /// <summary>
    /// StateChangeCD is the number of frames between state rolls. The counter starts at a random
    /// value, so the first roll comes sooner.
    /// </summary>
    private int StateChangeCD = 300;
    private int StateChangeCD_now;
    private float SpeedMove = 0.007f;
    private float speedRand;
    private string ShiliID;
    private bool isjiaohu;

    private void Start()
    {
        transform.Find("UI").Find("BT").GetComponent<Button>().onClick.AddListener(() => 
        {
            clickBT();
        });
        initData();
        initShow();
    }

    private void Update()
    {
        if (!MainLoad.isGamePause)
        {
            AutoAI();
            UIShow();
            moveAI();
            DestroyAI();
        }
    }

    private void initData()
    {
        StateChangeCD_now = TrueRandom.GetRanom(StateChangeCD);
        // speedRand is (80 + roll) / 100, so a roll of 20 gives 1.0.
        speedRand = (TrueRandom.GetRanom(40) + 80) / 100f;
        F_animator = transform.Find("body").GetComponent<Animator>();
        // The counter wraps to 0 after 100000, so ShiliIDs can repeat after that many spawns.
        ShiliID = "Famous"+MainLoad.NPCShiliIndex.ToString();
        if (MainLoad.NPCShiliIndex < 100000)
        {
            MainLoad.NPCShiliIndex++;
        }
        else
        {
            MainLoad.NPCShiliIndex = 0;
        }
    }

    private void initShow()
    {
        // The root is x-scaled by Dirction, so scaling the Tip by Dirction again cancels the
        // mirroring on its text. 0.01 is its base size.
        transform.Find("UI").Find("BT").Find("Tip").localScale = new Vector3(Dirction * 0.01f, 0.01f, 1f);
        if (transform.localScale != new Vector3(Dirction, 1f, 1f))
        {
            transform.localScale = new Vector3(Dirction, 1f, 1f);
        }
        transform.Find("UI").Find("BT").Find("Tip").GetComponent<Text>().text = "?";
    }
    private void AutoAI()
    {
        // When field 2 of this NPC's AllFamousNPC row is "1", it walks unless the trade or letter
        // panel is open, with no countdown or interaction check.
        if (MainLoad.AllFamousNPC[int.Parse(name)][2] == "1")
        {
            if (MainLoad.isOpenTradePanel || MainLoad.isOpenLetterPanel)
            {
                StateID = 0;
            }
            else
            {
                StateID = 1;
            }
        }
        else
        {
            // isjiaohu is only ever set, never cleared, once FamousData_Now names this figure with
            // a third field of "1".
            if (MainLoad.FamousData_Now.Count > 0 && MainLoad.FamousData_Now[0] == ShiliID && MainLoad.FamousData_Now[2] == "1")
            {
                isjiaohu = true;
            }


            if (MainLoad.isOpenTradePanel || MainLoad.isOpenLetterPanel || MainLoad.isOpenFamousQpanel || MainLoad.isOpenOtherPanel)
            {
                StateID = 0;
                // Filling the counter while a panel is open means the first frame after all panels
                // close rolls a new state at once.
                StateChangeCD_now = StateChangeCD;
            }
            else
            {
                // The counter advances one per frame up to 300, then resets and rolls. Without
                // interaction the roll is a 50% chance of walking; after interaction the NPC
                // always walks.
                if (StateChangeCD_now < StateChangeCD)
                {
                    StateChangeCD_now += 1;
                }
                else
                {
                    StateChangeCD_now = 0;



                    //随机移动
                    if (!isjiaohu)
                    {
                        if (TrueRandom.GetRanom(100) < 50)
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
        F_animator.SetInteger("State", StateID);
    }

    private void moveAI()
    {
        //自动移动
        if (StateID == 1)
        {
            // Vector3.Lerp clamps t to 1, so t = 100 returns the target itself. The NPC moves
            // SpeedMove × speedRand per frame, for example 0.007 units at speed 1.0, which depends
            // on the frame rate.
            transform.localPosition = Vector3.Lerp(transform.localPosition, transform.localPosition + new Vector3(SpeedMove * speedRand * Dirction, 0, 0), 100);
        }
    }
    
    private void UIShow()
    {
        // The prompt also waits until GuidOrder reaches 17.
        if (StateID == 0 && !isjiaohu && !MainLoad.isOpenTradePanel && !MainLoad.isOpenLetterPanel && !MainLoad.isOpenFamousQpanel && !MainLoad.isOpenOtherPanel && MainLoad.GuidOrder >= 17)
        {
            if (!transform.Find("UI").gameObject.activeSelf)
            {
                transform.Find("UI").gameObject.SetActive(true);
            }
        }
        else
        {
            if (transform.Find("UI").gameObject.activeSelf)
            {
                transform.Find("UI").gameObject.SetActive(false);
            }
        }
    }

    private void DestroyAI()
    {
        // The edge check only applies on the side the NPC is heading toward.
        if ((Dirction == -1 && transform.localPosition.x < -16) || (Dirction == 1 && transform.localPosition.x > 16))
        {
            Destroy(gameObject);
        }
    }

    private void clickBT()
    {
        if (!MainLoad.isNoOpenSceneBT)
        {
            MainLoad.UIAudioID = 1;
            // The third field starts at "0". AutoAI only reacts once something else sets it to
            // "1".
            MainLoad.FamousData_Now = new List<string> { ShiliID, name, "0" };
            MainLoad.isOpenFamousQpanel = true;
        }
    }
}
