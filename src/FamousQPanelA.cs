/*
 * Runs a two-choice quiz panel for the NPC selected by MainLoad.FamousData_Now[1]. The constructor
 * fills three question banks. Each time the panel is enabled it slides in from above, draws one
 * random question from the bank at that index, and fills in the NPC name, tip, portrait and both
 * answer buttons. Pressing SelectA or SelectB passes "0" or "1" to SelectBT, which compares it
 * with the stored answer index, activates the sibling PanelC on a match or PanelB otherwise, and
 * hides this panel. The drawn question waits in perQuestion between OnEnable and the button press,
 * so OnEnableData must run before OnEnableShow and before any click.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
/// <summary>
/// Expects these children under this object: SelectA and SelectB, each with a Text child; Name;
/// Tip; and LihuiShow. It also expects PanelB and PanelC as siblings under the same parent, because
/// every lookup goes through transform.Find by exact name.
/// </summary>
public class FamousQPanelA : MonoBehaviour
{
    /// <summary>
    /// Holds three banks indexed by the parsed value of MainLoad.FamousData_Now[1]. Each bank is a
    /// list of questions, and each question is a list of four strings: prompt, correct choice as
    /// "0" or "1", SelectA text, SelectB text. It is assigned only in the constructor and never
    /// modified afterwards.
    /// </summary>
    private List<List<List<string>>> QuestionsF;//题库
    /// <summary>
    /// Holds the entry drawn by OnEnableData for the current showing. OnEnableShow reads positions
    /// 0, 2 and 3 of it, and SelectBT reads position 1. Being a reference field, it stays null
    /// until the first OnEnable assigns it.
    /// </summary>
    private List<string> perQuestion;//每次的

    // Use this for initialization
    void Start()
    {
        // Both buttons are wired here, and Start runs only once per component. Listeners therefore
        // are not stacked again each time the panel is re-enabled, unlike the per-showing work
        // done in OnEnable.
        transform.Find("SelectA").GetComponent<Button>().onClick.AddListener(delegate ()
        {
            // The id "0" is compared as a string with perQuestion[1], so it must match that
            // spelling exactly. "0" means the option shown from perQuestion[2] on this button.
            SelectBT("0");
        });
        transform.Find("SelectB").GetComponent<Button>().onClick.AddListener(delegate ()
        {
            // SelectB stands for the option taken from perQuestion[3]. An entry that stores "1"
            // therefore makes this the correct button.
            SelectBT("1");
        });
    }



    /// <summary>
    /// Unity calls this on every activation, and on the first activation it runs before Start. The
    /// question banks already exist because the constructor ran when the component object was
    /// created, so even the first showing can read QuestionsF.
    /// </summary>
    void OnEnable()
    {
        // Places the panel 500 units above its resting spot so the tween below has a distance to
        // cover. Without this reset, a later showing would start at 0, where the previous tween
        // left it, and would not visibly move.
        this.transform.localPosition = new Vector3(0, 500, 0);
        // Must come before OnEnableShow, which reads perQuestion. Reversing the two calls would
        // display the previous question, or throw a NullReferenceException on the very first
        // showing while perQuestion is still null.
        OnEnableData();
        // Rewrites every text and replaces the portrait on each showing, so nothing from the
        // previous question stays on screen.
        OnEnableShow();
        // Moves local Y from 500 to 0 over 0.3 seconds. OutBack with an overshoot of 1 carries the
        // panel slightly past 0 before it settles, giving a small bounce at the end.
        this.transform.DOLocalMoveY(0, 0.3f).SetEase(Ease.OutBack, 1f);
    }
    /// <summary>
    /// Chooses the bank from FamousData_Now[1] and then a random entry in it. For example, "2"
    /// selects the third bank, which holds 50 entries. The random call is given 50, and its result
    /// is used directly as an index, so it has to lie between 0 and 49.
    /// </summary>
    void OnEnableData()
    {
        // int.Parse accepts only an integer string here, and the parsed value must be 0, 1 or 2
        // because QuestionsF holds exactly three banks; any other value throws before a question
        // is drawn. The same text is parsed twice, once to pick the bank and once to read its
        // count, so both uses always agree.
        perQuestion = QuestionsF[int.Parse(MainLoad.FamousData_Now[1])][TrueRandom.GetRanom(QuestionsF[int.Parse(MainLoad.FamousData_Now[1])].Count)];
    }
    /// <summary>
    /// Fills the visible widgets from the NPC record and from perQuestion. It relies on
    /// OnEnableData having already run within the same OnEnable.
    /// </summary>
    void OnEnableShow()
    {
        // The same FamousData_Now[1] value also indexes MainLoad.AllFamousNPC, so NPC records and
        // question banks share positions. Element 0 of the record goes into Name.
        transform.Find("Name").GetComponent<Text>().text = MainLoad.AllFamousNPC[int.Parse(MainLoad.FamousData_Now[1])][0];
        // Element 4 of the same NPC record supplies the panel's own Tip text, which is separate
        // from the prompt placed on the portrait below.
        transform.Find("Tip").GetComponent<Text>().text = MainLoad.AllFamousNPC[int.Parse(MainLoad.FamousData_Now[1])][4];
        //------------------
        for (int t = 0; t < transform.Find("LihuiShow").childCount; t++)
        {
            // Clears the portrait left by the previous showing. Destroy is deferred to the end of
            // the frame, so childCount does not shrink during the loop, and stepping t forward
            // reaches every old child.
            Destroy(transform.Find("LihuiShow").GetChild(t).gameObject);
        }
        // Loads the portrait prefab whose resource name is the FamousData_Now[1] text itself, so
        // "1" loads AllNPC/Famous/LiHui/1, and then clones it. The cast requires that the resource
        // at that path is a GameObject prefab.
        GameObject New1 = (GameObject)Instantiate(Resources.Load("AllNPC/Famous/LiHui/" + MainLoad.FamousData_Now[1]));
        // Assigning parent this way keeps the clone's world position, rotation and scale. The next
        // two lines therefore reset local scale and position so the clone fits the LihuiShow
        // holder.
        New1.transform.parent = transform.Find("LihuiShow");
        New1.transform.localScale = new Vector3(1, 1, 1);
        // A local position of zero puts the clone exactly on LihuiShow's pivot, whatever world
        // position the prefab loaded with.
        New1.transform.localPosition = new Vector3(0, 0, 0);
        // Switches on the prefab's LogK child so that the prompt text placed in its Tip child
        // becomes visible alongside the portrait.
        New1.transform.Find("LogK").gameObject.SetActive(true);
        // Position 0 of the entry is the prompt. It goes into the portrait's own LogK/Tip, not
        // into the panel's Tip set above.
        New1.transform.Find("LogK").Find("Tip").GetComponent<Text>().text = perQuestion[0];
        //-------------------
        transform.Find("SelectA").Find("Text").GetComponent<Text>().text = perQuestion[2];
        // Position 3 goes to SelectB, and position 2 went to SelectA. This fixed pairing of
        // positions with buttons is what lets SelectBT compare the pressed button's id with
        // position 1.
        transform.Find("SelectB").Find("Text").GetComponent<Text>().text = perQuestion[3];
    }
    /// <summary>
    /// Resolves the answer by comparing the pressed button's id with perQuestion[1], then handing
    /// over to a sibling found under the same parent: PanelC for a match, PanelB otherwise. For
    /// example, entry A of bank 0 stores "0", so SelectA passes "0", matches and opens PanelC,
    /// while SelectB passes "1" and opens PanelB.
    /// </summary>
    private void SelectBT(string id)
    {
        // Set to 1 on every press, before either branch runs, so it is written whether the answer
        // is right or wrong.
        MainLoad.UIAudioID = 1;
        // Writes "1" into slot 2 of the current famous-NPC data on every answer. Because both
        // outcomes write the same value, this slot does not record whether the answer was correct.
        MainLoad.FamousData_Now[2] = "1";
        // In C#, == on strings compares their contents. Every shown entry stores "0" or "1", so
        // exactly one of the two buttons matches for any question.
        if (perQuestion[1] == id)
        {
            // PanelC is found through this panel's parent, so it must be a direct child of that
            // same parent. It is activated before this panel is hidden.
            transform.parent.Find("PanelC").gameObject.SetActive(true);
            // Deactivating this panel means its next activation runs OnEnable again, which resets
            // the position, draws a fresh question and replays the slide-in.
            this.gameObject.SetActive(false);
        }
        else
        {
            // PanelB is likewise looked up as a direct sibling under the same parent. It is the
            // destination for any id that differs from the stored answer.
            transform.parent.Find("PanelB").gameObject.SetActive(true);
            this.gameObject.SetActive(false);
        }





    }

    /// <summary>
    /// Builds all three banks in memory when the component object is created, so they exist before
    /// the first OnEnable. The locals OneF, SecondF and ThirdF all refer to the single list
    /// Questions, so each Add at the end of a section appends the next bank, and the order of those
    /// three calls fixes the bank indices 0, 1 and 2.
    /// </summary>
    public FamousQPanelA()
    {
        // This is the outer list that is finally stored in QuestionsF. It receives exactly three
        // banks, one from each section's closing Add.
        List<List<List<string>>> Questions = new List<List<List<string>>>();
        //第一个宣纸问题==========================
        List<List<List<string>>> OneF = Questions;
        // Bank 0 holds 50 two-choice questions about everyday physics, optics, astronomy,
        // chemistry and living things, worded in an old-fashioned voice.
        List<List<string>> One_zhixuan = new List<List<string>>();
        // Each entry is built by four Adds in a fixed order: prompt, answer index, SelectA text,
        // SelectB text. Swapping any two of them changes what the panel displays or which button
        // counts as correct.
        List<string> One_zhixuanA = new List<string>();
        One_zhixuanA.Add("在下一直疑惑，这一斤铁重，还是一斤棉重？");
        // The answer index "0" names the third string, the SelectA option, and "1" names the
        // fourth string, the SelectB option. Both are plain text, not numbers.
        One_zhixuanA.Add("0");
        One_zhixuanA.Add("两者一样重");
        One_zhixuanA.Add("一斤铁更重");
        // An entry takes the next position in its bank at this Add. Its position, not its local
        // variable name, is what the random draw selects.
        One_zhixuan.Add(One_zhixuanA);
        List<string> One_zhixuanB = new List<string>();
        One_zhixuanB.Add("这鸡鸣鸟叫声传播是在水中更快还是空中更快？");
        // In this bank the stored answers alternate strictly, "0" for A, "1" for B and so on
        // through AX. The correct option therefore switches between the two buttons from one entry
        // to the next.
        One_zhixuanB.Add("1");
        One_zhixuanB.Add("自然是空中更快");
        One_zhixuanB.Add("自然是水中更快");
        One_zhixuan.Add(One_zhixuanB);
        List<string> One_zhixuanC = new List<string>();
        One_zhixuanC.Add("人远离铜镜而去，人在镜中之像大小是否变化？");
        One_zhixuanC.Add("0");
        One_zhixuanC.Add("人像大小并无变化");
        One_zhixuanC.Add("人像自然是变小了");
        One_zhixuan.Add(One_zhixuanC);
        List<string> One_zhixuanD = new List<string>();
        One_zhixuanD.Add("这竹筷半插入水中，似乎是发生了弯曲？");
        One_zhixuanD.Add("1");
        One_zhixuanD.Add("确是发生了弯曲");
        One_zhixuanD.Add("并未弯曲，实乃水的折射");
        One_zhixuan.Add(One_zhixuanD);
        List<string> One_zhixuanE = new List<string>();
        One_zhixuanE.Add("忽见一潭，目视水深及腰，何故入水则及肩？");
        One_zhixuanE.Add("0");
        One_zhixuanE.Add("水的折射作用带来错觉");
        One_zhixuanE.Add("兄台眼睛花了吧");
        One_zhixuan.Add(One_zhixuanE);
        List<string> One_zhixuanF = new List<string>();
        One_zhixuanF.Add("传说这东海时常可见仙岛飘于空中，果真有仙境？");
        One_zhixuanF.Add("1");
        One_zhixuanF.Add("没错，那是蓬莱仙岛");
        One_zhixuanF.Add("此乃空气折射所生幻像");
        One_zhixuan.Add(One_zhixuanF);
        List<string> One_zhixuanG = new List<string>();
        One_zhixuanG.Add("若把水晶打磨成凸透镜，可聚光还是散光？");
        One_zhixuanG.Add("0");
        One_zhixuanG.Add("当然可聚光");
        One_zhixuanG.Add("当然是可散光");
        One_zhixuan.Add(One_zhixuanG);
        List<string> One_zhixuanH = new List<string>();
        One_zhixuanH.Add("这万事万物是动是静，皆取决于本身吗？");
        One_zhixuanH.Add("1");
        One_zhixuanH.Add("自然是取决于万物本身");
        One_zhixuanH.Add("万物动静取决于参照物");
        One_zhixuan.Add(One_zhixuanH);
        List<string> One_zhixuanI = new List<string>();
        One_zhixuanI.Add("行人走兽因何都有重量，无法脱离这大地？");
        One_zhixuanI.Add("0");
        One_zhixuanI.Add("大地对于万物产生重力");
        One_zhixuanI.Add("没有翅膀当然离不开地面");
        One_zhixuan.Add(One_zhixuanI);
        List<string> One_zhixuanJ = new List<string>();
        One_zhixuanJ.Add("雪橇在冰面不借外力因何不能无限滑行不止？");
        One_zhixuanJ.Add("1");
        One_zhixuanJ.Add("因为雪橇质量太差");
        One_zhixuanJ.Add("因为冰面也有摩擦力");
        One_zhixuan.Add(One_zhixuanJ);
        List<string> One_zhixuanK = new List<string>();
        One_zhixuanK.Add("若马匹突然奔跑，骑马人为何会后仰倒地？");
        One_zhixuanK.Add("0");
        One_zhixuanK.Add("因为万物皆有惯性");
        One_zhixuanK.Add("骑马人骑术太差");
        One_zhixuan.Add(One_zhixuanK);
        List<string> One_zhixuanL = new List<string>();
        One_zhixuanL.Add("若物体不受任何外力，则一定会处于静止状态吗？");
        One_zhixuanL.Add("1");
        One_zhixuanL.Add("当然是静止状态");
        One_zhixuanL.Add("可能静止也可能匀速运动");
        One_zhixuan.Add(One_zhixuanL);
        List<string> One_zhixuanM = new List<string>();
        One_zhixuanM.Add("我听闻东海地区早晚四季温差较小是何原因？");
        One_zhixuanM.Add("0");
        One_zhixuanM.Add("因为海水的比热容大");
        One_zhixuanM.Add("因为东海人夜间烧火取暖");
        One_zhixuan.Add(One_zhixuanM);
        List<string> One_zhixuanN = new List<string>();
        One_zhixuanN.Add("一桶水对桶底的压强取决于什么呢？");
        One_zhixuanN.Add("1");
        One_zhixuanN.Add("水的整体重量");
        One_zhixuanN.Add("仅取决于水的深度");
        One_zhixuan.Add(One_zhixuanN);
        List<string> One_zhixuanO = new List<string>();
        One_zhixuanO.Add("拔火罐时，火罐能紧紧吸附于人身是何缘故？");
        One_zhixuanO.Add("0");
        One_zhixuanO.Add("因为我们所处的大气也是有压强的");
        One_zhixuanO.Add("火罐本身就有吸人肌肤的作用");
        One_zhixuan.Add(One_zhixuanO);
        List<string> One_zhixuanP = new List<string>();
        One_zhixuanP.Add("木船为何能够浮于江水之上，而不沉入江中？");
        One_zhixuanP.Add("1");
        One_zhixuanP.Add("木船有隔绝江水的作用");
        One_zhixuanP.Add("水对木船的浮力大于木船重力");
        One_zhixuan.Add(One_zhixuanP);
        List<string> One_zhixuanQ = new List<string>();
        One_zhixuanQ.Add("铁器久置不用，表面生出铁锈是何原因？");
        One_zhixuanQ.Add("0");
        One_zhixuanQ.Add("铁器与空气中的氧气作用产生");
        One_zhixuanQ.Add("铁锈其实是铁器表面的灰尘而已");
        One_zhixuan.Add(One_zhixuanQ);
        List<string> One_zhixuanR = new List<string>();
        One_zhixuanR.Add("世间为何会万物万紫千红，颜色各异？");
        One_zhixuanR.Add("1");
        One_zhixuanR.Add("万物本身自己就有颜色");
        One_zhixuanR.Add("万物颜色皆为反射光之颜色");
        One_zhixuan.Add(One_zhixuanR);
        List<string> One_zhixuanS = new List<string>();
        One_zhixuanS.Add("雄鹰展翅即可翱翔天空，是何缘由？");
        One_zhixuanS.Add("0");
        One_zhixuanS.Add("空气动力学，很难跟你们讲通");
        One_zhixuanS.Add("因为雄鹰是神的化身");
        One_zhixuan.Add(One_zhixuanS);
        List<string> One_zhixuanT = new List<string>();
        One_zhixuanT.Add("食物久置不食，为何会慢慢腐败无法食用？");
        One_zhixuanT.Add("1");
        One_zhixuanT.Add("食物自己分解掉了");
        One_zhixuanT.Add("肉眼不能见的微生物作用的结果");
        One_zhixuan.Add(One_zhixuanT);
        List<string> One_zhixuanU = new List<string>();
        One_zhixuanU.Add("皓月当空，夜晚如白昼，这明月是否跟太阳一样发光？");
        One_zhixuanU.Add("0");
        One_zhixuanU.Add("月光只是太阳的反射光");
        One_zhixuanU.Add("是的，月亮自己发光");
        One_zhixuan.Add(One_zhixuanU);
        List<string> One_zhixuanV = new List<string>();
        One_zhixuanV.Add("在下一事不明，太阳为何朝升夕落？");
        One_zhixuanV.Add("1");
        One_zhixuanV.Add("太阳围绕大地旋转的缘故");
        One_zhixuanV.Add("地球自行旋转的缘故");
        One_zhixuan.Add(One_zhixuanV);
        List<string> One_zhixuanW = new List<string>();
        One_zhixuanW.Add("夜晚，满天繁星为何闪动不停？");
        One_zhixuanW.Add("0");
        One_zhixuanW.Add("大气的遮挡导致");
        One_zhixuanW.Add("星星本身闪光");
        One_zhixuan.Add(One_zhixuanW);
        List<string> One_zhixuanX = new List<string>();
        One_zhixuanX.Add("听闻海水有潮涨潮落，这是为何？");
        One_zhixuanX.Add("1");
        One_zhixuanX.Add("海浪自己运动导致");
        One_zhixuanX.Add("月亮引力导致");
        One_zhixuan.Add(One_zhixuanX);
        List<string> One_zhixuanY = new List<string>();
        One_zhixuanY.Add("夜晚所点烛火，是烛心最烫还是烛尖最烫？");
        One_zhixuanY.Add("0");
        One_zhixuanY.Add("自然是烛尖最烫");
        One_zhixuanY.Add("自然是烛心最烫");
        One_zhixuan.Add(One_zhixuanY);
        List<string> One_zhixuanZ = new List<string>();
        One_zhixuanZ.Add("幼童喜荡秋千，重者与轻者秋千摆动快慢是否相同？");
        One_zhixuanZ.Add("1");
        One_zhixuanZ.Add("重的摆动快");
        One_zhixuanZ.Add("摆动快慢一样");
        One_zhixuan.Add(One_zhixuanZ);
        // After Z the suffixes continue as AA, AB and so on. They only name locals; an entry's
        // index depends solely on the order of the Add calls.
        List<string> One_zhixuanAA = new List<string>();
        One_zhixuanAA.Add("将一大一小两石子同时抛下，哪个会最先着地？");
        One_zhixuanAA.Add("0");
        One_zhixuanAA.Add("两者同时着地");
        One_zhixuanAA.Add("大石子先着地");
        One_zhixuan.Add(One_zhixuanAA);
        List<string> One_zhixuanAB = new List<string>();
        One_zhixuanAB.Add("在下一事不明，朝霞与晚霞为何鲜红如血？");
        One_zhixuanAB.Add("1");
        One_zhixuanAB.Add("朝夕太阳变为红色");
        One_zhixuanAB.Add("空气对光线的散射作用");
        One_zhixuan.Add(One_zhixuanAB);
        List<string> One_zhixuanAC = new List<string>();
        One_zhixuanAC.Add("秋日之后，为何枫林变为变为一片红色？");
        One_zhixuanAC.Add("0");
        One_zhixuanAC.Add("叶绿素天变冷后分解");
        One_zhixuanAC.Add("枫叶被夕阳染红了");
        One_zhixuan.Add(One_zhixuanAC);
        List<string> One_zhixuanAD = new List<string>();
        One_zhixuanAD.Add("在下一直疑惑，这天地是圆是方？");
        One_zhixuanAD.Add("1");
        One_zhixuanAD.Add("自然是天圆地方");
        One_zhixuanAD.Add("地为球，宇宙浩瀚");
        One_zhixuan.Add(One_zhixuanAD);
        List<string> One_zhixuanAE = new List<string>();
        One_zhixuanAE.Add("在下有一事不明，茫茫宇宙之大是否为仅为目及所至？");
        One_zhixuanAE.Add("0");
        One_zhixuanAE.Add("宇宙浩瀚无穷也");
        One_zhixuanAE.Add("目及所至即为宇宙边界");
        One_zhixuan.Add(One_zhixuanAE);
        List<string> One_zhixuanAF = new List<string>();
        One_zhixuanAF.Add("去年白昼惊现天狗食日，后又吐出，是何缘故？");
        One_zhixuanAF.Add("1");
        One_zhixuanAF.Add("天狗吃不下又吐出来了");
        One_zhixuanAF.Add("月亮阻挡太阳所致");
        One_zhixuan.Add(One_zhixuanAF);
        List<string> One_zhixuanAG = new List<string>();
        One_zhixuanAG.Add("去年一夜惊现天狗食月，后又吐出，是何缘故？");
        One_zhixuanAG.Add("0");
        One_zhixuanAG.Add("地球阻挡太阳所致");
        One_zhixuanAG.Add("天狗不忍心吃掉嫦娥");
        One_zhixuan.Add(One_zhixuanAG);
        List<string> One_zhixuanAH = new List<string>();
        One_zhixuanAH.Add("雷雨天气，为何先见闪电再闻雷声？");
        One_zhixuanAH.Add("1");
        One_zhixuanAH.Add("耳朵比眼睛反应慢");
        One_zhixuanAH.Add("光比声传播速度快");
        One_zhixuan.Add(One_zhixuanAH);
        List<string> One_zhixuanAI = new List<string>();
        One_zhixuanAI.Add("在下一事不明，夜晚月亮为何东升西落？");
        One_zhixuanAI.Add("0");
        One_zhixuanAI.Add("地球自转导致");
        One_zhixuanAI.Add("月亮自身的起落导致");
        One_zhixuan.Add(One_zhixuanAI);
        List<string> One_zhixuanAJ = new List<string>();
        One_zhixuanAJ.Add("昨日夜忽见无数流行划过夜空，是何缘故？");
        One_zhixuanAJ.Add("1");
        One_zhixuanAJ.Add("可能是不祥之兆");
        One_zhixuanAJ.Add("陨石在大气中燃烧导致");
        One_zhixuan.Add(One_zhixuanAJ);
        List<string> One_zhixuanAK = new List<string>();
        One_zhixuanAK.Add("雌雄蚊子，那种会吸食人血？");
        One_zhixuanAK.Add("0");
        One_zhixuanAK.Add("雌蚊吸血");
        One_zhixuanAK.Add("雄蚊吸血");
        One_zhixuan.Add(One_zhixuanAK);
        List<string> One_zhixuanAL = new List<string>();
        One_zhixuanAL.Add("在下有一事请教，人身各处器官，哪出所含水分最多？");
        One_zhixuanAL.Add("1");
        One_zhixuanAL.Add("人身体之唇舌");
        One_zhixuanAL.Add("人身体之双目");
        One_zhixuan.Add(One_zhixuanAL);
        List<string> One_zhixuanAM = new List<string>();
        One_zhixuanAM.Add("在下有一事请教，一人终其一生饮多少水？");
        One_zhixuanAM.Add("0");
        One_zhixuanAM.Add("十六万斤");
        One_zhixuanAM.Add("七万五千斤");
        One_zhixuan.Add(One_zhixuanAM);
        List<string> One_zhixuanAN = new List<string>();
        One_zhixuanAN.Add("野火与大风，会越烧越烈，是何缘故？");
        One_zhixuanAN.Add("1");
        One_zhixuanAN.Add("风有助于火的移动");
        One_zhixuanAN.Add("大风带来充足氧气");
        One_zhixuan.Add(One_zhixuanAN);
        List<string> One_zhixuanAO = new List<string>();
        One_zhixuanAO.Add("上月隔壁王婶烤炭火，突然毙命至今未查明原因？");
        One_zhixuanAO.Add("0");
        One_zhixuanAO.Add("炭火产生一氧化碳中毒");
        One_zhixuanAO.Add("或许得了什么急病");
        One_zhixuan.Add(One_zhixuanAO);
        List<string> One_zhixuanAP = new List<string>();
        One_zhixuanAP.Add("东街建宅院，见泥瓦匠用滑轮提砖石，定滑轮或动滑轮那个省力？");
        One_zhixuanAP.Add("1");
        One_zhixuanAP.Add("定滑轮省力");
        One_zhixuanAP.Add("动滑轮省力");
        One_zhixuan.Add(One_zhixuanAP);
        List<string> One_zhixuanAQ = new List<string>();
        One_zhixuanAQ.Add("在下有一事疑惑，铜镜中人像是反是正？");
        One_zhixuanAQ.Add("0");
        One_zhixuanAQ.Add("镜中人像为反");
        One_zhixuanAQ.Add("镜中人像为正");
        One_zhixuan.Add(One_zhixuanAQ);
        List<string> One_zhixuanAR = new List<string>();
        One_zhixuanAR.Add("长啸一声，山谷轰鸣，声音为何山谷中如此嘹亮？");
        One_zhixuanAR.Add("1");
        One_zhixuanAR.Add("山谷放大了声音的");
        One_zhixuanAR.Add("山谷中产生回音");
        One_zhixuan.Add(One_zhixuanAR);
        List<string> One_zhixuanAS = new List<string>();
        One_zhixuanAS.Add("为何有时只闻其声，不见其人？");
        One_zhixuanAS.Add("0");
        One_zhixuanAS.Add("声音可以绕过障碍");
        One_zhixuanAS.Add("声音比光传播的远");
        One_zhixuan.Add(One_zhixuanAS);
        List<string> One_zhixuanAT = new List<string>();
        One_zhixuanAT.Add("煮饭时，为何蒸汽比沸水更烫伤几分？");
        One_zhixuanAT.Add("1");
        One_zhixuanAT.Add("蒸汽温度更高");
        One_zhixuanAT.Add("蒸汽变水释放更多热量");
        One_zhixuan.Add(One_zhixuanAT);
        List<string> One_zhixuanAU = new List<string>();
        One_zhixuanAU.Add("烧水时火越大，沸水水温是否越高？");
        One_zhixuanAU.Add("0");
        One_zhixuanAU.Add("沸水温度不再变化");
        One_zhixuanAU.Add("是的，火越大水温越高");
        One_zhixuan.Add(One_zhixuanAU);
        List<string> One_zhixuanAV = new List<string>();
        One_zhixuanAV.Add("为何咸菜腌半月有余方有咸味，煮菜片刻便有咸味？（温度越高分子越高）");
        One_zhixuanAV.Add("1");
        One_zhixuanAV.Add("因为咸菜是生的");
        One_zhixuanAV.Add("温度越高分子越活越");
        One_zhixuan.Add(One_zhixuanAV);
        List<string> One_zhixuanAW = new List<string>();
        One_zhixuanAW.Add("一石子与一羽毛同时高出落下，为何石子先落地？");
        One_zhixuanAW.Add("0");
        One_zhixuanAW.Add("羽毛所受空气阻力大");
        One_zhixuanAW.Add("羽毛比石子轻");
        One_zhixuan.Add(One_zhixuanAW);
        List<string> One_zhixuanAX = new List<string>();
        One_zhixuanAX.Add("为何将刀刃打磨更锋利，砍瓜切菜更省力？");
        One_zhixuanAX.Add("1");
        One_zhixuanAX.Add("刀锋更光滑让切菜更省力");
        One_zhixuanAX.Add("同一力道，刀锋越窄压强越大");
        One_zhixuan.Add(One_zhixuanAX);
        // Appends the finished bank at index 0, because Questions was empty before this call. A
        // FamousData_Now[1] value of "0" draws from these 50 entries.
        OneF.Add(One_zhixuan);
        //=============================
        //第二个宣纸问题==========================
        List<List<List<string>>> SecondF = Questions;
        // Bank 1 holds 50 entries. Each quotes a line of a lyric and offers two candidate lines,
        // and the stored index marks the one that counts as correct.
        List<List<string>> Second_zhixuan = new List<List<string>>();
        List<string> Second_zhixuanA = new List<string>();
        // Option strings are reused across entries. For example, entry A's SelectA text reappears
        // as entry AO's SelectB text, so an option alone does not identify an entry; only each
        // entry's own index decides which option is correct.
        Second_zhixuanA.Add("“一剪梅花万样娇，斜插梅枝，略点眉梢”，欲作一词，公子可有妙句？");
        Second_zhixuanA.Add("0");
        Second_zhixuanA.Add("轻盈微笑舞低回，何事尊前拍误招");
        Second_zhixuanA.Add("素娥青女斗婵娟，正倍添凄悄");
        Second_zhixuan.Add(Second_zhixuanA);
        List<string> Second_zhixuanB = new List<string>();
        Second_zhixuanB.Add("“夜渐寒深酒渐消，袖里时闻玉钏敲”，欲作一词，公子可有妙句？");
        Second_zhixuanB.Add("1");
        Second_zhixuanB.Add("想玉匣哀弦闭了");
        Second_zhixuanB.Add("城头谁恁促残更，银漏何如，且慢明朝");
        Second_zhixuan.Add(Second_zhixuanB);
        List<string> Second_zhixuanC = new List<string>();
        Second_zhixuanC.Add("“千红万翠，簇定清明天气”，欲作一词，公子可有妙句？");
        Second_zhixuanC.Add("0");
        Second_zhixuanC.Add("为怜他种种清香，好难为不醉");
        Second_zhixuanC.Add("闲依露井，笑扑流萤，惹破画罗轻扇");
        Second_zhixuan.Add(Second_zhixuanC);
        List<string> Second_zhixuanD = new List<string>();
        Second_zhixuanD.Add("“当时面色欺春雪，曾伴美人游”，欲作一词，公子可有妙句？");
        Second_zhixuanD.Add("1");
        Second_zhixuanD.Add("叹年华一瞬，人今千里，梦沉书远");
        Second_zhixuanD.Add("今日重来，更无人问，独自倚阑愁");
        Second_zhixuan.Add(Second_zhixuanD);
        List<string> Second_zhixuanE = new List<string>();
        Second_zhixuanE.Add("“朝云漠漠散轻丝，楼阁淡春姿”，欲作一词，公子可有妙句？");
        Second_zhixuanE.Add("0");
        Second_zhixuanE.Add("柳泣花啼，九街泥重，门外燕飞迟");
        Second_zhixuanE.Add("伫听寒声，云深无雁影");
        Second_zhixuan.Add(Second_zhixuanE);
        List<string> Second_zhixuanF = new List<string>();
        Second_zhixuanF.Add("“低声问向谁行宿，城上已三更”，欲作一词，公子可有妙句？");
        Second_zhixuanF.Add("1");
        Second_zhixuanF.Add("愿春暂留，春归如过翼，一去无迹");
        Second_zhixuanF.Add("马滑霜浓，不如休去，直是少人行");
        Second_zhixuan.Add(Second_zhixuanF);
        List<string> Second_zhixuanG = new List<string>();
        Second_zhixuanG.Add("“出林杏子落金盘，齿软怕尝酸”，欲作一词，公子可有妙句？");
        Second_zhixuanG.Add("0");
        Second_zhixuanG.Add("可惜半残青紫，犹有小唇丹");
        Second_zhixuanG.Add("最苦是蝴蝶满园飞，无人扑");
        Second_zhixuan.Add(Second_zhixuanG);
        List<string> Second_zhixuanH = new List<string>();
        Second_zhixuanH.Add("“未央宫阙已成灰，终南依旧浓翠”，欲作一词，公子可有妙句？");
        Second_zhixuanH.Add("1");
        Second_zhixuanH.Add("罗带光消纹衾叠，连环解旧香顿歇");
        Second_zhixuanH.Add("对此景无限愁思");
        Second_zhixuan.Add(Second_zhixuanH);
        List<string> Second_zhixuanI = new List<string>();
        Second_zhixuanI.Add("“鱼尾霞生明远树，翠壁粘天，玉叶迎风举”，欲作一词，公子可有妙句？");
        Second_zhixuanI.Add("0");
        Second_zhixuanI.Add("一笑相逢蓬海路，人间风月如尘土");
        Second_zhixuanI.Add("衰柳啼鸦，惊风驱雁，动人一片秋声");
        Second_zhixuan.Add(Second_zhixuanI);
        List<string> Second_zhixuanJ = new List<string>();
        Second_zhixuanJ.Add("“灯前欲去仍留恋，肠断朱扉远”，欲作一词，公子可有妙句？");
        Second_zhixuanJ.Add("1");
        Second_zhixuanJ.Add("何意重红满地，遗钿不见，斜迳都迷");
        Second_zhixuanJ.Add("未须红雨洗香腮，待得蔷薇花谢便归来");
        Second_zhixuan.Add(Second_zhixuanJ);
        List<string> Second_zhixuanK = new List<string>();
        Second_zhixuanK.Add("“露迷衰草，疏星挂，凉蟾低下林表”，欲作一词，公子可有妙句？");
        Second_zhixuanK.Add("0");
        Second_zhixuanK.Add("素娥青女斗婵娟，正倍添凄悄");
        Second_zhixuanK.Add("客舍青青，特地添明秀");
        Second_zhixuan.Add(Second_zhixuanK);
        List<string> Second_zhixuanL = new List<string>();
        Second_zhixuanL.Add("“凤楼今夜听秋风，奈五更愁抱”，欲作一词，公子可有妙句？");
        // Unlike bank 0, the answers here do not strictly alternate. K and L both store "0", and X
        // and Y do too, so the correct button has to be read from each entry.
        Second_zhixuanL.Add("0");
        Second_zhixuanL.Add("想玉匣哀弦闭了");
        Second_zhixuanL.Add("家住吴门，久作长安旅");
        Second_zhixuan.Add(Second_zhixuanL);
        List<string> Second_zhixuanM = new List<string>();
        Second_zhixuanM.Add("“水浴清蟾，叶喧凉吹，巷陌马声初断”，欲作一词，公子可有妙句？");
        Second_zhixuanM.Add("1");
        Second_zhixuanM.Add("旧曲凄清，敛愁黛与谁听");
        Second_zhixuanM.Add("闲依露井，笑扑流萤，惹破画罗轻扇");
        Second_zhixuan.Add(Second_zhixuanM);
        List<string> Second_zhixuanN = new List<string>();
        Second_zhixuanN.Add("“人静夜久凭阑，愁不归眠，立残更箭”，欲作一词，公子可有妙句？");
        Second_zhixuanN.Add("0");
        Second_zhixuanN.Add("叹年华一瞬，人今千里，梦沉书远");
        Second_zhixuanN.Add("何须渭城，歌声未尽处，先泪零");
        Second_zhixuan.Add(Second_zhixuanN);
        List<string> Second_zhixuanO = new List<string>();
        Second_zhixuanO.Add("“秋阴时晴渐向暝，变一庭凄冷”，欲作一词，公子可有妙句？");
        Second_zhixuanO.Add("1");
        Second_zhixuanO.Add("叹画阑玉砌都换，才始有缘重见");
        Second_zhixuanO.Add("伫听寒声，云深无雁影");
        Second_zhixuan.Add(Second_zhixuanO);
        List<string> Second_zhixuanP = new List<string>();
        Second_zhixuanP.Add("“正单衣试酒，恨客里光阴虚掷”，欲作一词，公子可有妙句？");
        Second_zhixuanP.Add("0");
        Second_zhixuanP.Add("愿春暂留，春归如过翼，一去无迹");
        Second_zhixuanP.Add("又片时一阵，风雨恶，吹分散");
        Second_zhixuan.Add(Second_zhixuanP);
        List<string> Second_zhixuanQ = new List<string>();
        Second_zhixuanQ.Add("“芳草连天迷远望，宝香薰被成孤宿”，欲作一词，公子可有妙句？");
        Second_zhixuanQ.Add("1");
        Second_zhixuanQ.Add("柳汀莲浦，看尽江南路");
        Second_zhixuanQ.Add("最苦是蝴蝶满园飞，无人扑");
        Second_zhixuan.Add(Second_zhixuanQ);
        List<string> Second_zhixuanR = new List<string>();
        Second_zhixuanR.Add("“翠尊未竭，凭断云留取西楼残月”，欲作一词，公子可有妙句？");
        Second_zhixuanR.Add("0");
        Second_zhixuanR.Add("罗带光消纹衾叠，连环解旧香顿歇");
        Second_zhixuanR.Add("空回顾，淡烟横素，不见扬鞭处");
        Second_zhixuan.Add(Second_zhixuanR);
        List<string> Second_zhixuanS = new List<string>();
        Second_zhixuanS.Add("“云接平冈，山围寒野，路回渐转孤城”，欲作一词，公子可有妙句？");
        Second_zhixuanS.Add("1");
        Second_zhixuanS.Add("桃李香苞秋不展，深心黯黯谁能见");
        Second_zhixuanS.Add("衰柳啼鸦，惊风驱雁，动人一片秋声");
        Second_zhixuan.Add(Second_zhixuanS);
        List<string> Second_zhixuanT = new List<string>();
        Second_zhixuanT.Add("“迢递路回清野，人语渐无闻，空带愁归”，欲作一词，公子可有妙句？");
        Second_zhixuanT.Add("0");
        Second_zhixuanT.Add("何意重红满地，遗钿不见，斜迳都迷");
        Second_zhixuanT.Add("桃李香苞秋不展，深心黯黯谁能见");
        Second_zhixuan.Add(Second_zhixuanT);
        List<string> Second_zhixuanU = new List<string>();
        Second_zhixuanU.Add("“雨过朦胧斜日透”，欲作一词，公子可有妙句？");
        Second_zhixuanU.Add("1");
        Second_zhixuanU.Add("登山临水，此恨自古，销磨不尽");
        Second_zhixuanU.Add("客舍青青，特地添明秀");
        Second_zhixuan.Add(Second_zhixuanU);
        List<string> Second_zhixuanV = new List<string>();
        Second_zhixuanV.Add("“风荷举，故乡遥，何日去”，欲作一词，公子可有妙句？");
        Second_zhixuanV.Add("0");
        Second_zhixuanV.Add("家住吴门，久作长安旅");
        Second_zhixuanV.Add("唯丹青相伴，那更尘昏蠹损");
        Second_zhixuan.Add(Second_zhixuanV);
        List<string> Second_zhixuanW = new List<string>();
        Second_zhixuanW.Add("“去去倦寻路程，江陵旧事，何曾再问杨琼”，欲作一词，公子可有妙句？");
        Second_zhixuanW.Add("1");
        Second_zhixuanW.Add("渭水西风，长安乱叶，空忆诗情宛转");
        Second_zhixuanW.Add("旧曲凄清，敛愁黛与谁听");
        Second_zhixuan.Add(Second_zhixuanW);
        List<string> Second_zhixuanX = new List<string>();
        Second_zhixuanX.Add("“尊前故人如在，想念我最关情”，欲作一词，公子可有妙句？");
        Second_zhixuanX.Add("0");
        Second_zhixuanX.Add("何须渭城，歌声未尽处，先泪零");
        Second_zhixuanX.Add("醉倒山翁，但愁斜照敛");
        Second_zhixuan.Add(Second_zhixuanX);
        List<string> Second_zhixuanY = new List<string>();
        Second_zhixuanY.Add("“憔悴鬓点吴霜，念想梦魂飞乱”，欲作一词，公子可有妙句？");
        Second_zhixuanY.Add("0");
        Second_zhixuanY.Add("叹画阑玉砌都换，才始有缘重见");
        Second_zhixuanY.Add("闲依露井，笑扑流萤，惹破画罗轻扇");
        Second_zhixuan.Add(Second_zhixuanY);
        List<string> Second_zhixuanZ = new List<string>();
        Second_zhixuanZ.Add("“休问旧色旧香，但认取芳心一点”，欲作一词，公子可有妙句？");
        Second_zhixuanZ.Add("1");
        Second_zhixuanZ.Add("叹年华一瞬，人今千里，梦沈书远");
        Second_zhixuanZ.Add("又片时一阵，风雨恶，吹分散");
        Second_zhixuan.Add(Second_zhixuanZ);
        List<string> Second_zhixuanAA = new List<string>();
        Second_zhixuanAA.Add("“征骑初停，酒行莫放离歌举”，欲作一词，公子可有妙句？");
        Second_zhixuanAA.Add("0");
        Second_zhixuanAA.Add("柳汀莲浦，看尽江南路");
        Second_zhixuanAA.Add("但明河影下，还看稀星数点");
        Second_zhixuan.Add(Second_zhixuanAA);
        List<string> Second_zhixuanAB = new List<string>();
        Second_zhixuanAB.Add("“苦恨斜阳，冉冉催人去”，欲作一词，公子可有妙句？");
        Second_zhixuanAB.Add("1");
        Second_zhixuanAB.Add("收取莲心与旧人");
        Second_zhixuanAB.Add("空回顾，淡烟横素，不见扬鞭处");
        Second_zhixuan.Add(Second_zhixuanAB);
        List<string> Second_zhixuanAC = new List<string>();
        Second_zhixuanAC.Add("“美盼低迷情宛转，爱雨怜云，渐觉宽金钏”，欲作一词，公子可有妙句？");
        Second_zhixuanAC.Add("0");
        Second_zhixuanAC.Add("桃李香苞秋不展，深心黯黯谁能见");
        Second_zhixuanAC.Add("今宵灯尽酒醒时，可惜朱颜成皓首");
        Second_zhixuan.Add(Second_zhixuanAC);
        List<string> Second_zhixuanAD = new List<string>();
        // This prompt repeats entry AC's prompt with a different option pair and answer. Entries
        // are drawn by position, so both can come up, and each is checked only against its own
        // stored index.
        Second_zhixuanAD.Add("“美盼低迷情宛转，爱雨怜云，渐觉宽金钏”，欲作一词，公子可有妙句？");
        Second_zhixuanAD.Add("1");
        Second_zhixuanAD.Add("市桥远，柳下人家，犹自相识");
        Second_zhixuanAD.Add("桃李香苞秋不展，深心黯黯谁能见");
        Second_zhixuan.Add(Second_zhixuanAD);
        List<string> Second_zhixuanAE = new List<string>();
        Second_zhixuanAE.Add("“汉姬纨扇在，重吟玩弃掷未忍”，欲作一词，公子可有妙句？");
        Second_zhixuanAE.Add("0");
        Second_zhixuanAE.Add("登山临水，此恨自古，销磨不尽");
        Second_zhixuanAE.Add("巷陌雨余风，当面湿花飞去");
        Second_zhixuan.Add(Second_zhixuanAE);
        List<string> Second_zhixuanAF = new List<string>();
        Second_zhixuanAF.Add("“谁念留滞故国，旧事劳方寸”，欲作一词，公子可有妙句？");
        Second_zhixuanAF.Add("1");
        Second_zhixuanAF.Add("彼此知名，虽然初见，情分先熟");
        Second_zhixuanAF.Add("唯丹青相伴，那更尘昏蠹损");
        Second_zhixuan.Add(Second_zhixuanAF);
        List<string> Second_zhixuanAG = new List<string>();
        Second_zhixuanAG.Add("“荆江留滞最久，故人相望处，离思何限”，欲作一词，公子可有妙句？");
        Second_zhixuanAG.Add("0");
        Second_zhixuanAG.Add("渭水西风，长安乱叶，空忆诗情宛转");
        Second_zhixuanAG.Add("赖得相逢，若还虚过，生世不足");
        Second_zhixuan.Add(Second_zhixuanAG);
        List<string> Second_zhixuanAH = new List<string>();
        Second_zhixuanAH.Add("“凭高眺远，正玉液新篘，蟹螯初荐”，欲作一词，公子可有妙句？");
        Second_zhixuanAH.Add("1");
        Second_zhixuanAH.Add("寸书不寄，鱼浪空千里");
        Second_zhixuanAH.Add("醉倒山翁，但愁斜照敛");
        Second_zhixuan.Add(Second_zhixuanAH);
        List<string> Second_zhixuanAI = new List<string>();
        // Same prompt as entry M, but with a different pair and the answer "0" instead of "1".
        // Entry AJ likewise repeats entry N's prompt.
        Second_zhixuanAI.Add("“水浴清蟾，叶喧凉吹，巷陌马声初断”，欲作一词，公子可有妙句？");
        Second_zhixuanAI.Add("0");
        Second_zhixuanAI.Add("闲依露井，笑扑流萤，惹破画罗轻扇");
        Second_zhixuanAI.Add("夜寒袖湿欲成冰，都缘珠泪零");
        Second_zhixuan.Add(Second_zhixuanAI);
        List<string> Second_zhixuanAJ = new List<string>();
        Second_zhixuanAJ.Add("“人静夜久凭阑，愁不归眠，立残更箭”，欲作一词，公子可有妙句？");
        Second_zhixuanAJ.Add("1");
        Second_zhixuanAJ.Add("一面捧心啼困不成娇");
        Second_zhixuanAJ.Add("叹年华一瞬，人今千里，梦沈书远");
        Second_zhixuan.Add(Second_zhixuanAJ);
        List<string> Second_zhixuanAK = new List<string>();
        Second_zhixuanAK.Add("“谁信无憀，为伊才减江淹，情伤荀倩”，欲作一词，公子可有妙句？");
        Second_zhixuanAK.Add("0");
        Second_zhixuanAK.Add("但明河影下，还看稀星数点");
        Second_zhixuanAK.Add("迢递阻潇湘，衡皋迥，斜舣蕙兰汀渚");
        Second_zhixuan.Add(Second_zhixuanAK);
        List<string> Second_zhixuanAL = new List<string>();
        Second_zhixuanAL.Add("“应是采莲闲伴侣，相寻”，欲作一词，公子可有妙句？");
        Second_zhixuanAL.Add("1");
        Second_zhixuanAL.Add("早是愁来无会处，时听");
        Second_zhixuanAL.Add("收取莲心与旧人");
        Second_zhixuan.Add(Second_zhixuanAL);
        List<string> Second_zhixuanAM = new List<string>();
        Second_zhixuanAM.Add("“古道尘清榆柳瘦，系马邮亭人散后”，欲作一词，公子可有妙句？");
        Second_zhixuanAM.Add("0");
        Second_zhixuanAM.Add("今宵灯尽酒醒时，可惜朱颜成皓首");
        Second_zhixuanAM.Add("伫听寒声，云深无雁影");
        Second_zhixuan.Add(Second_zhixuanAM);
        List<string> Second_zhixuanAN = new List<string>();
        Second_zhixuanAN.Add("“青青草，迷路陌，强带酒细寻前迹”，欲作一词，公子可有妙句？");
        Second_zhixuanAN.Add("1");
        Second_zhixuanAN.Add("池塘芳草，又还淑景催逼");
        Second_zhixuanAN.Add("市桥远，柳下人家，犹自相识");
        Second_zhixuan.Add(Second_zhixuanAN);
        List<string> Second_zhixuanAO = new List<string>();
        Second_zhixuanAO.Add("“门外迢迢行路，谁送郎边尺素”，欲作一词，公子可有妙句？");
        Second_zhixuanAO.Add("0");
        Second_zhixuanAO.Add("巷陌雨余风，当面湿花飞去");
        Second_zhixuanAO.Add("轻盈微笑舞低回，何事尊前拍误招");
        Second_zhixuan.Add(Second_zhixuanAO);
        List<string> Second_zhixuanAP = new List<string>();
        Second_zhixuanAP.Add("“铅华淡伫新妆束，好风韵天然异俗”，欲作一词，公子可有妙句？");
        Second_zhixuanAP.Add("1");
        Second_zhixuanAP.Add("城头谁恁促残更，银漏何如，且慢明朝");
        Second_zhixuanAP.Add("彼此知名，虽然初见，情分先熟");
        Second_zhixuan.Add(Second_zhixuanAP);
        List<string> Second_zhixuanAQ = new List<string>();
        Second_zhixuanAQ.Add("“炉烟淡淡云屏曲，睡半醒生香透肉”，欲作一词，公子可有妙句？");
        Second_zhixuanAQ.Add("0");
        Second_zhixuanAQ.Add("赖得相逢，若还虚过，生世不足");
        Second_zhixuanAQ.Add("为怜他种种清香，好难为不醉");
        Second_zhixuan.Add(Second_zhixuanAQ);
        List<string> Second_zhixuanAR = new List<string>();
        Second_zhixuanAR.Add("“辽鹤归来，故乡多少伤心地”，欲作一词，公子可有妙句？");
        Second_zhixuanAR.Add("1");
        Second_zhixuanAR.Add("今日重来，更无人问，独自倚阑愁");
        Second_zhixuanAR.Add("寸书不寄，鱼浪空千里");
        Second_zhixuan.Add(Second_zhixuanAR);
        List<string> Second_zhixuanAS = new List<string>();
        Second_zhixuanAS.Add("“冬衣初染远山青，双丝云雁绫”，欲作一词，公子可有妙句？");
        Second_zhixuanAS.Add("0");
        Second_zhixuanAS.Add("夜寒袖湿欲成冰，都缘珠泪零");
        Second_zhixuanAS.Add("柳泣花啼，九街泥重，门外燕飞迟");
        Second_zhixuan.Add(Second_zhixuanAS);
        List<string> Second_zhixuanAT = new List<string>();
        Second_zhixuanAT.Add("“金闺平帖春云暖，昼漏花前短，玉颜酒解艳红消”，欲作一词，公子可有妙句？");
        Second_zhixuanAT.Add("1");
        Second_zhixuanAT.Add("马滑霜浓，不如休去，直是少人行");
        Second_zhixuanAT.Add("一面捧心啼困不成娇");
        Second_zhixuan.Add(Second_zhixuanAT);
        List<string> Second_zhixuanAU = new List<string>();
        Second_zhixuanAU.Add("“浅带一帆风，向晚来扁舟稳下南浦”，欲作一词，公子可有妙句？");
        Second_zhixuanAU.Add("0");
        Second_zhixuanAU.Add("迢递阻潇湘，衡皋迥，斜舣蕙兰汀渚");
        Second_zhixuanAU.Add("可惜半残青紫，犹有小唇丹");
        Second_zhixuan.Add(Second_zhixuanAU);
        List<string> Second_zhixuanAV = new List<string>();
        Second_zhixuanAV.Add("“寒夜梦初醒，行尽江南万里程”，欲作一词，公子可有妙句？");
        Second_zhixuanAV.Add("1");
        Second_zhixuanAV.Add("对此景无限愁思");
        Second_zhixuanAV.Add("早是愁来无会处，时听");
        Second_zhixuan.Add(Second_zhixuanAV);
        List<string> Second_zhixuanAW = new List<string>();
        Second_zhixuanAW.Add("“秋阴时晴向暝，变一庭凄冷”，欲作一词，公子可有妙句？");
        Second_zhixuanAW.Add("0");
        Second_zhixuanAW.Add("伫听寒声，云深无雁影");
        Second_zhixuanAW.Add("一笑相逢蓬海路，人间风月如尘土");
        Second_zhixuan.Add(Second_zhixuanAW);
        List<string> Second_zhixuanAX = new List<string>();
        Second_zhixuanAX.Add("“最惜香梅，凌寒偷绽，漏泄春消息”，欲作一词，公子可有妙句？");
        Second_zhixuanAX.Add("0");
        Second_zhixuanAX.Add("池塘芳草，又还淑景催逼");
        Second_zhixuanAX.Add("未须红雨洗香腮，待得蔷薇花谢便归来");
        Second_zhixuan.Add(Second_zhixuanAX);
        // Appends this bank at index 1, right after bank 0, so FamousData_Now[1] = "1" selects it.
        SecondF.Add(Second_zhixuan);
        //=============================
        //第三个宣纸问题==========================
        List<List<List<string>>> ThirdF = Questions;
        // Bank 2 holds 50 entries. Each quotes a line of verse and offers two candidate lines to
        // pair with it, one marked correct by the stored index.
        List<List<string>> Third_zhixuan = new List<List<string>>();
        List<string> Third_zhixuanA = new List<string>();
        // Prompts carry their own quotation marks and closing question. The display code copies
        // them verbatim into the portrait's Tip with no further formatting.
        Third_zhixuanA.Add("“生涯千顷水云宽，舒卷乾坤一钓竿”，偶得一句，公子可有良对？");
        Third_zhixuanA.Add("0");
        Third_zhixuanA.Add("梦里偶然伸双脚，渠知天子是何官");
        Third_zhixuanA.Add("归来笑拈梅花嗅，春在枝头已十分");
        Third_zhixuan.Add(Third_zhixuanA);
        List<string> Third_zhixuanB = new List<string>();
        Third_zhixuanB.Add("“杨柳青青著地垂，杨花漫漫搅天飞”，偶得一句，公子可有良对？");
        Third_zhixuanB.Add("1");
        Third_zhixuanB.Add("淡黄根老栗皱圆，染青刺短金罂熟");
        Third_zhixuanB.Add("柳条折尽花飞尽，借问行人归不归");
        Third_zhixuan.Add(Third_zhixuanB);
        List<string> Third_zhixuanC = new List<string>();
        Third_zhixuanC.Add("“试将潜皖问云游，何似灵岩与虎丘”，偶得一句，公子可有良对？");
        Third_zhixuanC.Add("0");
        Third_zhixuanC.Add("应道淮南山水游，清奇都在两三州");
        Third_zhixuanC.Add("应是山灵泽旱苗，不关居士随轩雨");
        Third_zhixuan.Add(Third_zhixuanC);
        List<string> Third_zhixuanD = new List<string>();
        Third_zhixuanD.Add("“柳未回青兰未芽，谁知此物在君家”，偶得一句，公子可有良对？");
        Third_zhixuanD.Add("1");
        Third_zhixuanD.Add("尽日会稽山色里，蓬莱清浅水仙家");
        Third_zhixuanD.Add("绿窗借得先春手，黄蜡吹成耐冻花");
        Third_zhixuan.Add(Third_zhixuanD);
        List<string> Third_zhixuanE = new List<string>();
        Third_zhixuanE.Add("“衣麝暗薰香仿佛，山峰误认影横斜”，偶得一句，公子可有良对？");
        Third_zhixuanE.Add("0");
        Third_zhixuanE.Add("凭君说与徐熙道，翰墨从今不足夸");
        Third_zhixuanE.Add("鸟啄冰潭玉镜开，风敲檐溜水晶折");
        Third_zhixuan.Add(Third_zhixuanE);
        List<string> Third_zhixuanF = new List<string>();
        Third_zhixuanF.Add("“绿竹移阴抹画墙，倚栏红药殿春光”，偶得一句，公子可有良对？");
        Third_zhixuanF.Add("1");
        Third_zhixuanF.Add("孙康冻死读书闱，火井不暖温泉微");
        Third_zhixuanF.Add("风开帘幕催香篆，坐听莺声春昼长");
        Third_zhixuan.Add(Third_zhixuanF);
        List<string> Third_zhixuanG = new List<string>();
        Third_zhixuanG.Add("“五百人中第一仙，等闲平步上青天”，偶得一句，公子可有良对？");
        Third_zhixuanG.Add("0");
        Third_zhixuanG.Add("绿袍乍著君恩重，黄榜初开御墨鲜");
        Third_zhixuanG.Add("梦里偶然伸双脚，渠知天子是何官");
        Third_zhixuan.Add(Third_zhixuanG);
        List<string> Third_zhixuanH = new List<string>();
        Third_zhixuanH.Add("“新著生红小舞衣，案前磨墨误淋漓”，偶得一句，公子可有良对？");
        Third_zhixuanH.Add("1");
        Third_zhixuanH.Add("五花马踏白云衢，七香车碾瑶墀月");
        Third_zhixuanH.Add("含嗔逗晚不梳洗，背面牙床吃荔支");
        Third_zhixuan.Add(Third_zhixuanH);
        List<string> Third_zhixuanI = new List<string>();
        Third_zhixuanI.Add("“春水春池满，春时春草生”，偶得一句，公子可有良对？");
        Third_zhixuanI.Add("0");
        Third_zhixuanI.Add("春人饮春酒，春鸟弄春声");
        Third_zhixuanI.Add("楚王好细腰，宫中多饿死");
        Third_zhixuan.Add(Third_zhixuanI);
        List<string> Third_zhixuanJ = new List<string>();
        Third_zhixuanJ.Add("“君生我未生，我生君已老”，偶得一句，公子可有良对？");
        Third_zhixuanJ.Add("1");
        Third_zhixuanJ.Add("排空散清唳，映日委霜毛");
        Third_zhixuanJ.Add("君恨我生迟，我恨君生早");
        Third_zhixuan.Add(Third_zhixuanJ);
        List<string> Third_zhixuanK = new List<string>();
        Third_zhixuanK.Add("“人归万里外，意在一杯中”，偶得一句，公子可有良对？");
        Third_zhixuanK.Add("0");
        Third_zhixuanK.Add("只虑前程远，开帆待好风");
        Third_zhixuanK.Add("香凝光不见，风积韵弥高");
        Third_zhixuan.Add(Third_zhixuanK);
        List<string> Third_zhixuanL = new List<string>();
        Third_zhixuanL.Add("“自入长信宫，每对孤灯泣”，偶得一句，公子可有良对？");
        Third_zhixuanL.Add("1");
        Third_zhixuanL.Add("升天如有应，飞舞出蓬蒿");
        Third_zhixuanL.Add("闺门镇不开，梦从何处入");
        Third_zhixuan.Add(Third_zhixuanL);
        List<string> Third_zhixuanM = new List<string>();
        Third_zhixuanM.Add("“一别行千里，来时未有期”，偶得一句，公子可有良对？");
        Third_zhixuanM.Add("0");
        Third_zhixuanM.Add("月中三十日，无夜不相思");
        Third_zhixuanM.Add("纤纤擢素手，札札弄机杼");
        Third_zhixuan.Add(Third_zhixuanM);
        List<string> Third_zhixuanN = new List<string>();
        Third_zhixuanN.Add("“尽日寻春不见春，芒鞋踏遍陇头云”，偶得一句，公子可有良对？");
        Third_zhixuanN.Add("1");
        Third_zhixuanN.Add("柳条折尽花飞尽，借问行人归不归");
        Third_zhixuanN.Add("归来笑拈梅花嗅，春在枝头已十分");
        Third_zhixuan.Add(Third_zhixuanN);
        List<string> Third_zhixuanO = new List<string>();
        Third_zhixuanO.Add("“湖浪参差叠寒玉，水仙晓展钵盘绿”，偶得一句，公子可有良对？");
        Third_zhixuanO.Add("0");
        Third_zhixuanO.Add("淡黄根老栗皱圆，染青刺短金罂熟");
        Third_zhixuanO.Add("应道淮南山水游，清奇都在两三州");
        Third_zhixuan.Add(Third_zhixuanO);
        List<string> Third_zhixuanP = new List<string>();
        Third_zhixuanP.Add("“紫罗小囊光紧蹙，一掬真珠藏猬腹”，偶得一句，公子可有良对？");
        Third_zhixuanP.Add("1");
        Third_zhixuanP.Add("绿窗借得先春手，黄蜡吹成耐冻花");
        Third_zhixuanP.Add("丛丛引觜傍莲洲，满川恐作天鸡哭");
        Third_zhixuan.Add(Third_zhixuanP);
        List<string> Third_zhixuanQ = new List<string>();
        Third_zhixuanQ.Add("“穆穆清风至，吹我罗衣裾”，偶得一句，公子可有良对？");
        Third_zhixuanQ.Add("0");
        Third_zhixuanQ.Add("青袍似春草，草长条风舒");
        Third_zhixuanQ.Add("只虑前程远，开帆待好风");
        Third_zhixuan.Add(Third_zhixuanQ);
        List<string> Third_zhixuanR = new List<string>();
        Third_zhixuanR.Add("“朝登津梁山，褰裳望所思”，偶得一句，公子可有良对？");
        Third_zhixuanR.Add("1");
        Third_zhixuanR.Add("春人饮春酒，春鸟弄春声");
        Third_zhixuanR.Add("安得抱柱信，皎日以为期");
        Third_zhixuan.Add(Third_zhixuanR);
        List<string> Third_zhixuanS = new List<string>();
        Third_zhixuanS.Add("“菊釂萸残玉未颓，文星喜趁梦熊回”，偶得一句，公子可有良对？");
        Third_zhixuanS.Add("0");
        Third_zhixuanS.Add("预传鲲拟南溟去，亲送魁从北斗来");
        Third_zhixuanS.Add("凭君说与徐熙道，翰墨从今不足夸");
        Third_zhixuan.Add(Third_zhixuanS);
        List<string> Third_zhixuanT = new List<string>();
        Third_zhixuanT.Add("“篮舆来自石苍路，喜得幽人陪杖屦”，偶得一句，公子可有良对？");
        Third_zhixuanT.Add("1");
        Third_zhixuanT.Add("风开帘幕催香篆，坐听莺声春昼长");
        Third_zhixuanT.Add("应是山灵泽旱苗，不关居士随轩雨");
        Third_zhixuan.Add(Third_zhixuanT);
        List<string> Third_zhixuanU = new List<string>();
        Third_zhixuanU.Add("“绿杨阴转画桥斜，舟有笙歌岸有花”，偶得一句，公子可有良对？");
        Third_zhixuanU.Add("0");
        Third_zhixuanU.Add("尽日会稽山色里，蓬莱清浅水仙家");
        Third_zhixuanU.Add("绿袍乍著君恩重，黄榜初开御墨鲜");
        Third_zhixuan.Add(Third_zhixuanU);
        List<string> Third_zhixuanV = new List<string>();
        Third_zhixuanV.Add("“客从远方来，遗我一端绮”，偶得一句，公子可有良对？");
        Third_zhixuanV.Add("1");
        Third_zhixuanV.Add("只虑前程远，开帆待好风");
        Third_zhixuanV.Add("相去万余里，故人心尚尔");
        Third_zhixuan.Add(Third_zhixuanV);
        List<string> Third_zhixuanW = new List<string>();
        Third_zhixuanW.Add("“文彩双鸳鸯，裁为合欢被”，偶得一句，公子可有良对？");
        Third_zhixuanW.Add("0");
        Third_zhixuanW.Add("著以长相思，缘以结不解");
        Third_zhixuanW.Add("升天如有应，飞舞出蓬蒿");
        Third_zhixuan.Add(Third_zhixuanW);
        List<string> Third_zhixuanX = new List<string>();
        Third_zhixuanX.Add("“四百余峰海上排，根连蓬岛荫天台”，偶得一句，公子可有良对？");
        Third_zhixuanX.Add("1");
        Third_zhixuanX.Add("含嗔逗晚不梳洗，背面牙床吃荔支");
        Third_zhixuanX.Add("百灵若为移中土，蒿华都为一小堆");
        Third_zhixuan.Add(Third_zhixuanX);
        List<string> Third_zhixuanY = new List<string>();
        Third_zhixuanY.Add("“洞里乾坤世莫知，时闻啸鹤带云归”，偶得一句，公子可有良对？");
        Third_zhixuanY.Add("0");
        Third_zhixuanY.Add("几回洞口乘风立，欲挟飞仙入翠微");
        Third_zhixuanY.Add("归来笑拈梅花嗅，春在枝头已十分");
        Third_zhixuan.Add(Third_zhixuanY);
        List<string> Third_zhixuanZ = new List<string>();
        Third_zhixuanZ.Add("“枯鱼过河泣，何时悔复及”，偶得一句，公子可有良对？");
        Third_zhixuanZ.Add("1");
        Third_zhixuanZ.Add("闺门镇不开，梦从何处入");
        Third_zhixuanZ.Add("作书与鲂鱮，相教慎出入");
        Third_zhixuan.Add(Third_zhixuanZ);
        List<string> Third_zhixuanAA = new List<string>();
        Third_zhixuanAA.Add("“皇穹何处飞琼屑，散下人间作春雪”，偶得一句，公子可有良对？");
        Third_zhixuanAA.Add("0");
        Third_zhixuanAA.Add("五花马踏白云衢，七香车碾瑶墀月");
        Third_zhixuanAA.Add("淡黄根老栗皱圆，染青刺短金罂熟");
        Third_zhixuan.Add(Third_zhixuanAA);
        List<string> Third_zhixuanAB = new List<string>();
        Third_zhixuanAB.Add("“苏岩乳洞拥山家，涧藤古栗盘银蛇”，偶得一句，公子可有良对？");
        Third_zhixuanAB.Add("1");
        Third_zhixuanAB.Add("丛丛引觜傍莲洲，满川恐作天鸡哭");
        Third_zhixuanAB.Add("寒郊复叠铺柳絮，古碛烂熳吹芦花");
        Third_zhixuan.Add(Third_zhixuanAB);
        List<string> Third_zhixuanAC = new List<string>();
        Third_zhixuanAC.Add("“流泉不下孤汀咽，断臂老猿声欲绝”，偶得一句，公子可有良对？");
        Third_zhixuanAC.Add("0");
        Third_zhixuanAC.Add("鸟啄冰潭玉镜开，风敲檐溜水晶折");
        Third_zhixuanAC.Add("预传鲲拟南溟去，亲送魁从北斗来");
        Third_zhixuan.Add(Third_zhixuanAC);
        List<string> Third_zhixuanAD = new List<string>();
        Third_zhixuanAD.Add("“拂户初疑粉蝶飞，看山又讶白鸥归”，偶得一句，公子可有良对？");
        Third_zhixuanAD.Add("1");
        Third_zhixuanAD.Add("应是山灵泽旱苗，不关居士随轩雨");
        Third_zhixuanAD.Add("孙康冻死读书闱，火井不暖温泉微");
        Third_zhixuan.Add(Third_zhixuanAD);
        List<string> Third_zhixuanAE = new List<string>();
        Third_zhixuanAE.Add("“月明星稀霜满野，毡车夜宿阴山下”，偶得一句，公子可有良对？");
        Third_zhixuanAE.Add("0");
        Third_zhixuanAE.Add("汉家自失李将军，单于公然来牧马");
        Third_zhixuanAE.Add("尽日会稽山色里，蓬莱清浅水仙家");
        Third_zhixuan.Add(Third_zhixuanAE);
        List<string> Third_zhixuanAF = new List<string>();
        Third_zhixuanAF.Add("“迢迢牵牛星，皎皎河汉女”，偶得一句，公子可有良对？");
        Third_zhixuanAF.Add("1");
        Third_zhixuanAF.Add("安得抱柱信，皎日以为期");
        Third_zhixuanAF.Add("纤纤擢素手，札札弄机杼");
        Third_zhixuan.Add(Third_zhixuanAF);
        List<string> Third_zhixuanAG = new List<string>();
        Third_zhixuanAG.Add("“秋至人间灏气清，蓂馀三荚映阶庭”，偶得一句，公子可有良对？");
        Third_zhixuanAG.Add("0");
        Third_zhixuanAG.Add("挺生豪杰为时瑞，来至簪缨亨世荣");
        Third_zhixuanAG.Add("尽日会稽山色里，蓬莱清浅水仙家");
        Third_zhixuan.Add(Third_zhixuanAG);
        List<string> Third_zhixuanAH = new List<string>();
        Third_zhixuanAH.Add("“侬作北辰星，千年无转移”，偶得一句，公子可有良对？");
        Third_zhixuanAH.Add("1");
        Third_zhixuanAH.Add("排空散清唳，映日委霜毛");
        Third_zhixuanAH.Add("欢行白日心，朝东暮还西");
        Third_zhixuan.Add(Third_zhixuanAH);
        List<string> Third_zhixuanAI = new List<string>();
        Third_zhixuanAI.Add("“吴王好剑客，百姓多疮瘢”，偶得一句，公子可有良对？");
        Third_zhixuanAI.Add("0");
        Third_zhixuanAI.Add("楚王好细腰，宫中多饿死");
        Third_zhixuanAI.Add("香凝光不见，风积韵弥高");
        Third_zhixuan.Add(Third_zhixuanAI);
        List<string> Third_zhixuanAJ = new List<string>();
        Third_zhixuanAJ.Add("“细草侵阶乱碧鲜，宫门深锁绿杨天”，偶得一句，公子可有良对？");
        Third_zhixuanAJ.Add("1");
        Third_zhixuanAJ.Add("闲窗独卧晓不起，冷浸羁魂锦江里");
        Third_zhixuanAJ.Add("珠帘欲卷抬秋水，罗幌微开动冷烟");
        Third_zhixuan.Add(Third_zhixuanAJ);
        List<string> Third_zhixuanAK = new List<string>();
        Third_zhixuanAK.Add("“风引漏声过枕上，月移花影到窗前”，偶得一句，公子可有良对？");
        Third_zhixuanAK.Add("0");
        Third_zhixuanAK.Add("独挑残烛魂堪断，却恨青蛾误少年");
        Third_zhixuanAK.Add("汉帝高堂汗若珠，班姬明月无停影");
        Third_zhixuan.Add(Third_zhixuanAK);
        List<string> Third_zhixuanAL = new List<string>();
        Third_zhixuanAL.Add("“一去辽阳系梦魂，忽传征骑到中门”，偶得一句，公子可有良对？");
        Third_zhixuanAL.Add("1");
        Third_zhixuanAL.Add("百灵若为移中土，蒿华都为一小堆");
        Third_zhixuanAL.Add("纱窗不肯施红粉，徒遣萧郎问泪痕");
        Third_zhixuan.Add(Third_zhixuanAL);
        List<string> Third_zhixuanAM = new List<string>();
        Third_zhixuanAM.Add("“花落长川草色青，暮山重迭雨冥冥”，偶得一句，公子可有良对？");
        Third_zhixuanAM.Add("0");
        Third_zhixuanAM.Add("逢春便觉飘蓬苦，今日分飞一涕零");
        Third_zhixuanAM.Add("几回洞口乘风立，欲挟飞仙入翠微");
        Third_zhixuan.Add(Third_zhixuanAM);
        List<string> Third_zhixuanAN = new List<string>();
        Third_zhixuanAN.Add("“赤帝旗迎火云起，南山石裂吴牛死”，偶得一句，公子可有良对？");
        Third_zhixuanAN.Add("1");
        Third_zhixuanAN.Add("五花马踏白云衢，七香车碾瑶墀月");
        Third_zhixuanAN.Add("绣楹夜夜箔虾须，象榻重重簟湘水");
        Third_zhixuan.Add(Third_zhixuanAN);
        List<string> Third_zhixuanAO = new List<string>();
        Third_zhixuanAO.Add("“彤彤日脚烧冰井，古陌尘飞野烟静”，偶得一句，公子可有良对？");
        Third_zhixuanAO.Add("0");
        Third_zhixuanAO.Add("汉帝高堂汗若珠，班姬明月无停影");
        Third_zhixuanAO.Add("寒郊复叠铺柳絮，古碛烂熳吹芦花");
        Third_zhixuan.Add(Third_zhixuanAO);
        List<string> Third_zhixuanAP = new List<string>();
        Third_zhixuanAP.Add("“倚天危阁贴重冈，细路萦纡石磴长”，偶得一句，公子可有良对？");
        // AO and AP both store "0" here, which breaks the alternation that runs from A through AO
        // in this bank.
        Third_zhixuanAP.Add("0");
        Third_zhixuanAP.Add("曲磵碧流疏宿雨，夹山红叶助斜阳");
        Third_zhixuanAP.Add("鸟啄冰潭玉镜开，风敲檐溜水晶折");
        Third_zhixuan.Add(Third_zhixuanAP);
        List<string> Third_zhixuanAQ = new List<string>();
        Third_zhixuanAQ.Add("“麦髯豆荚雨生肥，闲绿园林粉蝶飞”，偶得一句，公子可有良对？");
        Third_zhixuanAQ.Add("1");
        Third_zhixuanAQ.Add("孙康冻死读书闱，火井不暖温泉微");
        Third_zhixuanAQ.Add("剩置好花安四壁，不教人道是春归");
        Third_zhixuan.Add(Third_zhixuanAQ);
        List<string> Third_zhixuanAR = new List<string>();
        Third_zhixuanAR.Add("“柳下争拿画浆摇。水痕不觉透红绡”，偶得一句，公子可有良对？");
        Third_zhixuanAR.Add("0");
        Third_zhixuanAR.Add("月明相顾羞归去，都坐池头合凤箫");
        Third_zhixuanAR.Add("汉家自失李将军，单于公然来牧马");
        Third_zhixuan.Add(Third_zhixuanAR);
        List<string> Third_zhixuanAS = new List<string>();
        Third_zhixuanAS.Add("“红手素丝千字锦，故人新曲人回肠”，偶得一句，公子可有良对？");
        Third_zhixuanAS.Add("1");
        Third_zhixuanAS.Add("挺生豪杰为时瑞，来至簪缨亨世荣");
        Third_zhixuanAS.Add("风吹絮雪愁萦骨，唳洒缣书恨见郎");
        Third_zhixuan.Add(Third_zhixuanAS);
        List<string> Third_zhixuanAT = new List<string>();
        Third_zhixuanAT.Add("“龙鳞满床波浪湿，血光点点湘娥泣”，偶得一句，公子可有良对？");
        Third_zhixuanAT.Add("0");
        Third_zhixuanAT.Add("一片晴霞冻不飞，深沈尽讶蛟人立");
        Third_zhixuanAT.Add("淡黄根老栗皱圆，染青刺短金罂熟");
        Third_zhixuan.Add(Third_zhixuanAT);
        List<string> Third_zhixuanAU = new List<string>();
        Third_zhixuanAU.Add("“百朵排花蜀缬明，珊瑚枕滑葛衣轻”，偶得一句，公子可有良对？");
        Third_zhixuanAU.Add("1");
        Third_zhixuanAU.Add("预传鲲拟南溟去，亲送魁从北斗来");
        Third_zhixuanAU.Add("闲窗独卧晓不起，冷浸羁魂锦江里");
        Third_zhixuan.Add(Third_zhixuanAU);
        List<string> Third_zhixuanAV = new List<string>();
        Third_zhixuanAV.Add("“胎化呈仙质，长鸣在九皋”，偶得一句，公子可有良对？");
        Third_zhixuanAV.Add("0");
        Third_zhixuanAV.Add("排空散清唳，映日委霜毛");
        Third_zhixuanAV.Add("月中三十日，无夜不相思");
        Third_zhixuan.Add(Third_zhixuanAV);
        List<string> Third_zhixuanAW = new List<string>();
        Third_zhixuanAW.Add("“万里思寥廓，千山望郁陶”，偶得一句，公子可有良对？");
        Third_zhixuanAW.Add("1");
        Third_zhixuanAW.Add("相去万余里，故人心尚尔");
        Third_zhixuanAW.Add("香凝光不见，风积韵弥高");
        Third_zhixuan.Add(Third_zhixuanAW);
        List<string> Third_zhixuanAX = new List<string>();
        Third_zhixuanAX.Add("“凤侣攀何及，鸡群思忽劳”，偶得一句，公子可有良对？");
        Third_zhixuanAX.Add("0");
        Third_zhixuanAX.Add("升天如有应，飞舞出蓬蒿");
        Third_zhixuanAX.Add("欢行白日心，朝东暮还西");
        Third_zhixuan.Add(Third_zhixuanAX);
        // Appends this bank at index 2 as the last of the three. After this call Questions holds
        // three banks, which limits the usable FamousData_Now[1] values to 0, 1 and 2. The list is
        // then kept in QuestionsF so the instance owns it for its lifetime.
        ThirdF.Add(Third_zhixuan);
        //=============================
        //分到一个大List
        QuestionsF = Questions;
        //========
    }

}
