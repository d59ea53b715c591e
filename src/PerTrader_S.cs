/*
 * Drives one walking trader NPC. While the game is not paused, Update runs five steps in order: an
 * unlock check, a timed walk-or-stand choice, movement, button visibility and off-screen removal.
 * The trader stands (StateID 0) to offer one good through its "0" or "1" button and walks (StateID
 * 1) otherwise. A press fills the shared MainLoad.TradeDataNow list and opens a panel; when that
 * list comes back naming this trader with index 6 set to "1", AutoAI takes one off TradeTimeLast.
 * At zero the trader only walks until DestroyAI removes it. The GameObject's name must parse as a
 * trader index.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class PerTrader_S : MonoBehaviour
{
    /// <summary>
    /// 0 while standing and 1 while walking; AutoAI copies it into the animator's "State" integer
    /// every unpaused frame.
    /// </summary>
    private int StateID;  //状态ID 
    /// <summary>
    /// Selects which UI child ("0" or "1") is shown while standing and is passed to
    /// FormulaData.CreaterTraderData; trader "8" always gets 1.
    /// </summary>
    private int InteractID;
    /// <summary>
    /// Counted in frames, since AutoAI adds 1 per unpaused frame until it reaches this limit.
    /// </summary>
    private int StateChangeCD = 300; //状态转换时间
    private int StateChangeCD_now;
    private float SpeedMove = 0.007f;
    private float speedRand;
    private int GoodsID;
    private int GoodsNum;
    private string ShiliID;
    /// <summary>
    /// Trades left before this trader only walks away; each completed trade reported through
    /// TradeDataNow takes one off.
    /// </summary>
    private int TradeTimeLast;
    /// <summary>
    /// Indices into MainLoad.AllGoods in AllGoods order; position i lines up with column i of this
    /// trader's TraderOutForLv row.
    /// </summary>
    private List<int> CanTradeAll;
    /// <summary>
    /// The part of CanTradeAll that passes the player-level check, rebuilt on each reroll.
    /// </summary>
    private List<int> CanTrade_now;
    private bool isCreateData;
    private bool isUnlock;
    private Animator S_animator;

    /// <summary>
    /// Expected to be 1 or -1: it sets the walking direction, mirrors the whole object and picks
    /// the side on which DestroyAI removes it.
    /// </summary>
    public int Dirction;

    // Start is called before the first frame update
    void Start()
    {
        // Each button passes its own index; TradeBT checks coins only on the 0 path.
        transform.Find("UI").Find("0").GetComponent<Button>().onClick.AddListener(delegate ()
        {
            TradeBT(0);
        });
        transform.Find("UI").Find("1").GetComponent<Button>().onClick.AddListener(delegate ()
        {
            TradeBT(1);
        });
        // Runs before the first Update, so S_animator and CanTradeAll exist when Unlock and AutoAI
        // first use them.
        initData();
        initShow();
    }

    // Update is called once per frame
    void Update()
    {
        if (MainLoad.isGamePause == false)
        {
            // Unlock runs first so the later steps see this frame's isUnlock, and UIShow follows
            // AutoAI so the buttons match the state chosen this frame.
            Unlock();
            AutoAI();
            moveAI();
            UIShow();
            DestroyAI();
        }
    }

    private void initData()
    {
        isCreateData = false;
        // The stock of trades is 3 plus the GetRanom(4) draw; for example, a draw of 2 gives 5.
        TradeTimeLast = TrueRandom.GetRanom(4) + 3;
        StateID = TrueRandom.GetRanom(2);
        // ShiliID identifies this instance in TradeDataNow; the shared counter returns to 0 after
        // passing 100000, so ids can repeat over a long session.
        ShiliID = "Trader" + MainLoad.NPCShiliIndex.ToString();
        S_animator = transform.Find("body").GetComponent<Animator>();
        if (MainLoad.NPCShiliIndex < 100000)
        {
            MainLoad.NPCShiliIndex++;
        }
        else
        {
            MainLoad.NPCShiliIndex = 0;
        }
        //随机可交易物品产生
        CanTradeAll = new List<int>();
        for (int i = 0; i < (MainLoad.AllGoods.Count); i++)
        {
            // A good belongs to this trader when its AllGoods column 2 equals column 3 of the
            // trader's AllTrader row.
            if (MainLoad.AllTrader[int.Parse(this.name)][3] == MainLoad.AllGoods[i][2])
            {
                CanTradeAll.Add(i);
            }
        }
        // A random starting count staggers traders so they don't all decide on the same frame.
        StateChangeCD_now = TrueRandom.GetRanom(StateChangeCD);
        // Per-trader speed factor; for example, a draw of 20 gives (20 + 80) / 100 = 1.0.
        speedRand = (TrueRandom.GetRanom(40) + 80) / 100f;
    }

    private void MakeInteractID()
    {
        if (this.name == "8")
        {
            InteractID = 1;
        }
        else
        {
            // GetRanom(100) results below 60 give InteractID 0.
            if (TrueRandom.GetRanom(100) < 60)
            {
                InteractID = 0;
            }
            else
            {
                InteractID = 1;
            }
        }
    }

    private void MakegoodsData()
    {
        CanTrade_now = new List<int>();
        for (int i = 0; i < CanTradeAll.Count; i++)
        {
            // Position i in CanTradeAll is compared with column i of the trader's TraderOutForLv
            // row, so each good appears once PerData[2] reaches its threshold.
            if (int.Parse(MainLoad.PerData[2]) >= MainLoad.TraderOutForLv[int.Parse(this.name)][i])
            {
                CanTrade_now.Add(CanTradeAll[i]);
            }
        }
        GoodsID = CanTrade_now[TrueRandom.GetRanom(CanTrade_now.Count)];
        // The count is drawn separately from FormulaData for this trader and interaction kind.
        GoodsNum = int.Parse(FormulaData.CreaterTraderData(int.Parse(name), InteractID)[0]);
        // Destroy takes effect at the end of the frame, so the children stay in place while this
        // loop indexes them by i.
        for (int i = 0; i < (transform.Find("UI").Find(InteractID.ToString()).Find("Show").childCount); i++)
        {
            Destroy(transform.Find("UI").Find(InteractID.ToString()).Find("Show").GetChild(i).gameObject);
        }
        // The prefab at "AllGoods/Scene/<GoodsID>" becomes the picture on the matching button,
        // scaled down to fit it.
        GameObject pre = (GameObject)Instantiate(Resources.Load("AllGoods/Scene/" + GoodsID.ToString()));
        pre.transform.parent = transform.Find("UI").Find(InteractID.ToString()).Find("Show");
        pre.transform.localScale = new Vector3(0.0035f, 0.0035f, 1f);
        pre.transform.localPosition = new Vector3(0f, 0f, 0f);
    }

    //初始化数据
    private void initShow()
    {
        // Tip and Show are scaled by Dirction as well as the root, so with Dirction -1 the two
        // flips cancel and text and goods read the right way round.
        transform.Find("UI").Find("0").Find("Tip").localScale = new Vector3(Dirction * 0.01f, 0.01f, 1f);
        transform.Find("UI").Find("1").Find("Tip").localScale = new Vector3(Dirction * 0.01f, 0.01f, 1f);
        transform.Find("UI").Find("0").Find("Show").localScale = new Vector3(Dirction * 1, 1, 1);
        transform.Find("UI").Find("1").Find("Show").localScale = new Vector3(Dirction * 1, 1, 1);
        transform.Find("UI").Find("0").Find("Tip").GetComponent<Text>().text = "卖";
        transform.Find("UI").Find("1").Find("Tip").GetComponent<Text>().text = "买";
        if (transform.localScale != new Vector3(Dirction * 1, 1, 1))
        {
            transform.localScale = new Vector3(Dirction * 1, 1, 1);
        }
    }
    //请求解锁店铺
    private void Unlock()
    {
        // Column 0 of the TraderOutForLv row is the level needed for the trader to offer anything;
        // checking it every frame lets a level-up unlock a trader that is already walking.
        if (int.Parse(MainLoad.PerData[2]) >= MainLoad.TraderOutForLv[int.Parse(this.name)][0])
        {
            isUnlock = true;
        }
        else
        {
            isUnlock = false;
        }
        // isCreateData limits goods creation at unlock to once; later rerolls come from AutoAI.
        if (isCreateData == false && isUnlock == true)
        {
            isCreateData = true;
            MakeInteractID();
            MakegoodsData();
        }
    }

    //AI自动控制
    private void AutoAI()
    {
        // A report for this trader with index 6 "1" is consumed: index 0 is set to "null" so it
        // counts once, and the trader walks off at once with one trade fewer.
        if (MainLoad.TradeDataNow.Count > 0 && MainLoad.TradeDataNow[0] == ShiliID && MainLoad.TradeDataNow[6] == "1")
        {
            MainLoad.TradeDataNow[0] = "null";
            StateChangeCD_now = 0;
            StateID = 1;
            TradeTimeLast--;
        }
        //特殊状态 0！
        if (MainLoad.isOpenTradePanel || MainLoad.isOpenLetterPanel || MainLoad.isOpenFamousQpanel || MainLoad.isOpenOtherPanel)
        {
            // While any panel is open the trader stands and the counter is held at its limit, so
            // the first frame after all panels close makes a fresh decision.
            StateID = 0;
            StateChangeCD_now = StateChangeCD;
        }
        else
        {
            if (StateChangeCD_now < StateChangeCD)
            {
                StateChangeCD_now++;
            }
            else
            {
                StateChangeCD_now = 0;
                if (TradeTimeLast > 0)
                {
                    // A visible button forces walking, so a trader that was offering goods leaves
                    // instead of rerolling in place; only one without a visible button can stand
                    // and get new goods.
                    if (TrueRandom.GetRanom(100) < 60 || transform.Find("UI").Find("0").gameObject.activeSelf == true || transform.Find("UI").Find("1").gameObject.activeSelf == true)
                    {
                        StateID = 1;
                    }
                    else
                    {
                        StateID = 0;
                        if (isUnlock == true)
                        {
                            //解锁了修改物品
                            MakeInteractID();
                            MakegoodsData();
                        }
                    }
                }
                else
                {
                    // With no trades left it always walks, which leads it to DestroyAI.
                    StateID = 1;
                }
            }
        }

        S_animator.SetInteger("State", StateID);
    }

    private void moveAI()
    {
        if (StateID == 1)
        {
            // Lerp clamps its factor to 1, so this adds the full step each frame: for example,
            // 0.007 × 1.0 × 1 = 0.007 units right per frame, tied to frame rate.
            transform.localPosition = Vector3.Lerp(transform.localPosition, transform.localPosition + new Vector3(SpeedMove * speedRand * Dirction, 0f, 0f), 100);
        }
    }

    //界面显示
    private void UIShow()
    {
        // Buttons appear only while standing with trades left, unlocked, with no panel open and
        // GuidOrder at least 17; otherwise both are hidden.
        if (StateID == 0 && TradeTimeLast > 0 && isUnlock == true && MainLoad.isOpenTradePanel == false && MainLoad.isOpenLetterPanel == false && MainLoad.isOpenFamousQpanel == false && MainLoad.isOpenOtherPanel == false && MainLoad.GuidOrder >= 17)
        {
            if (InteractID == 0)
            {
                // activeSelf is checked first so SetActive is called only on a change.
                if (transform.Find("UI").Find("0").gameObject.activeSelf == false)
                {
                    transform.Find("UI").Find("0").gameObject.SetActive(true);
                }
                if (transform.Find("UI").Find("1").gameObject.activeSelf == true)
                {
                    transform.Find("UI").Find("1").gameObject.SetActive(false);
                }
            }
            else if (InteractID == 1)
            {
                if (transform.Find("UI").Find("0").gameObject.activeSelf == true)
                {
                    transform.Find("UI").Find("0").gameObject.SetActive(false);
                }
                if (transform.Find("UI").Find("1").gameObject.activeSelf == false)
                {
                    transform.Find("UI").Find("1").gameObject.SetActive(true);
                }
            }
        }
        else
        {
            if (transform.Find("UI").Find("0").gameObject.activeSelf == true)
            {
                transform.Find("UI").Find("0").gameObject.SetActive(false);
            }
            if (transform.Find("UI").Find("1").gameObject.activeSelf == true)
            {
                transform.Find("UI").Find("1").gameObject.SetActive(false);
            }
        }
    }

    //自动删除
    private void DestroyAI()
    {
        // Removal happens past x = 16 on the side the trader walks toward.
        if ((Dirction == -1 && transform.localPosition.x < -16) || (Dirction == 1 && transform.localPosition.x > 16))
        {
            Destroy(this.gameObject);
        }
    }

    private void TradeBT(int id)
    {
        ////////////可用
        if (MainLoad.isNoOpenSceneBT == false)
        {
            ////////////可用
            MainLoad.UIAudioID = 1;
            // Trader "8" sends fixed entries and opens the isOpenTradeGuDPanel panel instead of
            // the trade panel.
            if (this.name == "8")
            {
                List<string> pt = new List<string>();
                pt.Add(ShiliID);
                pt.Add(this.name);
                pt.Add("1");
                pt.Add("null");
                pt.Add("100");
                pt.Add("0");
                pt.Add("0");
                // Index 0 (ShiliID) and index 6 ("0") are the entries AutoAI later matches.
                MainLoad.TradeDataNow = pt;
                MainLoad.isOpenTradeGuDPanel = true;
            }
            else
            {
                if (id == 0)
                {
                    // Button 0 needs CoinsBiJiao() above 0; otherwise a tip is queued and no panel
                    // opens.
                    if (FormulaData.CoinsBiJiao() > 0)
                    {
                        List<string> pt = new List<string>();
                        pt.Add(ShiliID);
                        pt.Add(this.name);
                        pt.Add(id.ToString());
                        // Index 3 packs the good as "id|count"; for example, good 12 with 5 pieces
                        // gives "12|5".
                        pt.Add(GoodsID.ToString() + "|" + GoodsNum.ToString());
                        pt.Add(FormulaData.CreaterTraderData(int.Parse(this.name), InteractID)[1]);
                        pt.Add("0");
                        pt.Add("0");
                        MainLoad.TradeDataNow = pt;

                        MainLoad.isOpenTradePanel = true;
                    }
                    else
                    {
                        MainLoad.TipShow.Add(new List<string> { "1", "身无分文，无法购买！" });
                    }
                }
                else
                {
                    List<string> pt = new List<string>();
                    pt.Add(ShiliID);
                    pt.Add(this.name);
                    pt.Add(id.ToString());
                    pt.Add(GoodsID.ToString() + "|" + GoodsNum.ToString());
                    pt.Add(FormulaData.CreaterTraderData(int.Parse(this.name), InteractID)[1]);
                    pt.Add("0");
                    pt.Add("0");
                    MainLoad.TradeDataNow = pt;

                    MainLoad.isOpenTradePanel = true;
                }
            }
        }
    }

}
