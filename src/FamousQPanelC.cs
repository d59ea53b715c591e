/*
 * Grants a reward each time it is enabled. It raises the current famous NPC's relation entry in
 * MainLoad.NPCHave and the value in PerData[14] by AddRelationForQuestion, adds experience, queues
 * two tips and flags a save. It then shows the NPC's name, the gains and a freshly loaded portrait
 * as the panel slides in. DoubleBT tags an ad with ADGet_ID 10. When Update sees that ad finish
 * and close, it adds three times the same gains again and clears isOpenFamousQpanel.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using DG.Tweening;
public class FamousQPanelC : MonoBehaviour
{
    void Start()
    {
        transform.Find("DoubleBT").GetComponent<Button>().onClick.AddListener(() =>
        {
            DoubleBT();

        });
        transform.Find("CancelBT").GetComponent<Button>().onClick.AddListener(() =>
        {
            CancelBT();

        });

        initShow();
    }
    private void OnEnable()
    {
        transform.localPosition = new Vector3(0, 500, 0);
        // OnEnableData runs on every enable, so each activation of the panel grants the reward
        // once more.
        OnEnableData();
        OnEnableShow();
        transform.DOLocalMoveY(0, 0.3f).SetEase(Ease.OutBack, 1f);
    }
    void Update()
    {
        updateADGet();
    }
    private void initShow()
    {
        transform.Find("CancelBT").Find("Text").GetComponent<Text>().text = "再会";
        transform.Find("DoubleBT").Find("Text").GetComponent<Text>().text = "+3倍";
    }
    private void OnEnableData()
    {
        bool isHaved = false;
        // NPCHave rows hold an NPC id and its relation as strings. The loop finds the row by a
        // linear match on FamousData_Now[1].
        for (int i = 0; i < MainLoad.NPCHave.Count; i++)
        {
            if (MainLoad.FamousData_Now[1] == MainLoad.NPCHave[i][0])
            {
                isHaved = true;
                // For example, a stored "12" with AddRelationForQuestion[0] = 5 becomes "17".
                MainLoad.NPCHave[i][1] = (int.Parse(MainLoad.NPCHave[i][1]) + MainLoad.AddRelationForQuestion[0]).ToString();
                break;

            }
        }
        // An NPC that has no row yet gets one that starts at the gain itself.
        if (!isHaved)
        {
            MainLoad.NPCHave.Add(new List<string>() { MainLoad.FamousData_Now[1], MainLoad.AddRelationForQuestion[0].ToString() });
        }

        // PerData[14] is kept as a string, so it is parsed, added to and formatted back.
        MainLoad.PerData[14] = (int.Parse(MainLoad.PerData[14]) + MainLoad.AddRelationForQuestion[1]).ToString();
        FormulaData.AddExp(MainLoad.EXPForAct[19]);
        MainLoad.TipShow.Add(new List<string>() { "5", MainLoad.EXPForAct[19].ToString() });
        MainLoad.TipShow.Add(new List<string>() { "0", "亲密度：+@，名气：+$".Replace("@", MainLoad.AddRelationForQuestion[0].ToString()).Replace("$", MainLoad.AddRelationForQuestion[1].ToString()) });

        MainLoad.isSaveData = true;
    }
    private void OnEnableShow()
    {
        transform.Find("Name").GetComponent<Text>().text = MainLoad.AllFamousNPC[int.Parse(MainLoad.FamousData_Now[1])][0];
        transform.Find("Relation").GetComponent<Text>().text = "亲密度：+@".Replace("@", MainLoad.AddRelationForQuestion[0].ToString());
        transform.Find("MingQi").GetComponent<Text>().text = "名气：+@".Replace("@", MainLoad.AddRelationForQuestion[1].ToString());
        // Destroy is deferred to the end of the frame, so child indices stay valid while this loop
        // runs.
        for (int i = 0; i < transform.Find("LihuiShow").childCount; i++)
        {
            Destroy(transform.Find("LihuiShow").GetChild(i).gameObject);

        }
        // The portrait prefab is loaded from Resources by a path that ends in the NPC id.
        GameObject LiHui = Instantiate((GameObject)Resources.Load("AllNPC/Famous/LiHui/" + MainLoad.FamousData_Now[1]));
        // Assigning transform.parent keeps the world transform, which is why scale and local
        // position are reset right after.
        LiHui.transform.parent = transform.Find("LihuiShow");
        LiHui.transform.localScale = new Vector3(1, 1, 1);
        LiHui.transform.localPosition = new Vector3(0, 0, 0);
        LiHui.transform.Find("LogK").gameObject.SetActive(true);
        LiHui.transform.Find("LogK").Find("Tip").GetComponent<Text>().text = "兄台无所不知，真乃大才之人！";
    }
    private void updateADGet()
    {
        // The reward here is extra. With a gain of 5, the player gets +5 on enable and +15 here,
        // for 20 in total.
        if (MainLoad.isCloseAD && MainLoad.isFinshAD && MainLoad.ADGet_ID == 10)
        {
            MainLoad.isFinshAD = false;
            // No row is added here, because OnEnableData already added one on enable if it was
            // missing.
            for (int i = 0; i < MainLoad.NPCHave.Count; i++)
            {
                if (MainLoad.FamousData_Now[1] == MainLoad.NPCHave[i][0])
                {
                    MainLoad.NPCHave[i][1] = (int.Parse(MainLoad.NPCHave[i][1]) + MainLoad.AddRelationForQuestion[0] * 3).ToString();
                    break;

                }
            }
            MainLoad.PerData[14] = (int.Parse(MainLoad.PerData[14]) + MainLoad.AddRelationForQuestion[1] * 3).ToString();
            MainLoad.TipShow.Add(new List<string>() { "0", "亲密度：+@，名气：+$".Replace("@", (MainLoad.AddRelationForQuestion[0] * 3).ToString()).Replace("$", (MainLoad.AddRelationForQuestion[1] * 3).ToString()) });

            MainLoad.isSaveData = true;
            MainLoad.isOpenFamousQpanel = false;
        }
        // isCloseAD is consumed on every close, whether or not the reward branch ran.
        if (MainLoad.isCloseAD)
        {
            MainLoad.isCloseAD = false;
            ByteDance.Union.Singeton<ADShow>.Instance.FunctionDispatch("1");

        }
    }
    private void DoubleBT()
    {
        MainLoad.UIAudioID = 1;
        MainLoad.ADGet_ID = 10;
        ByteDance.Union.Singeton<ADShow>.Instance.FunctionDispatch("2");
    }
    private void CancelBT()
    {
        MainLoad.UIAudioID = 1;
        MainLoad.isOpenFamousQpanel = false;
    }
}
