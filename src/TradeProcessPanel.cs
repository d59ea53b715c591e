/*
 * Runs the automatic haggling step of a trade, one turn every 61 frames, alternating between the
 * player and the trader. On enable it resets the turn state, spawns the trader portrait and lists
 * the skills unlocked by the player's level. On a player turn, the next unlocked skill adds
 * FormulaData.TanJiaForTrader's two values to the price percentage in TradeDataNow[5]. On a trader
 * turn, part of that gain is taken back. Once a player turn finds no skills left, it clears
 * isNoClose, opens PanelC and deactivates itself, which also stops Update.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using DG.Tweening;

public class TradeProcessPanel : MonoBehaviour
{
    /// <summary>
    /// Indices of unlocked skills in ascending order, consumed from the front, one per player turn.
    /// </summary>
    List<int> SkillID_CanUse;
    /// <summary>
    /// Number of frames counted between turns.
    /// </summary>
    int SkillCD = 60;
    /// <summary>
    /// Starts equal to SkillCD so the first turn fires on the first Update after enabling;
    /// afterwards, 60 counting frames plus the firing frame give one turn per 61 frames.
    /// </summary>
    int SkillCD_now;
    /// <summary>
    /// 1 means a player turn and -1 a trader turn; it flips after every turn that fires.
    /// </summary>
    int SkillRelease_Ruler;
    /// <summary>
    /// Skill used on the last player turn; the trader's reply reuses it to size its cut.
    /// </summary>
    int SkillReleaseID_player;
    /// <summary>
    /// Counts trader turns and picks the trader's line for each one.
    /// </summary>
    int SkillReleaseID_trader;

    // Use this for initialization
    void Start ()
    {
        initShow();
    }
	
	void OnEnable ()
    {
        transform.localPosition = new Vector3(0, 500, 0);
        OnEnableData();
        OnEnbaleShow();
        transform.DOLocalMoveY(0, 0.3f).SetEase(Ease.OutBack);
    }

    // Update is called once per frame
    void Update()
    {
        SkillAI();
    }

    #region 初始化
    void initShow()
    {
        // The four skill slots are children named "0" to "3"; OnEnbaleShow finds them by AllSkill
        // index, so that list must not exceed these slots.
        transform.Find("AllSkill").Find("0").Find("Lock").GetComponent<Text>().text = "未解锁";
        transform.Find("AllSkill").Find("1").Find("Lock").GetComponent<Text>().text = "未解锁";
        transform.Find("AllSkill").Find("2").Find("Lock").GetComponent<Text>().text = "未解锁";
        transform.Find("AllSkill").Find("3").Find("Lock").GetComponent<Text>().text = "未解锁";
    }
    void OnEnableData()
    {
        // Held true for the whole haggle and cleared only when moving on to PanelC.
        MainLoad.isNoClose = true;

        SkillCD_now = 60;
        SkillRelease_Ruler = 1;
        SkillReleaseID_player = 0;
        SkillReleaseID_trader = 0;
    }
    void OnEnbaleShow()
    {
        #region 清除数据
        // The player's speech bubble is hidden by zero scale rather than deactivated, so later
        // scale tweens can reveal it.
        transform.Find("SkillLog").localScale = new Vector3(0, 0, 1);

        for (int i = 0; i < transform.Find("Trader").childCount; i++)
        {
            Destroy(transform.Find("Trader").GetChild(i).gameObject);
        }
        #endregion

        #region 数据显示
        GameObject Prb_Trader = Instantiate(Resources.Load("AllNPC/Trader/LiHui/" + MainLoad.TradeDataNow[1])) as GameObject;
        Prb_Trader.transform.parent = transform.Find("Trader");
        Prb_Trader.transform.localScale = new Vector3(1, 1, 1);
        Prb_Trader.transform.localPosition = new Vector3(0, 0, 0);

        Prb_Trader.transform.Find("LogK").gameObject.SetActive(true);
        // The trader bubble is active but collapsed until the trader speaks.
        Prb_Trader.transform.Find("LogK").localScale = new Vector3(0, 0, 1);

        SkillID_CanUse = new List<int>();
        for (int i = 0; i < MainLoad.AllSkill.Count; i++)
        {
            // A skill is usable when the player's level PerData[2] is at least its required level
            // AllSkill[i][4]; locked slots are tinted 0.6 grey with partial alpha.
            if (int.Parse(MainLoad.PerData[2]) >= int.Parse(MainLoad.AllSkill[i][4]))
            {
                SkillID_CanUse.Add(i);
                transform.Find("AllSkill").Find(i.ToString()).Find("Lock").gameObject.SetActive(false);
                transform.Find("AllSkill").Find(i.ToString()).GetComponent<Image>().color = new Color(1, 1, 1, 1);
            }
            else
            {
                transform.Find("AllSkill").Find(i.ToString()).Find("Lock").gameObject.SetActive(true);
                transform.Find("AllSkill").Find(i.ToString()).GetComponent<Image>().color = new Color(0.6f, 0.6f, 0.6f, 0.6f);
            }

            transform.Find("AllSkill").Find(i.ToString()).Find("Used").gameObject.SetActive(false);
        }
        #endregion
    }
    #endregion

    #region 行动
    void SkillAI()
    {
        // Counting is frame-based, so the real time between turns depends on the frame rate.
        if (SkillCD_now < SkillCD)
        {
            SkillCD_now++;
            return;
        }
        SkillCD_now = 0;

        if (SkillRelease_Ruler == 1)
        {
            // With two unlocked skills, the order runs player, trader, player, trader, then a
            // player turn with an empty list ends the haggle, so the trader always answers every
            // skill.
            if (SkillID_CanUse.Count > 0)
            {
                MainLoad.UIAudioID = 5;

                SkillReleaseID_player = SkillID_CanUse[0];
                List<float> tanjia = FormulaData.TanJiaForTrader(SkillReleaseID_player, int.Parse(MainLoad.TradeDataNow[1]));
                // Adds both the base gain tanjia[0] and the critical gain tanjia[1] to
                // TradeDataNow[5], stored with one decimal.
                MainLoad.TradeDataNow[5] = (float.Parse(MainLoad.TradeDataNow[5]) + tanjia[0] + tanjia[1]).ToString("f1");
                SkillShow_P(SkillReleaseID_player, tanjia[0], tanjia[1]);
                SkillID_CanUse.RemoveAt(0);
            }
            else
            {
                MainLoad.UIAudioID = 1;

                MainLoad.isNoClose = false;
                transform.parent.Find("PanelC").gameObject.SetActive(true);
                gameObject.SetActive(false);
            }
        }
        else if (SkillRelease_Ruler == -1)
        {
            MainLoad.UIAudioID = 5;

            // The trader's cut is the base gain for the last player skill divided by 2 to 5,
            // floored to one decimal; for example, 5 divided by 3 gives 1.666, then 16.66 floors
            // to 16, giving 1.6.
            float JIANabc = Mathf.FloorToInt(FormulaData.TanJiaForTrader(SkillReleaseID_player, int.Parse(MainLoad.TradeDataNow[1]))[0] / (TrueRandom.GetRanom(4) + 2) * 10) / 10f;
            // Only the base part is used for the cut, so a critical gain is never taken back.
            MainLoad.TradeDataNow[5] = (float.Parse(MainLoad.TradeDataNow[5]) - JIANabc).ToString("f1");
            SkillShow_T(SkillReleaseID_trader, JIANabc);
            SkillReleaseID_trader++;
        }

        SkillRelease_Ruler = -SkillRelease_Ruler;
    }

    void SkillShow_P(int skillID, float tanjia, float baoji)
    {
        // Direction "0" reports gains as price drops and "1" as price rises; type "0" tips carry
        // the base part and type "8" the critical part, each shown only when positive.
        if (MainLoad.TradeDataNow[2] == "0")
        {
            if (tanjia > 0)
            {
                MainLoad.TipShow.Add(new List<string>() { "0", "价格-@%".Replace("@", tanjia.ToString("f1")) });
            }
            if (baoji > 0)
            {
                MainLoad.TipShow.Add(new List<string>() { "8", "暴击，价格-@%".Replace("@", baoji.ToString("f1")) });
            }
        }
        else if (MainLoad.TradeDataNow[2] == "1")
        {
            if (tanjia > 0)
            {
                MainLoad.TipShow.Add(new List<string>() { "0", "价格+@%".Replace("@", tanjia.ToString("f1")) });
            }
            if (baoji > 0)
            {
                MainLoad.TipShow.Add(new List<string>() { "8", "暴击，价格+@%".Replace("@", baoji.ToString("f1")) });
            }
        }

        SkillLogShow_Player(skillID);
    }

    void SkillShow_T(int skillID_T, float tanjia)
    {
        if (MainLoad.TradeDataNow[2] == "0")
        {
            if (tanjia > 0)
            {
                // The trader's cut is shown with the opposite sign as a type "1" tip.
                MainLoad.TipShow.Add(new List<string>() { "1", "价格+@%".Replace("@", tanjia.ToString("f1")) });
            }
        }
        else if (MainLoad.TradeDataNow[2] == "1")
        {
            if (tanjia > 0)
            {
                MainLoad.TipShow.Add(new List<string>() { "1", "价格-@%".Replace("@", tanjia.ToString("f1")) });
            }
        }

        SkillLogShow_Trader(skillID_T);
    }

    void SkillLogShow_Player(int SkillID)
    {
        // Places the bubble over the used slot at x = -210, -70, 70 or 210. For slots 2 and 3 the
        // bubble is mirrored on X, and the Tip is mirrored back so the text still reads the right
        // way.
        if (SkillID == 0)
        {
            transform.Find("SkillLog").DOScale(new Vector3(1, 1, 1), 0.3f).SetEase(Ease.OutBack);
            transform.Find("SkillLog").Find("Tip").localScale = new Vector3(1, 1, 1);
            transform.Find("SkillLog").localPosition = new Vector3(-210, -270, 0);
        }
        else if (SkillID == 1)
        {
            transform.Find("SkillLog").DOScale(new Vector3(1, 1, 1), 0.3f).SetEase(Ease.OutBack);
            transform.Find("SkillLog").Find("Tip").localScale = new Vector3(1, 1, 1);
            transform.Find("SkillLog").localPosition = new Vector3(-70, -270, 0);
        }
        else if (SkillID == 2)
        {
            transform.Find("SkillLog").DOScale(new Vector3(-1, 1, 1), 0.3f).SetEase(Ease.OutBack);
            transform.Find("SkillLog").Find("Tip").localScale = new Vector3(-1, 1, 1);
            transform.Find("SkillLog").localPosition = new Vector3(70, -270, 0);
        }
        else if (SkillID == 3)
        {
            transform.Find("SkillLog").DOScale(new Vector3(-1, 1, 1), 0.3f).SetEase(Ease.OutBack);
            transform.Find("SkillLog").Find("Tip").localScale = new Vector3(-1, 1, 1);
            transform.Find("SkillLog").localPosition = new Vector3(210, -270, 0);
        }

        // Picks one of five lines for this direction and skill at random.
        transform.Find("SkillLog").Find("Tip").GetComponent<Text>().text = MainLoad.skillLogPlayer[int.Parse(MainLoad.TradeDataNow[2])][SkillID][TrueRandom.GetRanom(5)];
        transform.Find("AllSkill").Find(SkillID.ToString()).Find("Used").gameObject.SetActive(true);

        // The player's bubble is collapsed again after one second.
        Invoke("EndSkillLogShow_Player", 1);
    }

    void EndSkillLogShow_Player()
    {
        transform.Find("SkillLog").localScale = new Vector3(0, 0, 1);
    }

    void SkillLogShow_Trader(int SkillID)
    {
        // The trader's line depends on direction, trader id and how many trader turns have passed.
        transform.Find("Trader").GetChild(0).Find("LogK").Find("Tip").GetComponent<Text>().text = MainLoad.skillLogTrader[int.Parse(MainLoad.TradeDataNow[2])][int.Parse(MainLoad.TradeDataNow[1])][SkillID];

        // Grows to a Y scale of -1, so the trader bubble is shown flipped vertically.
        transform.Find("Trader").GetChild(0).Find("LogK").DOScale(new Vector3(1, -1, 1), 0.3f).SetEase(Ease.OutBack);

        Invoke("EndSkillLogShow_Trader", 1);
    }
    void EndSkillLogShow_Trader()
    {
        transform.Find("Trader").GetChild(0).Find("LogK").localScale = new Vector3(0, 0, 1);
    }
    #endregion
}
