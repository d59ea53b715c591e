/*
 * Fills one meeting-activity panel each time it is enabled, choosing the content by ActID: 0 shows
 * three randomly picked book titles, 1 shows one random four-line poem, and 2 shows the meeting
 * NPC's portrait with four fixed replies. After 3 or 5 seconds EndShow reads the NPC id from the
 * MeetingPanelC two levels up. It passes that id and ActID to the sibling "PanelD" and activates
 * it, clears MainLoad.isNoClose, and hides both the enclosing panel and this object. It relies on
 * the hierarchy: the grandparent holds MeetingPanelC, and the grandparent's parent has a child
 * named "PanelD".
 */
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class ActForMeet : MonoBehaviour
{
    public int ActID;

    /// <summary>
    /// Each entry is one poem of four lines; ShowGuShi reads indices 0 to 3 of the chosen entry, so
    /// every inner list needs at least four lines.
    /// </summary>
    List<List<string>> GuShi = new List<List<string>>
    {
        new List<string> {"万事问不知","山中一樽酒","扫石坐松风","绿阴满巾袖"},
        new List<string> {"尽日寻春不见春","芒鞋踏遍陇头云","归来笑拈梅花嗅","春在枝头已十分"},
        new List<string> {"崆峒访道至湘湖","万卷诗书看转愚","踏破铁鞋无觅处","得来全不费工夫"},
        new List<string> {"雨妒游人故作难","禁持闲了下湖船","城中岂识农耕好","却恨悭晴放纸鸢"},
        new List<string> {"曾向钱塘住","闻鹃忆蜀乡","不知今夕梦","到蜀到钱塘"},
        new List<string> {"花有重开日","人无再少年","相逢拌酩酊","何必备芳鲜"},
        new List<string> {"柳残荷老客凄凉","独对西风立上方","万井人烟环魏阙","千年王气到钱塘"},
        new List<string> {"湖澄古塔明寒屿","江远归舟动夕阳","北望中原在何所","半生赢得鬓毛霜"},
        new List<string> {"一从云雾降天关","空尽先朝十二闲","今日有谁怜瘦骨","夕阳沙岸影如山"},
        new List<string> {"兄弟同居忍便安","莫因毫末起争端","眼前生子又兄弟","留与儿孙作样看"},
        new List<string> {"同气连枝各自荣","些些言语莫伤情","一回相见一回老","能得几时为弟兄"},
        new List<string> {"我怪东风黠","暗知春欲归","尽将杨柳絮","剪作雪花飞"},
        new List<string> {"展尽高槐日渐长","了无蜂蝶为花忙","青梅旋摘宜盐白","煮酒初尝带腊香"},
        new List<string> {"林下光阴无一事","水边窗户有余凉","应门不用辞衰疾","车马何由到野堂"}, 
        new List<string> {"一水奔流叠嶂开","溪头千步响如雷","扁舟费尽篙师力","咫尺平澜上不来"},
        new List<string> {"山上风吹笙鹤声","山前人望翠云屏","蓬莱枉觅瑶池路","不道人间有幔亭"},
        new List<string> {"玉女峰前一棹歌","烟鬟雾髻动清波","游人去后枫林夜","月满空山可奈何"},
        new List<string> {"见说仙人此避秦","爱随流水一溪云","花开花落无寻处","仿佛吹箫月夜闻"},
        new List<string> {"千丈搀天翠壁高","定谁狡狯插遗樵","神仙万里乘风去","更度槎丫个样桥"}, 
        new List<string> {"山头有路接无尘","欲觅王孙试问津","瞥向苍崖高处见","三三两两看游人"}, 
        new List<string> {"一点春山一点愁","一丝暮雨一声鸠","病中况更缘诗苦","夜去可堪无酒休"},
        new List<string> {"雪洗桃花面","烟描柳叶眉","与春同是梦","安用赏春为"},
        new List<string> {"南枝才放两三花","雪里吟香弄粉些","淡淡著烟浓著月","深深笼水浅笼沙"},
        new List<string> {"残红点点尚春光","小立芳台送夕阳","莺语只闻花里面","鸥飞宛在水中央"},
        new List<string> {"风前绿草无人管","烟外青山底处藏","柳幄张天槐幕静","一川涨起麦云黄"},
        new List<string> {"水澄熊白成壶酒","枫染猩红满路旗","坐待西风迎素月","青天笑我独诗痴"},
        new List<string> {"车痕马迹遍江湖","且捲琴书又草庐","芳草两堤三月暮","故人千晨一书无"},
        new List<string> {"烟颦雨蹙到今朝","嫩火温香破寂寥","月下饮残千日酒","云间吹断一声箫"},
        new List<string> {"柳眼开何媚","蒲芽长得伸","寒花方谒日","新燕已参春"},
        new List<string> {"燕语今生事","花开夙世红","不知终日醉","何以谢春风"}, 
    };


    /// <summary>
    /// Shown in this fixed order in children "0" to "3" by ShowTalk.
    /// </summary>
    List<string> talkData = new List<string> { "对！对！对...", "是！是！是...", "你说的极是...", "没错，没错..." };

    List<string> books = new List<string> {"吕氏春秋","左传","史记","尚书","春秋","国语","汉书","后汉书","三国志","晋书","南齐书","梁书","陈书","魏书","北齐书","周书","隋书","南史","北史","旧唐书","战国策","资治通鉴","东观汉纪","东都事略","汉晋春秋","宋稗类钞","北梦琐言","西溪丛语","古今诗话","穆天子传","山海经","说苑","列女传","吴越春秋" };


    private void OnEnable()
    {
        OnEnbaleShow();
    }

    private void OnEnbaleShow()
    {
        // An ActID other than 0, 1 or 2 fills nothing and schedules no EndShow, so the panel stays
        // open.
        if (ActID == 0)
        {
           
            ShowBook();
            // Invoke calls EndShow by name after a delay in seconds: 3 for books and talk, 5 for
            // the poem.
            Invoke("EndShow", 3);
        }
        if (ActID == 1)
        {
            ShowGuShi();
            Invoke("EndShow", 5);

        }
        if (ActID == 2)
        {
            ShowTalk();
            Invoke("EndShow", 3);
        }
    }
    
    private void EndShow()
    {
        MainLoad.UIAudioID = (int)MainLoad.UIAudios.clickA;
        // NPCID and ActID are written into PanelD before it is activated two lines below.
        transform.parent.parent.parent.Find("PanelD").GetComponent<MeetingPanelD>().NPCID=transform.parent.parent.GetComponent<MeetingPanelC>().NPCID;
        transform.parent.parent.parent.Find("PanelD").GetComponent<MeetingPanelD>().ActID = ActID;
        transform.parent.parent.parent.Find("PanelD").gameObject.SetActive(true);
        MainLoad.isNoClose = false;
        // The enclosing meeting panel is hidden first, then this activity object.
        transform.parent.parent.gameObject.SetActive(false);
        gameObject.SetActive(false);
    }
    private void ShowBook()
    {
        // The three books are drawn independently, so the same title can appear on more than one
        // book.
        transform.Find("bookA").Find("Text").GetComponent<Text>().text = books[TrueRandom.GetRanom(books.Count)];
        transform.Find("bookB").Find("Text").GetComponent<Text>().text = books[TrueRandom.GetRanom(books.Count)];
        transform.Find("bookC").Find("Text").GetComponent<Text>().text = books[TrueRandom.GetRanom(books.Count)];
    }

    private void ShowGuShi()
    {
        // A single index is drawn so that all four lines come from the same poem.
        int IDGushi = TrueRandom.GetRanom(GuShi.Count);
        transform.Find("0").GetComponent<Text>().text = GuShi[IDGushi][0];
        transform.Find("1").GetComponent<Text>().text = GuShi[IDGushi][1];
        transform.Find("2").GetComponent<Text>().text = GuShi[IDGushi][2];
        transform.Find("3").GetComponent<Text>().text = GuShi[IDGushi][3];

    }

    private void ShowTalk()
    {
        // Unity's Destroy takes effect at the end of the frame, so childCount does not shrink
        // during this loop and every old portrait is removed.
        for (int i = 0; i < transform.Find("NPCLiHui").childCount; i++)
        {
            Destroy(transform.Find("NPCLiHui").GetChild(i).gameObject);
        }

        GameObject NPChead;
        // The portrait prefab is loaded from Resources at AllNPC/Famous/LiHui/ followed by the NPC
        // id taken from MeetingPanelC.
        NPChead = Instantiate((GameObject)Resources.Load("AllNPC/Famous/LiHui/" + transform.parent.parent.GetComponent<MeetingPanelC>().NPCID.ToString()));
        NPChead.transform.parent = transform.Find("NPCLiHui");
        // Assigning transform.parent keeps the world transform, so local position and scale are
        // reset after parenting.
        NPChead.transform.localPosition = new Vector3(0, 0, 0);
        NPChead.transform.localScale = new Vector3(1f, 1f, 1);
        NPChead.transform.Find("LogK").gameObject.SetActive(false);
        
        transform.Find("0").Find("Text").GetComponent<Text>().text = talkData[0];
        transform.Find("1").Find("Text").GetComponent<Text>().text = talkData[1];
        transform.Find("2").Find("Text").GetComponent<Text>().text = talkData[2];
        transform.Find("3").Find("Text").GetComponent<Text>().text = talkData[3];
    }

    /// <summary>
    /// Sets the same MainLoad.UIAudioID field that EndShow sets to clickA, but with a caller-chosen
    /// id.
    /// </summary>
    public void AudioShow(int id)
    {
        MainLoad.UIAudioID = id;
    }
}
