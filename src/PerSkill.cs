/*
 * Shows one skill row and upgrades it on click. The row's index is the GameObject's name parsed as
 * an int, used for MainLoad.AllSkill and MainLoad.Skill_now. Static labels are set once,
 * level-dependent texts on Start and re-enable and after each upgrade, and button and tip
 * visibility every frame.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class PerSkill : MonoBehaviour
{
    // Start is called before the first frame update
    bool isinitShow;
    void Start()
    {
        transform.Find("UpBT").GetComponent<Button>().onClick.AddListener(delegate { UpBT();  });
        initShow();
        OnEnableShow();
    }

    /// <summary>
    /// OnEnable runs before Start on first activation, so the flag keeps it from reading data
    /// early. Later re-activations refresh the texts.
    /// </summary>
    private void OnEnable()
    {
        if (isinitShow)
        {
            OnEnableShow();
        }
    }

    // Update is called once per frame
    void Update()
    {
        updateShow();
    }

    private void initShow()
    {
        transform.Find("Name").GetComponent<Text>().text = MainLoad.AllSkill[int.Parse(gameObject.name)][0];
        transform.Find("UpBT").Find("Text").GetComponent<Text>().text = @"升级";
        transform.Find("LvMaxTip").GetComponent<Text>().text = @"(已满级)";
        // Column 4 of the skill row is the PerData[2] value at which updateShow unlocks the skill.
        transform.Find("UnlockTip").GetComponent<Text>().text = @"(Lv@解锁)".Replace("@", MainLoad.AllSkill[int.Parse(gameObject.name)][4]);
    }

    private void OnEnableShow()
    {
        isinitShow = true;
        transform.Find("Lv").GetComponent<Text>().text = "Lv " + MainLoad.Skill_now[int.Parse(gameObject.name)][0];
        // SkillData supplies the two shown values at [0] and [1] and the upgrade cost at [2].
        transform.Find("DataA").GetComponent<Text>().text = @"谈价：@".Replace("@", FormulaData.SkillData(int.Parse(gameObject.name))[0].ToString());
        transform.Find("DataB").GetComponent<Text>().text = @"暴击概率：@%".Replace("@", FormulaData.SkillData(int.Parse(gameObject.name))[1].ToString());
        transform.Find("UpBT").Find("Conis").Find("Num").GetComponent<Text>().text = FormulaData.ShowNumDanwei(FormulaData.SkillData(int.Parse(gameObject.name))[2]);
    }

    private void updateShow()
    {
        // The BTBack overlay is hidden only when the cost at [2] is affordable and the skill level
        // is below PerData[2].
        if (FormulaData.CoinsBiJiao() >= FormulaData.SkillData(int.Parse(gameObject.name))[2]&& int.Parse(MainLoad.Skill_now[int.Parse(gameObject.name)][0]) < int.Parse(MainLoad.PerData[2]))
        {
            if (transform.Find("UpBT").Find("BTBack").gameObject.activeSelf)
            {
                transform.Find("UpBT").Find("BTBack").gameObject.SetActive(false);
            }
        }
        else
        {
            if (!transform.Find("UpBT").Find("BTBack").gameObject.activeSelf)
            {
                transform.Find("UpBT").Find("BTBack").gameObject.SetActive(true);
            }
        }

        // Unlocks at PerData[2] ≥ column 4; once unlocked, SkillLvMax decides between UpBT and
        // LvMaxTip, so the button is hidden at max level.
        if(int.Parse(MainLoad.PerData[2]) >= int.Parse(MainLoad.AllSkill[int.Parse(gameObject.name)][4]))
        {
            if (transform.Find("UnlockTip").gameObject.activeSelf)
            {
                transform.Find("UnlockTip").gameObject.SetActive(false);
            }
            if (int.Parse(MainLoad.Skill_now[int.Parse(gameObject.name)][0]) < MainLoad.SkillLvMax)
            {
                if (!transform.Find("UpBT").gameObject.activeSelf)
                {
                    transform.Find("UpBT").gameObject.SetActive(true);
                }
                if (transform.Find("LvMaxTip").gameObject.activeSelf)
                {
                    transform.Find("LvMaxTip").gameObject.SetActive(false);
                }
                
            }
            else
            {
                if (transform.Find("UpBT").gameObject.activeSelf)
                {
                    transform.Find("UpBT").gameObject.SetActive(false);
                }
                if (!transform.Find("LvMaxTip").gameObject.activeSelf)
                {
                    transform.Find("LvMaxTip").gameObject.SetActive(true);
                }
            }
        }
        else
        {
            if (!transform.Find("UnlockTip").gameObject.activeSelf)
            {
                transform.Find("UnlockTip").gameObject.SetActive(true);
            }
            if (transform.Find("UpBT").gameObject.activeSelf)
            {
                transform.Find("UpBT").gameObject.SetActive(false);
            }
            if (transform.Find("LvMaxTip").gameObject.activeSelf)
            {
                transform.Find("LvMaxTip").gameObject.SetActive(false);
            }
        }
    }

    private void UpBT()
    {
        MainLoad.UIAudioID = 1;
        if (int.Parse(MainLoad.Skill_now[int.Parse(gameObject.name)][0]) < int.Parse(MainLoad.PerData[2]))
        {
            if (FormulaData.CoinsBiJiao() >= FormulaData.SkillData(int.Parse(gameObject.name))[2])
            {
                // The cost is read before the level rises, so the current level's price is
                // charged. The stored string then goes from "3" to "4".
                FormulaData.AddOrRemoveCoins(FormulaData.SkillData(int.Parse(gameObject.name))[2], "R");
                MainLoad.Skill_now[int.Parse(gameObject.name)][0] = (int.Parse(MainLoad.Skill_now[int.Parse(gameObject.name)][0])+1).ToString();

                FormulaData.AddExp(MainLoad.EXPForAct[13]);
                FormulaData.TaskFinish("4");
                MainLoad.TipShow.Add(new List<string> { "0", @"等级+1，经验值+@".Replace("@", MainLoad.EXPForAct[13].ToString()) });

                // Texts are not refreshed per frame, so the new level and next cost are redrawn
                // here.
                OnEnableShow();
                MainLoad.isSaveData = true;
            }
            else
            {
                MainLoad.TipShow.Add(new List<string> { "1", @"铜钱不足！" });
            }
        }
        else
        {
            MainLoad.TipShow.Add(new List<string> { "1", @"技能等级无法超过角色等级！" });
        }
    }
}
