/*
 * Runs one pawn offer row, where the object's name is an index into MainLoad.Dang_now. Start wires
 * the two buttons and fills the labels and the goods model once. Every frame afterwards, Update
 * shows or hides the Yes button's BTBack child depending on whether the player can pay. Yes
 * charges the price, then either adds the goods to PropHave or treats them as a fake. No only
 * drops the offer. Both buttons remove the entry and raise the update and save flags.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class PerDang : MonoBehaviour
{
   private void Start()
    {
        transform.Find("NoBT").GetComponent<Button>().onClick.AddListener(() => 
        {
            NoBT();
        });
        transform.Find("YesBT").GetComponent<Button>().onClick.AddListener(() => 
        {
            YesBT();
        });

        initShow();
    }

    private void Update()
    {
        updateShow();
    }

    private void initShow()
    {
        transform.Find("YesBT").Find("Text").GetComponent<Text>().text = "收当";
        transform.Find("NoBT").Find("Text").GetComponent<Text>().text = "不收";
        // The template's @ takes field 0 of the offer, and $ takes the goods name, found at
        // AllGoods[field 1][0].
        transform.Find("Info").GetComponent<Text>().text = "@要当一件“$”".Replace("@",MainLoad.Dang_now[int.Parse(name)][0]).Replace("$", MainLoad.AllGoods[int.Parse(MainLoad.Dang_now[int.Parse(name)][1])][0]);
        // The price is floor(base price × field 2 / 100), with the base price at AllGoods[id][1].
        // For example, a base of 250 at 80 gives 200. The percentage is then appended in brackets.
        transform.Find("Conis").Find("Num").GetComponent<Text>().text = FormulaData.ShowNumDanwei(Mathf.FloorToInt(float.Parse(MainLoad.AllGoods[int.Parse(MainLoad.Dang_now[int.Parse(name)][1])][1]) * (float.Parse(MainLoad.Dang_now[int.Parse(name)][2]) / 100))) + "(正常价格@%)".Replace("@", MainLoad.Dang_now[int.Parse(name)][2]);

        // The prefab path is the goods id from field 1. Setting transform.parent keeps the world
        // placement, so scale and local position are reset afterwards to sit the model at
        // GoodsShow's origin.
        GameObject per = Instantiate((GameObject)Resources.Load("AllGoods/Scene/"+ MainLoad.Dang_now[int.Parse(name)][1]));
        per.transform.parent = transform.Find("GoodsShow");
        per.transform.localScale = new Vector3(1, 1, 1);
        per.transform.localPosition = new Vector3(0, 0, 0);
    }

    private void updateShow()
    {
        // This uses the same price formula as the label. BTBack is hidden when coins reach the
        // price and shown otherwise, and it is only toggled when its state differs.
        if(FormulaData.CoinsBiJiao() >= Mathf.FloorToInt(float.Parse(MainLoad.AllGoods[int.Parse(MainLoad.Dang_now[int.Parse(name)][1])][1]) * (float.Parse(MainLoad.Dang_now[int.Parse(name)][2]) / 100)))
        {
            if (transform.Find("YesBT").Find("BTBack").gameObject.activeSelf)
            {
                transform.Find("YesBT").Find("BTBack").gameObject.SetActive(false);
            }
        }
        else
        {
            if (!transform.Find("YesBT").Find("BTBack").gameObject.activeSelf)
            {
                transform.Find("YesBT").Find("BTBack").gameObject.SetActive(true);
            }
        }
    }

    private void YesBT()
    {
        MainLoad.UIAudioID = 1;
        // The check is repeated here because Update only changes visuals and does not disable the
        // button.
        if (FormulaData.CoinsBiJiao() >= Mathf.FloorToInt(float.Parse(MainLoad.AllGoods[int.Parse(MainLoad.Dang_now[int.Parse(name)][1])][1]) * (float.Parse(MainLoad.Dang_now[int.Parse(name)][2]) / 100)))
        {
            // The price is passed with the "R" flag, before the genuine-or-fake roll, so the fake
            // branch has been paid for as well.
            FormulaData.AddOrRemoveCoins(Mathf.FloorToInt(float.Parse(MainLoad.AllGoods[int.Parse(MainLoad.Dang_now[int.Parse(name)][1])][1]) * (float.Parse(MainLoad.Dang_now[int.Parse(name)][2]) / 100)),"R");
            // The threshold is field 3 × (1 − ShopData_Get(5,0)[1] / 100). For example, field 30
            // with a shop value of 20 gives 24. A roll of 24 or more takes the branch that adds
            // the goods.
            if (TrueRandom.GetRanom(100) >= int.Parse(MainLoad.Dang_now[int.Parse(name)][3]) * (1f-(FormulaData.ShopData_Get(5, 0)[1]/100f)))
            {
                bool add = false;
                // The loop looks for an existing stack of this goods id. Counts are stored as
                // strings, so the match is parsed, incremented and written back. With no match, a
                // new stack with a count of "1" is appended.
                for (int b = 0; b < MainLoad.PropHave.Count; b++)
                {
                    if (MainLoad.PropHave[b][0] == MainLoad.Dang_now[int.Parse(name)][1])
                    {
                        add = true;
                        MainLoad.PropHave[b][1] = (int.Parse(MainLoad.PropHave[b][1]) + 1).ToString();
                        break;
                    }
                }
                if (!add)
                {
                    MainLoad.PropHave.Add(new List<string> { MainLoad.Dang_now[int.Parse(name)][1], "1" });
                }
                FormulaData.AddExp(MainLoad.EXPForAct[6]);
                // Two tips are queued, code 5 with the experience gained and code 4 with "id|1"
                // for the item.
                MainLoad.TipShow.Add(new List<string> { "5", MainLoad.EXPForAct[6].ToString() });
                MainLoad.TipShow.Add(new List<string> { "4", MainLoad.Dang_now[int.Parse(name)][1] + "|1" });
            }
            else
            {
                // For a fake, no goods are added, and the experience is doubled both in the award
                // and in the tip text.
                FormulaData.AddExp(MainLoad.EXPForAct[6] * 2);
                MainLoad.TipShow.Add(new List<string> { "1", "此物为赝品，经验值+@".Replace("@", (MainLoad.EXPForAct[6] * 2).ToString()) });
            }
            // Removing by index shifts every later offer down one place, so later rows' names no
            // longer match their entries. The update and save flags are set right after.
            MainLoad.Dang_now.RemoveAt(int.Parse(name));
            MainLoad.isUpdateDang = true;
            MainLoad.isSaveData = true;
        }
        else
        {
            // When the player cannot pay, only a tip is queued and the offer stays in the list.
            MainLoad.TipShow.Add(new List<string> { "1", "银钱不足！" });
        }
    }

    private void NoBT()
    {
        MainLoad.UIAudioID = 1;
        // Declining costs nothing and gives no experience, and the entry is removed the same way
        // as in YesBT.
        MainLoad.Dang_now.RemoveAt(int.Parse(name));
        MainLoad.isUpdateDang = true;
        MainLoad.isSaveData = true;
    }
}
