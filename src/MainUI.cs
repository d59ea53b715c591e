/*
 * Keeps the five main menu buttons working and decorated with tip markers, all driven by the
 * static MainLoad data. Start wires each button's click to a handler and then sets the button
 * labels. Update ticks a frame countdown, and each time it runs out updateMainBTTip rebuilds the
 * task, skill, know and HaoMen tip flags from MainLoad and the FormulaData helpers, then shows or
 * hides each button's "Tip" child. The handlers open nothing directly: once MainLoad.GuidOrder is
 * at least 17 they set MainLoad.UIAudioID and one of MainLoad's open-panel flags.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using DG.Tweening;

//游戏进行主要的流程管理
public class MainUI : MonoBehaviour
{   
    /// <summary>
    /// Each tip flag is rebuilt from scratch in every updateMainBTTip pass, so a value never
    /// carries over from one pass to the next.
    /// </summary>
    private bool isTaskTip = false;
    private bool isSkillTip = false;
    private bool isKnowTip = false;
    private bool isHaoMenTip = false;
    /// <summary>
    /// Scratch total for the HaoMen check. It is zeroed again for each trade row.
    /// </summary>
    private int relationNum = 0;
    /// <summary>
    /// Frames left until the next tip pass. It starts at 0, so the first Update runs a pass at
    /// once.
    /// </summary>
    private int ShowTipCD = 0;
    void Start()
    {
        // Every button is found by child name, and its Text child is found the same way in
        // initShow, so renaming a child in the scene breaks both lookups.
        transform.Find("GoodsBT").GetComponent<Button>().onClick.AddListener(delegate ()
        {
            GoodsBT();
        });
        transform.Find("SkillBT").GetComponent<Button>().onClick.AddListener(delegate ()
        {
            SkillBT();
        });
        transform.Find("KnowBT").GetComponent<Button>().onClick.AddListener(delegate ()
        {
            KnowBT();
        });
        transform.Find("HaoMenBT").GetComponent<Button>().onClick.AddListener(delegate ()
        {
            HaoMenBT();
        });
        transform.Find("TaskBT").GetComponent<Button>().onClick.AddListener(delegate ()
        {
            TaskBT();
        });
        initShow();
    }

    // Update is called once per frame
    void Update()
    {
        updateShow();
    }

    void initShow()
    {
        transform.Find("GoodsBT").Find("Text").GetComponent<Text>().text = "库存"; 
        transform.Find("SkillBT").Find("Text").GetComponent<Text>().text = "技能"; 
        transform.Find("KnowBT").Find("Text").GetComponent<Text>().text = "预知"; 
        transform.Find("HaoMenBT").Find("Text").GetComponent<Text>().text = "世家"; 
        transform.Find("TaskBT").Find("Text").GetComponent<Text>().text = "任务"; 
    }

    void updateShow()
    {
        // With a reset value of 20, the first frame runs a pass and the next 20 frames only count
        // 20 down to 0. A pass therefore runs once every 21 frames.
        if (ShowTipCD>0){
            ShowTipCD -= 1;
        }else{
            ShowTipCD = 20;
            updateMainBTTip();
        }
    }

    void updateMainBTTip()
    {
        //任务提示
        isTaskTip = false;
        // This reads row 0 before the loop, so TaskData_now must hold at least one row. The tip
        // shows only if that row's column 5 is "0" and every row has column 2 at least equal to
        // column 1.
        if(MainLoad.TaskData_now[0][5]=="0"){
            isTaskTip = true;
            for (int i=0;i<MainLoad.TaskData_now.Count;i++){
                if (int.Parse(MainLoad.TaskData_now[i][2]) < int.Parse(MainLoad.TaskData_now[i][1])){
                    isTaskTip = false;
                    break;
                }
            }   
        }
        // SetActive is called only when the state differs, so an unchanged marker is left alone on
        // each pass.
        if(transform.Find("TaskBT").Find("Tip").gameObject.activeSelf!=isTaskTip){
            transform.Find("TaskBT").Find("Tip").gameObject.SetActive(isTaskTip);
        }

        //技能提示
        isSkillTip = false;
        for (int i = 0; i < MainLoad.AllSkill.Count; i++)
        {
            // One affordable skill is enough. Its cost, SkillData(i)[2], must be covered by
            // CoinsBiJiao(), and its current level must be below both SkillLvMax and PerData[2].
            if (FormulaData.CoinsBiJiao() >= FormulaData.SkillData(i)[2] && int.Parse(MainLoad.Skill_now[i][0]) < MainLoad.SkillLvMax && int.Parse(MainLoad.Skill_now[i][0]) < int.Parse(MainLoad.PerData[2]))
            {
                isSkillTip = true;
                break;
            }
        }
        if(transform.Find("SkillBT").Find("Tip").gameObject.activeSelf!=isSkillTip){
            transform.Find("SkillBT").Find("Tip").gameObject.SetActive(isSkillTip);
        }

        //预知提示
        if (MainLoad.PerData[13] == "1" || int.Parse(MainLoad.PerData[1]) >= FormulaData.KnowCostDay(int.Parse(MainLoad.PerData[10]))[0])
        {
            // The tip is on when PerData[13] is "1" or when PerData[1] has reached the first value
            // KnowCostDay returns for PerData[10].
            isKnowTip = true;
        }else{
            isKnowTip = false;
        }
        if(transform.Find("KnowBT").Find("Tip").gameObject.activeSelf!=isKnowTip){
            transform.Find("KnowBT").Find("Tip").gameObject.SetActive(isKnowTip);
        }

        //世家提示
        isHaoMenTip = false;
        for (int i=0;i<MainLoad.HaoMenTrade_now.Count ;i++){
            relationNum = 0;
            for (int j=0;j<MainLoad.NPCHave.Count ;j++){
                // Adds column 1 of each NPCHave row whose id passes the Contains test against
                // column 1 of the trade's AllHaoMenData entry.
                if (MainLoad.AllHaoMenData[int.Parse(MainLoad.HaoMenTrade_now[i][0])][1].Contains(MainLoad.NPCHave[j][0])){
                    relationNum = relationNum+int.Parse(MainLoad.NPCHave[j][1]);
                }
            }
            // A trade counts only once that sum reaches the row's column 5. Column 4 then chooses
            // how it is paid: "0" needs item column 1 in PropHave with at least column 2 of it,
            // and otherwise coins must cover column 2 times column 3. For example, 3 and 50 need
            // 150.
            if (relationNum>=int.Parse(MainLoad.HaoMenTrade_now[i][5]))
            {
                if(MainLoad.HaoMenTrade_now[i][4]=="0"){
                    for (int j=0;j<MainLoad.PropHave.Count ;j++){
                        if(MainLoad.HaoMenTrade_now[i][1]==MainLoad.PropHave[j][0] && int.Parse(MainLoad.PropHave[j][1])>=int.Parse(MainLoad.HaoMenTrade_now[i][2])){
                            isHaoMenTip = true;
                            break;
                        }
                    }
                }else{
                    if (FormulaData.CoinsBiJiao() >= int.Parse(MainLoad.HaoMenTrade_now[i][2]) * int.Parse(MainLoad.HaoMenTrade_now[i][3]))
                    {
                        isHaoMenTip = true;
                    }
                } 
                if (isHaoMenTip)
                {
                    break;
                }
            }   
        }
        if(transform.Find("HaoMenBT").Find("Tip").gameObject.activeSelf!=isHaoMenTip){
            transform.Find("HaoMenBT").Find("Tip").gameObject.SetActive(isHaoMenTip);
        }
    }

    void GoodsBT()
    {
        // Until GuidOrder reaches 17, every one of the five buttons does nothing when clicked.
        if (MainLoad.GuidOrder >= 17)
        {
            MainLoad.UIAudioID = 1;
            MainLoad.isOpenAllGoodsPanel = true;
        }
    }

    void SkillBT()
    {
        if (MainLoad.GuidOrder >= 17)
        {
            MainLoad.UIAudioID = 1;
            MainLoad.isOpenSkillPanel = true;
        }
    }

    void KnowBT()
    {
        if (MainLoad.GuidOrder >= 17)
        {
            MainLoad.UIAudioID = 1;
            MainLoad.isOpenKnowPanel = true;
        }
    }

    void HaoMenBT()
    {
        if (MainLoad.GuidOrder >= 17)
        {
            MainLoad.UIAudioID = 1;
            MainLoad.isOpenHaoMenPanel = true;
        }
    }

    void TaskBT()
    {
        if (MainLoad.GuidOrder >= 17)
        {
            MainLoad.UIAudioID = 1;
            MainLoad.isOpenTaskPanel = true;
        }
    }

    
    
}
