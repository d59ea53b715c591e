/*
 * Prepares the whole game state at startup and then picks the first scene. Start fills a large set
 * of static tables with fixed game data, builds a default new-player state from those tables,
 * overwrites that state from an XML save file when one exists, and after a one-second delay loads
 * either the story scene or the main scene. All of this state lives in public static fields, so
 * other scripts read and write the same lists through the type name and need no reference to the
 * component. The steps must run in order: loadData creates the tables that initData indexes into,
 * and ReadData writes by position into lists that initData has already sized. Awake separately
 * starts the SDK and only logs whether that worked.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using System.Xml;
using System.IO;
using System;
using ByteDance.Union;

/// <summary>
/// Every field here is static, so it belongs to the type rather than to this component and keeps
/// its value when SceneManager loads another scene. Fields with initializers get their values on
/// first use of the type; the rest stay null until Start fills them, so other scripts that read
/// them before Start has run will see null.
/// </summary>
public class MainLoad : MonoBehaviour
{
    //当前操作的船(-1为无操作)
    public static int perSelectNumNow;
    //新手引导信号
    public static int GuidOrder;
    //UI声效ID
    public static int UIAudioID;
    /// <summary>
    /// The values 1 and 6 are set explicitly, so casting a member to int gives 1 or 6, not the
    /// default 0 and 1.
    /// </summary>
    public enum UIAudios { clickA = 1, News = 6 }
    //是否广告读取完成
    public static bool isFinshAD;
    //是否关闭广告
    public static bool isCloseAD;
    //是否广告加载失败
    public static bool isLoadADFail;
    //当前获得的广告获得ID
    public static int ADGet_ID;
    //不打开场景切换按钮
    public static bool isNoOpenSceneBT;
    //是否第一次开始游戏
    public static bool isFirstStart;
    //是否游戏中已有打开的UI
    public static bool isOpenUI;
    //UI背景遮罩(无法点击)
    public static bool isNoClose;
    //是否正在保存存档
    public static bool isSaveData;
    //镜头移动的X坐标值
    public static float CameraPosiX;
    //UI缓慢移动参数
    public static float UIScaler;
    //打开各种界面值
    public static bool isOpenSkillPanel;
    /// <summary>
    /// Like the other isOpen...Panel flags, this is a plain static bool that starts false; nothing
    /// in this file sets it.
    /// </summary>
    public static bool isOpenKnowPanel;
    public static bool isOpenAllGoodsPanel;
    public static bool isOpenSetPanel;
    public static bool isOpenSignPanel;
    public static bool isOpenTaskPanel;
    public static bool isOpenHaoMenPanel;
    public static bool isOpenXishuaiPanel;
    public static bool isOpenGetMemoryPanel;
    public static bool isOpenMarketPanel;
    public static bool isOpenMeetingpanel;
    public static bool isOpenMeetAskPanel;
    public static bool isOpenShopSellPanel;
    public static bool isOpenShopTechPanel;
    public static bool isOpenShopCoinsPanel;
    public static bool isOpenShopDangPanel;
    public static bool isOpenShopHotelPanel;
    public static bool isOpenShopShipPanel;
    public static bool isOpenTradePanel;
    public static bool isOpenBuyShopPanel;
    public static bool isOpenPlayerDataPanel;
    public static bool isOpenLetterPanel;
    public static bool isOpenFamousQpanel;
    public static bool isOpenOtherPanel;
    public static bool isOpenTradeGuDPanel;
    //游戏是否暂停
    public static bool isGamePause;
    //NPC所属势力
    public static int NPCShiliIndex;
    //更新数据
    public static bool isUpdateKnowData;
    /// <summary>
    /// These update flags also start false and are not touched anywhere in this file.
    /// </summary>
    public static bool isUpdateHaoMenTrade;
    public static bool isUpdateDang;
    public static bool isUpdateBill;
    //当前操作船只的ID
    public static int ShipID_Go;
    //股东交易数据
    public static List<List<string>> TradeProp_GuDong;
    //当前交易数据
    public static List<string> TradeDataNow;
    //当前二代数据
    public static List<string> NormalData_Now;
    //当前名人数据
    public static List<string> FamousData_Now;
    //当前其他类数据
    public static List<string> OtherData_Now;
    //当前店铺界面点击的商品类别
    public static List<int> Shop_Class_ID_Click;
    //每日提示数据
    public static List<List<string>> TipShow;
    //当前在当铺中的物品ID
    public static List<int> DangPropID;
    //当前参加诗会的NPC账号ID
    public static List<string> NPCIDForMeet;
    //每个行船点的出发时间
    public static List<List<int>> ShipPointData_now;
    //股东交易时得到的所有同种商品
    public static List<List<int>> GoodsIDForClass;
    //个人数据
    public static List<string> PerData;
    /// <summary>
    /// initData builds this from the current file time followed by a random suffix. ReadData then
    /// replaces it with the a attribute of the save's a14 element when a save exists.
    /// </summary>
    public static string PlayeruserID;              //获取UserID
    public static int PlayerLvMax = 40;                   //玩家最高等级
    public static int XiShuaiXiaZhuMax = 100000;      //最大玩家洗刷下注金额
    /// <summary>
    /// initData copies this into PerData slot 8 as a string, so changing it only affects players
    /// who start without a save file.
    /// </summary>
    public static int XiShuaiNumMax = 20;             //最大玩家洗刷次数
    /// <summary>
    /// Kept as a string because initData stores it directly as PerData slot 16, with no conversion.
    /// </summary>
    public static string BuQiNumMax = "5";                 //最大玩家补缺次数
    //时间事件CD
    public static List<int> TimeEventsCD;
    /// <summary>
    /// initData creates this as { 600, TimeEventsCD[1] }, so it needs loadData to have run first.
    /// ReadData replaces both entries from the as and at attributes.
    /// </summary>
    public static List<int> TimeEventsCD_Now;
    //设置数据
    public static List<string> SetData;
    //市场交易CD
    public static int TimeCD_Market = 1;
    //添加关系值
    public static List<int> AddRelationForQuestion = new List<int> { 2, 2 };
    //店铺相关
    public static int ShopLvMax = 8;
    //每类物品的价格调节值
    public static List<int> Market_Data = new List<int> { 2, 2 };
    /// <summary>
    /// loadData fills this with four description strings.
    /// </summary>
    public static List<string> ShopInfoOther;
    //存档文件名
    public static string saveName = "BackS";
    //所有交易物数据
    public static List<List<string>> AllGoods;
    //股东交易船上已有的各类物品
    public static List<List<string>> PropHave;
    //股东交易船上已有的人物
    public static List<List<string>> NPCHave;
    //所有技能信息
    public static List<List<string>> AllSkill;
    //已学技能数据
    public static List<List<string>> Skill_now;
    //豪门交易
    public static List<List<string>> HaoMenTrade_now;
    /// <summary>
    /// Three levels deep: one block per family, each block a list of rows, each row a list of
    /// strings. The row layout is described where loadData fills the table.
    /// </summary>
    public static List<List<List<string>>> AllHaoMenData;
    //任务相关
    public static int TaskNumMaxDay = 10;
    /// <summary>
    /// loadData fills this with 11 rows of 6 strings; in each row the first string is a label and
    /// the rest are numbers stored as text.
    /// </summary>
    public static List<List<string>> AllTask;
    /// <summary>
    /// ReadData resets this and appends one six-string row per a10 element in the save.
    /// </summary>
    public static List<List<string>> TaskData_now;
    //所有诗会数据
    public static List<List<string>> AllMeet;
    //常规交易相关
    public static List<List<string>> AllShopData_Sell;
    public static List<List<string>> AllShopData_Tech;
    public static List<List<string>> ShopData_Sell_now;
    public static List<List<string>> ShopData_Tech_now;
    /// <summary>
    /// Thirteen plain ints, filled in loadData.
    /// </summary>
    public static List<int> AllShopData_Coins;
    public static List<string> ShopData_Coins_now;
    /// <summary>
    /// Fourteen ints filled in loadData. Entry 9 is matched against the class column of AllGoods to
    /// build DangPropID.
    /// </summary>
    public static List<int> AllShopData_Dang;
    public static List<string> ShopData_Dang_now;
    public static int DangNumMax = 10;
    public static List<List<string>> ShopGetCoinsTip;
    public static int ConisBillNumMax = 10;
    public static List<List<string>> CoinsBill_now;
    public static int DayCD = 7200;
    /// <summary>
    /// ReadData appends one four-string row per a3 element; initData only creates the list empty.
    /// </summary>
    public static List<List<string>> Dang_now;
    public static List<int> AllShopData_Ship;
    public static List<string> ShopData_Ship_now;
    /// <summary>
    /// Four rows of ten strings; several cells hold two numbers joined by '|'.
    /// </summary>
    public static List<List<string>> AllShip_Data;
    /// <summary>
    /// ReadData appends one row of 13 strings per a4 element; initData creates the list empty.
    /// </summary>
    public static List<List<string>> ShipHave_now;
    //每个管理者的信息数据
    public static List<List<string>> AllManagerData;
    //图纸数据
    public static List<List<string>> AllTuZhi_Data;
    //客栈数据
    public static List<List<int>> AllShopData_Hotel;
    /// <summary>
    /// Twelve strings, built in initData and overwritten slot by slot in ReadData, so the two must
    /// agree on the count.
    /// </summary>
    public static List<string> ShopData_Hotel_Now;
    //个人签到数据
    public static List<int> SignAwardData = new List<int> { 500, 2, 10 };
    public static int PerXiaZhu = 500;
    public static int PerMarketDays = 3;
    //学习知识数据
    public static List<List<string>> AllKnowData;
    /// <summary>
    /// Created empty in initData before FormulaData.CreatKnowData runs. ReadData resets it and
    /// appends one four-string row per a6 element.
    /// </summary>
    public static List<List<string>> KnowData_now;
    //强盗和保护者所具有的粮食数据
    public static List<List<string>> AllThief;
    //其余非交易npc数据
    public static List<List<string>> AllOtherNPC;
    //所有二代npc数据
    public static List<List<string>> AllNormalMan;
    //所有衙役数据
    public static List<List<string>> AllPolice;
    //所有商人数据
    public static List<List<string>> AllTrader;
    //所有名人数据
    public static List<List<string>> AllFamousNPC;
    //所有名人对话纪录
    public static List<List<string>> AllFamousNPCLog;
    //所有名人诗作纪录
    public static List<List<string>> AllFamousNPCLog_Act;
    //行船触发随机点
    public static List<List<string>> AllShipPoint;
    //所有物品类别名
    public static List<string> AllGoodsClassName;
    public static int UpateHaoMenTradeCD = 2;
    public static int SkillLvMax = 25;
    public static int KnowLvMax = 20;
    public static int KnowUpLvCost = 10;
    public static int KnowDaysInit = 5;
    /// <summary>
    /// initData sets three defaults: -1, 100 and 0. ReadData replaces them from the bu, bv and bw
    /// attributes, which must parse as ints.
    /// </summary>
    public static List<int> KnowEffctForGoods; //策略信息
                                                  //主线任务纪录
    public static List<int> EXPForAct; //当前结识关系添加值（主线用）
                                       //曲库相关
    public static List<string> XiShuaiName; //曲库题目
                                             //玩家技能对话数据
    public static List<List<List<string>>> skillLogPlayer;
    //商人技能对话数据
    public static List<List<List<string>>> skillLogTrader;
    //名人交易数据
    public static List<List<int>> TraderOutForLv;
    /// <summary>
    /// Unity calls Awake before Start. LGSDKCore.Init takes a success callback and a failure
    /// callback. Both only write a log line, and Start does not wait for either, so loading carries
    /// on whatever the outcome.
    /// </summary>
    private void Awake()
    {
        LGSDKCore.Init((LGInitSuccessInfo lgInitSuccessInfo) =>
        {
            // The success callback logs the four identifiers reported in LGInitSuccessInfo, joined
            // into one string.
            Log.D("deviceID = " + lgInitSuccessInfo.DeviceID + "--installID = " + lgInitSuccessInfo.InstallID
                + "--ssID = " + lgInitSuccessInfo.SsID + "--userUniqueID=" + lgInitSuccessInfo.UserUniqueID);
        },

        (int errorCode, string errorMessage) =>
        {
            // The failure callback logs the error code and message through string.Format.
            Log.D(string.Format("Init Fail errCode = {0}, errMessage = {1}", errorCode, errorMessage));
        });
    }

    // Use this for initialization
    void Start()
    {
        // The order matters. loadData must come before initData, which reads its tables (AllSkill,
        // TimeEventsCD, AllShopData_Sell and more). initData must come before ReadData, which
        // overwrites initData's lists by index.
        AppSet();
        loadData();
        initData();
        // ReadData also decides isFirstStart, which SwitchSence reads, so the scene choice depends
        // on this call having finished first.
        ReadData();
        // Invoke finds the method by its string name after one second. If SwitchSence is renamed
        // without updating this string, no scene loads and nothing fails at compile time.
        Invoke("SwitchSence", 1f);
    }

    //基础设置
    private void AppSet()
    {
        // Asks Unity to render at 60 frames per second.
        Application.targetFrameRate = 60;
    }

    /// <summary>
    /// Builds every fixed game table. Rows are mostly lists of strings in which numbers are stored
    /// as text and parsed where they are used. Some cells pack two numbers as "a|b". Tables refer
    /// to one another by position: the second column of AllShopData_Sell and AllShopData_Tech holds
    /// the row's own index, and the third column of AllGoods holds a class number from 0 to 8.
    /// </summary>
    private void loadData()
    {
        // Two ints. initData copies the second one (18000) into TimeEventsCD_Now[1] as its
        // starting value.
        TimeEventsCD = new List<int>{

            36000,   //小游戏出现时间间隔
            18000    //狂欢诗会出现时间间隔
        };


        //初始化财产数据
        AllShopData_Sell = new List<List<string>>{
         new List<string>{ "粮铺","0","100|2","100|2","2","10","10","0","80","1","100","1200","出售各类粮食" },
         new List<string>{ "鱼行","1","200|2","150|2","2","10","10","1","80","2","500","1200","出售各类鱼虾" },
         new List<string>{ "肉铺","2","800|4","400|2","2","8","8","2","75","5","20000","1200","出售各类肉食" },
         new List<string>{ "茶坊","3","6400|10","1800|2","2","8","8","3","65","13","800000","1200","出售各类茶饼" },
         new List<string>{ "布行","4","8800|10","2400|1","4","6","6","4","60","15","1200000","1200","出售各类布匹" },
         new List<string>{ "盐号","5","18400|14","4900|1","4","6","6","5","55","21","4000000","1200","出售各类食盐" },
         new List<string>{ "胭脂铺","6","31600|18","8500|1","2","4","4","6","45","27","7000000","1200","出售各类女子妆容用品" },
         new List<string>{ "香料铺","7","42400|20","15000|1","2","4","4","7","40","35","9000000","1200","出售各类香料" }
        };

        //初始化技术数据
        AllShopData_Tech = new List<List<string>>{
         new List<string>{ "瓦肆","0","400|4","250|2","4","2|2","表演","8","75","3","3000","1800","表演各种杂戏皮影" },
         new List<string>{ "酒肆","1","4400|8","1300|2","4","2|2","食谱","9","65","11","400000","1800","出售各类菜肴美酒" },
         new List<string>{ "裁缝铺","2","14800|12","3900|2","4","2|2","版式","10","55","19","3000000","1800","缝制各类衣服" },
         new List<string>{ "医馆","3","26800|16","7200|2","4","2|2","药方","11","50","25","6000000","1800","研制药方，治病救人" },
         new List<string>{ "工匠铺","4","36800|18","10000|1","2","2|2","图纸","12","45","30","8000000","1800","制作各类器具" },
         new List<string>{ "定窑","5","60000|20","20000|1","2","2|2","烧制工艺","13","40","40","10000000","1800","烧制各类瓷器" }
        };

        //初始化银号数据
        AllShopData_Coins = new List<int>{
         4000,2350,4,5,15,60,17,2000000,72000,0,12,2,5
        };

        //初始化客栈数据
        AllShopData_Hotel = new List<List<int>>{
         new List<int>{ 1200,600,2,2,14,70,7,100000,1800,1,6,1,2 },
         new List<int>{ 1,500,8,20,2 },
         new List<int>{ 2,1000,8,30,2 },
         new List<int>{ 3,2000,8,40,4 },
         new List<int>{ 4,3000,8,50,4 },
         new List<int>{ 5,4000,8,60,6 },
         new List<int>{ 6,5000,8,70,6 },
         new List<int>{ 7,6000,8,80,8 },
         new List<int>{ 8,8000,8,90,8 }
        };

        //初始化船坞数据
        AllShopData_Ship = new List<int>{
         8500,4000,4,1,17,50,23,5000000,2,16,2
        };

        //初始化当铺数据
        AllShopData_Dang = new List<int>{
         1400,8500,4,5,16,70,9,200000,72000,8,3,8,2,5
        };

        // Four description strings with no index column; any reader must select them by position.
        ShopInfoOther = new List<string>{
         "经营借贷生意", "过往旅客住宿生意", "建造和升级商船", "经营典当生意"
        };

        //初始化技能数据
        AllSkill = new List<List<string>>{
         new List<string>{ "胡搅蛮缠","100", "5","200","1","10","1" },
         new List<string>{ "动之以情","120","10","400","2","10","1" },
         new List<string>{ "威逼利诱","140","15","800","3","10","1" },
         new List<string>{ "欲擒故纵","160","20","1600","5","10","1" }
        };
        //技能对话数据
        skillLogPlayer = new List<List<List<string>>>{
            new List<List<string>>{
                // skillLogPlayer has two groups. Each group has four phrase lists, the same count
                // as the four rows of AllSkill, and each list holds five alternative phrases.
                new List<string>{"你这货品的品相一般，便宜点吧！","这品相除了我怕是没人愿意收了！","这品相在京城怕是仍大街上都没人捡！", "就这品相，昨天城墙下有人扔了一马车！","你这东西都坏掉了，还拿出来卖呀！"},
                new List<string>{"大老远的来京城也不容易，便宜卖我吧！","我看到你就觉得亲切，老板便宜点吧！","都是生意人，大家都要赚钱养家，便宜点吧！", "京城生意不是那么好做的，我收是看你可怜！","你来我往，交个朋友，多条朋友多条路！"},
                new List<string>{"你便宜点，我可以多买点，薄利多销嘛！","你今天要是不卖我，诺大个京城没人敢收！","今天你便宜卖我，下次给你介绍个大主顾！", "今天不卖我，信不信我让你出不了城门！","若不便宜卖我，往后你在京城的生意就不好做了！"},
                new List<string>{"你不便宜卖，那我真可走了！","这价格，我还不如去买隔壁王老二的！","既然如此，那就没什么好谈的了！", "不便宜点的话，那您请便吧！","真是执拗，本公子我不买了还不行嘛！"}
            },
            new List<List<string>>{
                new List<string>{"就这品相在京城可是找不出第二家了！","我这可是皇家御用的东西，价格自然要高！","一看你就不懂，这种品相可是其他家没法比的！", "我这东西可都是豪门世家专供的，品相一流！","昨天刚给京城王家送去一批，一般人可用不上这品相的！"},
                new List<string>{"都是生意人，都要养家户口，再涨一点吧！","交个朋友，多条朋友多条路，这价格不能再低了！","大老远来趟京城，总不能空手回去吧！", "京城生意不好做，互相照顾则个！","咱俩一见如故，这价格就在涨一点吧！"},
                new List<string>{"今儿不买我的，这京城没人敢卖给你！","今儿要是不买我货，往后别想来京城做生意","今儿要是不买，让你出不了城门！", "今儿高价买我的，下次我便宜卖你如何？","你这高价买我的，定能高价卖出去！"},
                new List<string>{"你不买，那我可真要走了！","也罢，乡下人没见识，不卖与你也罢！","罢了罢了，我去卖与王相公去了！", "你这厮真执拗，我不卖了还不成！","走了走了，我扔了都不卖与你了！"}
            }
        };
        //所有物品数据
        AllGoods = new List<List<string>>{
         new List<string>{"粟米","20","0"},
         new List<string>{"小麦","40","0"},
         new List<string>{"稻米","60","0"},
         new List<string>{"黄豆","80","0"},
         new List<string>{"咸鱼","60","1"},
         new List<string>{"熏鱼","80","1"},
         new List<string>{"鲜鱼","100","1"},
         new List<string>{"甲鱼","120","1"},
         new List<string>{"兔肉","100","2"},
         new List<string>{"猪肉","140","2"},
         new List<string>{"羊肉","180","2"},
         new List<string>{"鹿肉","220","2"},
         new List<string>{"绿芽","180","3"},
         new List<string>{"先春","220","3"},
         new List<string>{"玉津","260","3"},
         new List<string>{"仙芝","300","3"},
         new List<string>{"麻布","400","4"},
         new List<string>{"棉布","500","4"},
         new List<string>{"素罗","600","4"},
         new List<string>{"蜀锦","800","4"},
         new List<string>{"海盐","700","5"},
         new List<string>{"井盐","800","5"},
         new List<string>{"山盐","900","5"},
         new List<string>{"池盐","1000","5"},
         new List<string>{"铅粉","1200","6"},
         new List<string>{"螺黛","1600","6"},
         new List<string>{"胭脂","2000","6"},
         new List<string>{"花露","2400","6"},
         new List<string>{"檀香","2000","7"},
         new List<string>{"沉香","2500","7"},
         new List<string>{"麝香","3000","7"},
         new List<string>{"龙涎","3500","7"},
         new List<string>{"银钿","10000","8"},
         new List<string>{"琉璃指环","15000","8"},
         new List<string>{"金钗","20000","8"},
         new List<string>{"玉佩","25000","8"},
         new List<string>{"玉镯","30000","8"},
         new List<string>{"字画","40000","8"}
        };
        //随机普通NPC数据
        AllNormalMan = new List<List<string>>{
         new List<string>{"张三","1", "公子可否代我写封书信与家中？"},
         new List<string>{"王五","1","null" },
         new List<string>{"李四","1", "公子可否代我写封书信与家中？"},
         new List<string>{"三娘","0", "公子可否代我写封书信与娘家？"},
         new List<string>{"李氏","0", "公子可否代我写封书信与娘家？"},
         new List<string>{"二娘","0","null" },
         new List<string>{"水娃","0","null"},
         new List<string>{"灵妮","1","null"}
        };
        //主线、支线其他NPC数据
        AllOtherNPC = new List<List<string>>{
         new List<string>{"杨员外","0","京城富商"},
         new List<string>{"杨苏苏","0","杨员外之女"},
         new List<string>{"紫儿","0","杨苏苏贴身丫鬟"},
         new List<string>{"胖和尚","0","胖和尚···"},
         new List<string>{"瘦和尚","0","瘦和尚···"},
         new List<string>{"游方道士","0","游方道士···"},
         new List<string>{"染坊老板","0","绣娘父亲···"},
         new List<string>{"染坊老板娘","0","绣娘母亲···"},
         new List<string>{"绣娘","0","普通姑娘···"},
         new List<string>{"慕婉儿（男装）","0","落难高官之女，女扮男装"},
         new List<string>{"女侠客","0","江湖杀手"},
         new List<string>{"安焘","0","断案高手"},
         new List<string>{"王韶","0","游侠将军"},
         new List<string>{"米沛","0","书画家"}
        };
        //强盗和保护者数据
        AllThief = new List<List<string>>{
         new List<string>{"胖山贼"},
         new List<string>{"瘦山贼"}
        };
        //衙役数据
        AllPolice = new List<List<string>>{
         new List<string>{"差役","200","0"}
        };
        //商人数据
        AllTrader = new List<List<string>>{
         new List<string>{"粮食商人","5","20","0"},
         new List<string>{"鱼行商人","5","25","1"},
         new List<string>{"肉市商人","5","30","2"},
         new List<string>{"茶叶商人","5","35","3"},
         new List<string>{"布匹商人","5","40","4"},
         new List<string>{"盐号商人","5","45","5"},
         new List<string>{"胭脂商人","5","50","6"},
         new List<string>{"香料商人","5","55","7"},
         new List<string>{"古董商人","1","60","8"}
        };
        //商人种类对应
        TraderOutForLv = new List<List<int>>{
            new List<int>{1,3,6,10},
            new List<int>{2,4,7,11},
            new List<int>{5,8,12,14},
            new List<int>{13,16,17,19},
            new List<int>{15,18,20,24},
            new List<int>{21,23,25,30},
            new List<int>{27,29,31,33},
            new List<int>{35,36,37,38},
            new List<int>{9,9,9,9,9,9}
        };
        //所有名人数据
        AllFamousNPC = new List<List<string>>{
         new List<string>{"沈括","1","0","50|50|50","（宋代著名科学家）"},
         new List<string>{"周邦彦","1","0","50|50|50","（宋代著名音乐家、词人）"},
         new List<string>{"苏小妹","0","0","50|50|50","（苏轼之妹，才女）"},
         new List<string>{"蔡京","1","1","45|45|55","（宋代奸臣，六贼之首）"},
         new List<string>{"曾布","1","1","55|45|45","（王安石变法重要支持者）"},
         new List<string>{"苏轼","1","1","45|55|45","（宋代著名文学家、书法家）"},
         new List<string>{"李师师","0","1","45|55|45","（宋代著名歌姬）"},
         new List<string>{"王安礼","1","1","55|45|45","（宋代大臣，王安石胞弟）"},
         new List<string>{"欧阳修","1","1","45|55|45","（宋代政治家、文学家）"},
         new List<string>{"王安石","1","1","55|45|45","（宋代政治家、改革家）"},
         new List<string>{"宝安公主","0","1","45|55|45","（宋英宗之女，后改封蜀国长公主）"}
        };
        //所有诗会数据
        AllMeet = new List<List<string>>{
         new List<string> {"湖园诗会","10","3","4"},
         new List<string> {"丛春园诗会","50","5","6"},
         new List<string> {"文昌阁诗会","100","7","8"},
         new List<string> {"龙亭诗会","200","9","10"}
        };
        //每种NPC的问候对话数据
        AllFamousNPCLog = new List<List<string>>{
         new List<string>{ "早闻兄台大名，今日得见，幸会！",
         "早闻兄台大名，今日得见，幸会！",
         "早闻兄台大名，今日得见，幸会！"},

         new List<string>{ "早闻兄台大名，今日得见，幸会！",
         "早闻兄台大名，今日得见，幸会！",
         "早闻兄台大名，今日得见，幸会！"},

         new List<string>{ "早闻兄台大名，今日得见，幸会！",
         "早闻兄台大名，今日得见，幸会！",
         "早闻兄台大名，今日得见，幸会！"},

         new List<string>{ "公子难得闲暇之余来这诗会一聚！",
         "素闻公子博学多才，今日讨教讨教！",
         "公子最近这京城生意做的风生水起嘛！"},

         new List<string>{ "公子近日在京城之名颇盛啊！",
         "不曾料到，这诗会上得见公子啊！",
         "公子近日有何新论或者大作否？"},

         new List<string>{ "难得一见，今日借这诗会好好相谈一番！",
         "听闻公子博闻强记，今定当讨教一番！",
         "公子对这诗会之事也是如此喜好！"},

         new List<string>{ "不知公子驾到，不曾远迎，多多恕罪！",
         "久闻公子乃少有的才子，今日相见便是缘分！",
         "公子驾到，这诗会也更有趣了呢！"},

         new List<string>{ "公子近日可谓是是名噪京城啊！",
         "得见公子，三生有幸，在下有礼了！",
         "近日听闻公子许多传奇之事！"},

         new List<string>{ "这盛会得遇小友，不胜荣幸啊！",
         "素闻小友颇多惊世之作，今日当讨教一番！",
         "这盛会得见小友，幸会幸会！"},

         new List<string>{ "小友近日可是这京城的风云人物！",
         "素闻小友颇多新奇之事，今日讨教了！",
         "今日诗会得见小友，也算是不虚此行！"},

         new List<string>{ "素闻公子大才，本宫今日倒想讨教讨教！",
         "宫中可是难得遇到如公子这般有趣的人儿！",
         "早知公子会来，本宫定然早早等候！"},
        };
        //每种NPC的对话数据（越亲密）
        AllFamousNPCLog_Act = new List<List<string>> {
            //沈括
            new List<string>{ "兄台真乃博古通今！|兄台所言，不敢苟同！",
         "兄台出口成章，意境深远！|词句不通，简直附庸风雅！",
         "你我志趣相投，实属难得！|哼！阿谀附和，俗人一个！"},

         //周邦彦
         new List<string>{ "兄台真乃博古通今！|兄台所言，不敢苟同！",
         "兄台出口成章，意境深远！|词句不通，简直附庸风雅！",
         "你我志趣相投，实属难得！|哼！阿谀附和，俗人一个！"},

         //苏小妹
         new List<string>{ "兄台真乃博古通今！|兄台所言，不敢苟同！",
         "兄台出口成章，意境深远！|词句不通，简直附庸风雅！",
         "你我志趣相投，实属难得！|哼！阿谀附和，俗人一个！"},

         //蔡京
         new List<string>{ "公子所述，在下从未听闻，豁然开朗！|公子对古今之论，有些浅显了！",
         "公子出口便是佳作，在下自愧不如！|这词句实乃泛泛之作，毫无妙处！",
         "公子与我志趣如此相投，实乃缘分啊！|哼！又是一个只会阿谀逢迎的俗人！"},

         //曾布
         new List<string>{ "公子之见识非我辈所能及也！|公子之论，在下不敢苟同！",
         "好诗！真乃百年难得的好诗！|在下觉得公子这诗似是平庸了些！",
         "公子见识与我等一般，实在难得！|公子过于曲意奉迎了，不是君子所为！"},

         //苏轼
         new List<string>{ "公子年纪轻轻便有如此见识，在下佩服！|公子所述颇多谬误之处，读书要读透！",
         "如此轻易便得妙句，公子之才甚高！|尽是些强说愁的泛泛之词！",
         "与君相谈，可抒我胸中之志啊！|吾不喜随口附和之人，公子好自为之！"},

         //李师师
         new List<string>{ "听公子讲古今之事，真是有趣！|妾身一介歌姬，对古今之事兴致寥寥！",
         "公子出口成章，真是难得的才子！|公子跟那帮酸书生倒是没啥不同！",
         "公子如此谦虚，颇有君子之风！|公子如此附和与我，怕是有什么不轨心思！"},

         //王安礼
         new List<string>{ "公子博闻强记，在下佩服！|公子读书过于杂了，还是多读圣贤书为好！",
         "用辞巧妙，意境深远，好诗！|辞藻华丽，却是索然无味！",
         "你我志趣相投，今日一见便是缘分！|公子为何一味附和他人？何不各抒己见？"},

         //欧阳修
         new List<string>{ "小友博学多闻，实属难得！|小友所谈多是谬误之词，不敢苟同！",
         "好诗！好诗！小友有大才！|过于追求意境，辞藻显得平庸了！",
         "小友年纪轻轻竟与我有相同见识！|小友自己应有所悟，而非一味附和！"},

         //王安石
         new List<string>{ "郎君果然是饱读史书，见识匪浅！|简直一派胡言，郎君少读野史为妙！",
         "郎君出口成诗，颇有快才！|堆砌辞藻，毫无新意！",
         "郎君与我志趣颇为相投啊！|年纪轻轻阿谀奉承，实属不该！"},

         //宝安公主
         new List<string>{ "公子真是博古通今，无所不知！|公子所言，本宫不甚了解！",
         "公子出口成作，意境深远！|公子所作似与今日之景毫无关系！",
         "公子真乃志同道合之人！|公子过于迎合他人，非君子之风！"}
        };
        //每种NPC的店铺对话数据（好感度）
        skillLogTrader = new List<List<List<string>>>{
            new List<List<string>>{
                // skillLogTrader also has two groups. Each group has nine phrase lists, one per
                // row of AllTrader in the same order (grain, fish, meat, tea, cloth, salt, rouge,
                // spice, antiques), and each list holds four phrases.
                new List<string>{"公子说笑了，这粮食品相可是一流！","都是生意人，也不能亏本卖了不是！","我这粮食定是不难卖，公子别为难我了！", "公子莫走，我们再商量一下嘛！"},
                new List<string>{"这怎么说的，这鱼货品相一向上乘！","小本生意，客观多多担待！","公子这是难为我这小本生意人！", "公子莫急，价格我们再商量一二！"},
                new List<string>{"你这厮竟胡扯，我这肉可是肥的很！","不是不跟你讲情面，实在是亏不起！","公子何苦为难我一小小屠户！", "公子且慢，价格好商量！"},
                new List<string>{"这茶都是今年的新茶，品质上乘！","咱家也是要吃饭的，亏本买卖定是不做！","咱家是小本生意，公子让我为难了！", "公子留步，这价格我们在商量一二！"},
                new List<string>{"这布匹可都是自江南和蜀地运来，怎会差！","讲情面就要饿肚子，咱也是没办法！","小人这布匹也是咱一家人生计，公子难为我了！", "公子莫走，容我盘算一二！"},
                new List<string>{"这都是上等的好盐，怎会如你所说！","我也想卖与公子，价格却是太低了！","这官盐本就没啥利润，公子莫要为难我了！", "公子且慢，价格好商量嘛！"},
                new List<string>{"这胭脂在京城深受各大世家后院的喜爱！","公子一看就是面善之人，照顾咱生意则个！","奴家一妇道人家生计不易，公子莫难为我！", "公子别急，我们且商量一二！"},
                new List<string>{"公子说笑了，这可是西域上等香料！","从西域远道而来不易，和价格不能再低了！","西域抵京一道凶险，公子可怜一下小女子吧！", "公子且慢，容我考虑一二！"},
                new List<string>{"公子说笑了，这宝贝品相可是一流！","都是生意人，也不能亏本卖了不是！","公子这是难为我这小本生意人！", "公子莫走，我们再商量一下嘛！"},
            },
            new List<List<string>>{
                new List<string>{"公子这粮食品相与旁人也无多大差别嘛！","看您书生经商不易，但这价格着实贵了！","小的就靠这生意讨口饭吃，公子休要为难！", "公子莫走，我们再商量一下嘛！"},
                new List<string>{"公子说笑了，这鱼货只是一般品相而已！","您这价格，小的真的买不起！","渔家生活不易，公子莫要为难小的！", "公子莫急，价格我们再商量一二！"},
                new List<string>{"公子不愧读书人，普通肉食也能说的天花乱坠！","我就一粗人，我只知生意咱不能亏本！","一家老小全靠小的养活，公子难为我了！", "公子且慢，价格好商量！"},
                new List<string>{"我家世代种茶，品相如何一眼便知！","公子一看就是好人，但这从商就是要逐利嘛！","如此我便无利可图，公子难为我了！", "公子留步，这价格我们在商量一二！"},
                new List<string>{"好的布匹我也见过，公子这品相一般而已！","处处讲情面，我这荷包恐早就空了！","公子这价格在下定是要亏钱的！", "公子莫走，容我盘算一二！"},
                new List<string>{"咱家世代盐商，品相时好时坏咱心知肚明！","一码归一码，公子不必多说了！","公子莫要为难，价格且再商量一番！", "公子且慢，价格好商量嘛！"},
                new List<string>{"奴家从小就泡在脂粉堆里，岂看不出好坏！","公子这价格奴家着实买不起！","奴家一家老小全靠这小本生意，公子休要为难！", "公子别急，我们且商量一二！"},
                new List<string>{"公子这香料比起我们西域的那可是差远了！","这价格远高出我们西域，恐难接受！","公子莫要为难我一异邦女子！", "公子且慢，容我考虑一二！"},
                new List<string>{"公子说笑了，您这宝贝品相一般嘛！","公子这价格，小的没得利钱可赚呀！","公子为难在下了，价格我们再商量如何？", "公子莫走，我们再商量一下嘛！"}
            }
        };
        //所有物品类别名
        AllGoodsClassName = new List<string>{
         "粮市","鱼市","肉市","茶市","布市","盐市","脂粉","香料","金石"
        };

        //初始化豪门交易会所有数据
        AllHaoMenData = new List<List<List<string>>>{
            //沈括
            new List<List<string>>{
                // Each family block has this layout. Row 0 is the family name. Row 1 holds one or
                // two indexes into AllFamousNPC for that family's figures; 苏家, for example, lists
                // 2 and 5, which are 苏小妹 and 苏轼. Rows 2 to 9 each start with "0" to "7" followed
                // by five numbers. The blocks do not follow AllFamousNPC's order (曾家 comes before
                // 蔡家), so row 1 is what links a block to a figure.
                new List<string>{ "沈家" },
                new List<string>{ "0" },
                new List<string>{ "0","200","300","25","50","10"},
                new List<string>{ "1","200","300","25","50","20"},
                new List<string>{ "2","150","250","20","40","30"},
                new List<string>{ "3","150","250","20","40","40"},
                new List<string>{ "4","100","200","15","30","50"},
                new List<string>{ "5","100","200","15","30","60"},
                new List<string>{ "6","50","150","10","20","70"},
                new List<string>{ "7","50","150","10","20","80"}
            },
            //周邦彦
            new List<List<string>>{
                new List<string>{ "周家" },
                new List<string>{ "1" },
                new List<string>{ "0","250","350","30","60","20"},
                new List<string>{ "1","250","350","30","60","30"},
                new List<string>{ "2","200","300","25","50","40"},
                new List<string>{ "3","200","300","25","50","50"},
                new List<string>{ "4","150","250","20","40","60"},
                new List<string>{ "5","150","250","20","40","70"},
                new List<string>{ "6","100","200","15","30","80"},
                new List<string>{ "7","100","200","15","30","90"}
            },
            //苏小妹
            new List<List<string>>{
                new List<string>{ "苏家" },
                new List<string>{ "2","5"},
                new List<string>{ "0","300","400","35","70","30"},
                new List<string>{ "1","300","400","35","70","40"},
                new List<string>{ "2","250","350","30","60","50"},
                new List<string>{ "3","250","350","30","60","60"},
                new List<string>{ "4","200","300","25","50","70"},
                new List<string>{ "5","200","300","25","50","80"},
                new List<string>{ "6","150","250","20","40","90"},
                new List<string>{ "7","150","250","20","40","100"},
            },
            //曾布
            new List<List<string>>{
                new List<string>{ "曾家" },
                new List<string>{ "4" },
                new List<string>{ "0","350","450","40","80","40"},
                new List<string>{ "1","350","450","40","80","50"},
                new List<string>{ "2","300","400","35","70","60"},
                new List<string>{ "3","300","400","35","70","70"},
                new List<string>{ "4","250","350","30","60","80"},
                new List<string>{ "5","250","350","30","60","90"},
                new List<string>{ "6","200","300","25","50","100"},
                new List<string>{ "7","200","300","25","50","110"}
            },
            //蔡京
            new List<List<string>>{
                new List<string>{ "蔡家" },
                new List<string>{ "3" },
                new List<string>{ "0","400","500","45","90","50"},
                new List<string>{ "1","400","500","45","90","60"},
                new List<string>{ "2","350","450","40","80","70"},
                new List<string>{ "3","350","450","40","80","80"},
                new List<string>{ "4","300","400","35","70","90"},
                new List<string>{ "5","300","400","35","70","100"},
                new List<string>{ "6","250","350","30","60","110"},
                new List<string>{ "7","250","350","30","60","120"}
            },
            //欧阳修
            new List<List<string>>{
                new List<string>{ "欧阳家" },
                new List<string>{ "8" },
                new List<string>{ "0","450","550","50","100","60"},
                new List<string>{ "1","450","550","50","100","70"},
                new List<string>{ "2","400","500","45","90","80"},
                new List<string>{ "3","400","500","45","90","90"},
                new List<string>{ "4","350","450","40","80","100"},
                new List<string>{ "5","350","450","40","80","110"},
                new List<string>{ "6","300","400","35","70","120"},
                new List<string>{ "7","300","400","35","70","130"}
            },
            //王安石
            new List<List<string>>{
                new List<string>{ "王家" },
                new List<string>{ "7","9"},
                new List<string>{ "0","500","600","55","110","70"},
                new List<string>{ "1","500","600","55","110","80"},
                new List<string>{ "2","450","550","50","100","90"},
                new List<string>{ "3","450","550","50","100","100"},
                new List<string>{ "4","400","500","45","90","110"},
                new List<string>{ "5","400","500","45","90","120"},
                new List<string>{ "6","350","450","40","80","130"},
                new List<string>{ "7","350","450","40","80","140"}
            },
            //宝安公主
            new List<List<string>>{
                new List<string>{ "皇家" },
                new List<string>{ "10"},
                new List<string>{ "0","550","650","60","120","80"},
                new List<string>{ "1","550","650","60","120","90"},
                new List<string>{ "2","500","600","55","110","100"},
                new List<string>{ "3","500","600","55","110","110"},
                new List<string>{ "4","450","550","50","100","120"},
                new List<string>{ "5","450","550","50","100","130"},
                new List<string>{ "6","400","500","45","90","140"},
                new List<string>{ "7","400","500","45","90","150"}
            }
        };

        //初始化师徒任务数据
        AllTask = new List<List<string>>{
            new List<string>{ "购买店铺","1","0","200","1","200" },
            new List<string>{ "升级店铺","1","0","200","1","200" },
            new List<string>{ "招募伙计","1","0","100","1","200" },
            new List<string>{ "升级预知","1","0","100","1","200" },
            new List<string>{ "升级技能","1","0","100","1","200" },
            new List<string>{ "参加诗会","2","0","100","1","200" },
            new List<string>{ "组织集市","1","0","100","1","200" },
            new List<string>{ "参与斗蟋蟀","4","0","100","1","200" },
            new List<string>{ "与豪门做生意","2","1","100","1","200" },
            new List<string>{ "街头出售物品","2","1","100","1","200" },
            new List<string>{ "街头购买物品","2","1","100","1","200" }
        };

        // Eighteen manager rows of a name and a number. The first fourteen follow AllShopData_Sell
        // (8) and AllShopData_Tech (6) in order; the last four are inn, bank, pawnshop and
        // shipyard.
        AllManagerData = new List<List<string>>{
            new List<string>{ "粮铺掌柜","160" },
            new List<string>{ "鱼行掌柜","150" },
            new List<string>{ "肉铺掌柜","145" },
            new List<string>{ "茶坊掌柜","140" },
            new List<string>{ "布行掌柜","135" },
            new List<string>{ "盐号掌柜","130" },
            new List<string>{ "胭脂铺掌柜","125" },
            new List<string>{ "香料铺掌柜","120" },
            new List<string>{ "瓦肆掌柜","130" },
            new List<string>{ "酒肆掌柜","130" },
            new List<string>{ "裁缝铺掌柜","125" },
            new List<string>{ "医馆掌柜","125" },
            new List<string>{ "工匠铺掌柜","120" },
            new List<string>{ "定窑掌柜","120" },
            new List<string>{ "客栈掌柜","130" },
            new List<string>{ "银号掌柜","150" },
            new List<string>{ "当铺掌柜","140" },
            new List<string>{ "船坞掌柜","150" }
        };

        //图纸数据
        AllTuZhi_Data = new List<List<string>>{
            new List<string>{ "小唱","1","10|2","0","40","1","8","0"},
            new List<string>{ "影戏","1","12|2","0","60","2","8","0"},
            new List<string>{ "舞旋","1","14|2","0","80","3","8","0"},
            new List<string>{ "相扑","1","16|2","0","100","4","8","0"},
            new List<string>{ "民谣","0","20|4","8","1","5","8","0"},
            new List<string>{ "说唱","0","24|4","10","1","6","8","0"},
            new List<string>{ "流行","0","28|4","12","2","7","8","0"},
            new List<string>{ "摇滚","0","32|4","14","2","8","8","0"},
            new List<string>{ "田螺羹","1","16|2","0","200","1","8","1"},
            new List<string>{ "石髓饭","1","18|2","0","300","2","8","1"},

            new List<string>{ "炸灌肺","1","20|4","0","400","3","8","1" },
            new List<string>{ "煎鹌子","1","22|4","0","500","4","8","1" },
            new List<string>{ "东坡焖肉","0","30|6","12","2","5","8","1" },
            new List<string>{ "果木烤鸭","0","34|6","14","3","6","8","1" },
            new List<string>{ "麻辣火锅","0","38|8","18","4","7","8","1" },
            new List<string>{ "蒸馏白酒","0","42|8","22","5","8","8","1" },
            new List<string>{ "襦裙","1","26|4","0","600","1","8","2" },
            new List<string>{ "襕衫","1","30|4","0","800","2","8","2" },
            new List<string>{ "黄裳","1","34|6","0","1000","3","8","2" },
            new List<string>{ "直裰","1","38|6","0","1200","4","8","2" },
            new List<string>{ "新式襦裙","0","50|8","16","3","5","8","2" },
            new List<string>{ "新式襕衫","0","55|8","20","4","6","8","2" },
            new List<string>{ "新式黄裳","0","60|10","24","5","7","8","2" },
            new List<string>{ "新式直裰","0","65|10","28","6","8","8","2" },
            new List<string>{ "解表剂","1","40|6","0","1300","1","8","3" },
            new List<string>{ "理气剂","1","45|6","0","1400","2","8","3" },
            new List<string>{ "祛风剂","1","50|8","0","1500","3","8","3" },
            new List<string>{ "驱虫剂","1","55|8","0","1600","4","8","3" },
            new List<string>{ "抗生素","0","70|10","20","4","5","8","3" },
            new List<string>{ "止痛药","0","80|10","25","5","6","8","3" },
            new List<string>{ "麻醉剂","0","90|12","30","6","7","8","3" },
            new List<string>{ "天花疫苗","0","100|12","35","7","8","8","3" },
            new List<string>{ "旧式农具","1","60|8","0","2000","1","8","4" },
            new List<string>{ "旧式家具","1","80|10","0","2500","2","8","4" },
            new List<string>{ "旧式织机","1","100|12","0","3000","3","8","4" },
            new List<string>{ "旧式马车","1","200|15","0","4000","4","8","4" },
            new List<string>{ "新式农具","0","250|20","24","5","5","8","4" },
            new List<string>{ "新式家具","0","300|30","30","6","6","8","4" },
            new List<string>{ "新式织机","0","400|40","36","7","7","8","4" },
            new List<string>{ "新式马车","0","500|50","42","8","8","8","4" },
            new List<string>{ "莲纹盘","1","150|15","0","6000","1","8","5" },
            new List<string>{ "鹧鸪斑盌","1","200|20","0","8000","2","8","5" },
            new List<string>{ "花卉纹碗","1","250|25","0","10000","3","8","5" },
            new List<string>{ "刻花执壶","1","300|30","0","12000","4","8","5" },

            new List<string>{ "青花梅瓶","0","400|40","28","6","5","8","5" },
            new List<string>{ "青花盖罐","0","500|50","36","7","6","8","5" },
            new List<string>{ "斗彩图罐","0","600|60","44","8","7","8","5" },
            new List<string>{ "珐琅彩瓶","0","700|70","52","9","8","8","5" }
        };

        //初始化船只数据
        AllShip_Data = new List<List<string>>{
         new List<string>{"-运粮茶船-","1","1500000","100","4","1","200000","8","1000|500","0|3"},
         new List<string>{"-运鱼肉船-","2","2000000","160","4","1","300000","8","1000|500","1|2"},
         new List<string>{"-运布盐船-","4","4000000","220","4","1","600000","8","1000|500","4|5"},
         new List<string>{"-运香脂船-","6","6000000","280","4","1","900000","8","1000|500","6|7"}
        };

        // Each ship point row holds a name, one number, and then eight "low|high" ranges from
        // index 2 onwards. initData turns each range into one randomized value in
        // ShipPointData_now.
        AllShipPoint = new List<List<string>>{
            new List<string>{"洛阳","20","140|180","120|150","120|150","140|180","120|150","70|90","50|80","60|90"},
            new List<string>{"苏州","50","60|90","60|90","140|180","50|80","50|80","140|180","140|180","140|180"},
            new List<string>{"青州","80","120|150","140|180","50|80","70|90","70|90","60|90","60|90","130|170"},
            new List<string>{"福州","100","70|90","50|80","70|90","60|90","140|180","50|80","120|150","50|80"},
            new List<string>{"巴蜀","150","50|80","70|90","60|90","120|150","60|90","120|150","130|170","120|150"}
        };

        //每日提示数据
        AllKnowData = new List<List<string>>{
            //粮市
            new List<string>{
                "0","30","50","10","20","多地粮食丰收，京城粮价暴跌！"
            },
            new List<string>{
                "0","40","60","10","20","大批粮食运抵京城，粮价格大跌！"
            },
            new List<string>{
                "0","50","70","10","20","五大粮行齐清仓，粮食价格下跌！"
            },
            new List<string>{
                "0","150","170","10","20","多地发生大瘟疫，粮食价格大涨！"
            },
            new List<string>{
                "0","160","180","10","20","蜀地水灾，粮食减产,粮价大涨！"
            },
            new List<string>{
                "0","170","200","10","20","西北战事，朝廷征粮，粮价暴涨！"
            },
            //鱼市
            new List<string>{
                "1","30","50","10","20","有食鱼得怪病的传闻，鱼价暴跌！"
            },
            new List<string>{
                "1","40","60","10","20","江水近干涸，百姓下河捕鱼，鱼价大跌！"
            },
            new List<string>{
                "1","50","70","10","20","外地渔船齐到京城，鱼价下跌！"
            },
            new List<string>{
                "1","150","170","10","20","连日大风，渔船不得出港，鱼价上涨！"
            },
            new List<string>{
                "1","160","180","10","20","外地商人来京大肆采购鱼货，鱼价大涨！"
            },
            new List<string>{
                "1","170","200","10","20","京城渔船被朝廷征用，鱼价暴涨！"
            },
            //肉市
            new List<string>{
                "2","30","50","10","20","西北牲畜运抵京城，肉价暴跌！"
            },
            new List<string>{
                "2","40","60","10","20","佛教大典举办，京城食素者多，肉价大跌！"
            },
            new List<string>{
                "2","50","70","10","20","城南新开数家肉铺，肉价下跌！"
            },
            new List<string>{
                "2","150","170","10","20","太后寿宴，皇家大摆宴席，肉价上涨！"
              },
            new List<string>{
                "2","160","180","10","20","京城无良肉贩抬价，肉价大涨！"
            },
            new List<string>{
                "2","170","200","10","20","多地畜瘟盛行，牲畜病死无数，肉价暴涨！"
            },
            //茶市
            new List<string>{
                "3","30","50","10","20","江南茶农丰收，茶价暴跌！"
            },
            new List<string>{
                "3","40","60","10","20","近期一种黑色糖水颇受喜爱，茶价大跌！"
            },
            new List<string>{
                "3","50","70","10","20","多家茶坊以次充好，茶价下跌！"
            },
            new List<string>{
                "3","150","170","10","20","京城流行新式泡茶法，茶价上涨！"
            },
            new List<string>{
                "3","160","180","10","20","四大茶商囤积茶叶，茶价大涨！"
            },
            new List<string>{
                "3","170","200","10","20","江南冰雹，茶树损失惨重，茶价暴涨！"
            },
            //布市
            new List<string>{
                "4","30","50","10","20","朝廷岁布突然取消，布价暴跌！"
            },
            new List<string>{
                "4","40","60","10","20","连日梅雨，布商清仓，布价大跌！"
            },
            new List<string>{
                "4","50","70","10","20","蜀地布商齐到京师，布价下跌！"
            },
            new List<string>{
                "4","150","170","10","20","洪水致多艘布船倾覆，布价上涨！"
            },
            new List<string>{
                "4","160","180","10","20","多地棉丝减产，布匹价格大涨！"
            },
            new List<string>{
                "4","170","200","10","20","朝廷岁布增加，布价暴涨！"
            },
            //盐市
            new List<string>{
                "5","30","50","10","20","大批私盐偷运入京城，盐价暴跌！"
            },
            new List<string>{
                "5","40","60","10","20","连日晴天晒盐场丰产，盐价大跌！"
            },
            new List<string>{
                "5","50","70","10","20","北街新开输家盐行，盐价下跌！"
            },
            new List<string>{
                "5","150","170","10","20","盐商恶意抬高盐价，盐价上涨！"
            },
            new List<string>{
                "5","160","180","10","20","连日大雨晒盐场低产，盐价大涨！"
            },
            new List<string>{
                "5","170","200","10","20","盐池落入西域人之手，盐价暴涨！"
            },
            //脂粉
            new List<string>{
                "6","30","50","10","20","女扮男装成风，脂粉滞销，价格暴跌！"
            },
            new List<string>{
                "6","40","60","10","20","将士出征，佳人无心梳妆，脂粉价大跌！"
            },
            new List<string>{
                "6","50","70","10","20","多起脂粉中毒事件，脂粉价下跌！"
            },
            new List<string>{
                "6","150","170","10","20","多家脂粉铺被烧，脂粉价上涨！"
            },
            new List<string>{
                "6","160","180","10","20","元宵女子梳妆赏灯，脂粉价大涨！"
            },
            new List<string>{
                "6","170","200","10","20","宫中选秀女子纷纷梳妆，脂粉价暴涨！"
            },
            //香料
            new List<string>{
                "7","30","50","10","20","大批西域商人进京，香料价暴跌！"
            },
            new List<string>{
                "7","40","60","10","20","官家抛售宫中香料筹军饷，香料价大跌！"
            },
            new List<string>{
                "7","50","70","10","20","西洋商队带来大量香料，香料价下跌！"
            },
            new List<string>{
                "7","150","170","10","20","西域商队私自抬高香料价格！"
            },
            new List<string>{
                "7","160","180","10","20","宫中采买大批香料，香料价大涨！"
            },
            new List<string>{
                "7","170","200","10","20","西域战事阻断香料商路，香料价暴涨！"
            }
        };

        //主线结识关系添加值
        EXPForAct = new List<int>{
         100,50,30,50,10,10,5,5,10,30,5,20,5,20,5,5,10,5,10,5,5
        };

        //曲库题目
        XiShuaiName = new List<string>{
         "紫金将军","金甲元帅"
        };
    }

    /// <summary>
    /// Builds a new player's default state from the loadData tables. For a fresh game this is the
    /// final state. When a save exists, ReadData either overwrites these lists by index or clears
    /// and refills them, so their shapes here must match what the save writer produced.
    /// </summary>
    private void initData()
    {
        //玩家ID生成
        PlayeruserID = System.DateTime.Now.ToFileTime().ToString() + TrueRandom.GetRanom(900000).ToString();
        //船只操作状态初始
        ShipID_Go = -1;
        //当前商行数据
        TradeDataNow = new List<string>();
        //当前聊天对象数据
        FamousData_Now = new List<string>();
        NormalData_Now = new List<string>();
        OtherData_Now = new List<string>();
        //当前交易会玩家参加状态
        TipShow = new List<List<string>>();
        //当前交易会玩家拥有的物品
        PropHave = new List<List<string>>();
        //当前交易会玩家拥有的人物
        NPCHave = new List<List<string>>();
        //更新当前客栈NPC
        CoinsBill_now = new List<List<string>>();
        //更新当前当铺数据
        Dang_now = new List<List<string>>();
        //更新当前船只拥有数据
        ShipHave_now = new List<List<string>>();
        //所有店铺的经营状态获取提示
        ShopGetCoinsTip = new List<List<string>>();
        //当前策略信息
        KnowEffctForGoods = new List<int> {
            -1,100,0
        };

        // Seventeen slots. Slot 8 is XiShuaiNumMax as text, slot 15 is the current time formatted
        // by DateTime.ToString (the format depends on the device culture), and slot 16 is
        // BuQiNumMax. ReadData assigns slots 0 to 16 from attributes ab to ar, so the list must
        // keep at least 17 entries or those assignments throw.
        PerData = new List<string>
        {
         "0|0", "0", "1", "0", "1","0", "-1", "-1", XiShuaiNumMax.ToString(), "-1", "1", "0", "0", "0","0", System.DateTime.Now.ToString(),BuQiNumMax
        };

        // The first countdown starts at 600. The second starts at the full TimeEventsCD[1]
        // interval, which is 18000.
        TimeEventsCD_Now = new List<int> {
            600,TimeEventsCD[1]
        };

        // Two "1" defaults, replaced by the au and av attributes when a save is read.
        SetData = new List<string> {
            "1","1"
        };
        //初始化技能数据
        Skill_now = new List<List<string>> { };
        // One single-entry row of "1" per AllSkill row, so four rows. ReadData clears these and
        // rebuilds them from a5 elements.
        for (int i = 0; i < AllSkill.Count; i++)
        {
            Skill_now.Add(new List<string> { "1" });
        }

        //初始化知识和任务数据
        KnowData_now = new List<List<string>>();
        // KnowData_now is created empty just above, so this call can fill it. Both calls run only
        // after the tables in loadData exist.
        FormulaData.CreatKnowData(0);
        FormulaData.CreatTaskData(0);

        //初始化常规交易数据
        ShopData_Sell_now = new List<List<string>>();
        // Each sell shop gets an eight-string row. Slot 3 copies column 11 of the matching
        // AllShopData_Sell row. For 粮铺 the row is "0","0","1","1200" followed by four "null"
        // strings. ReadData's a11 rows have the same eight fields.
        for (int i = 0; i < AllShopData_Sell.Count; i++)
        {
            ShopData_Sell_now.Add(new List<string>
            {
             "0", "0", "1",AllShopData_Sell[i][11], "null", "null", "null", "null"
            });
        }

        ShopData_Tech_now = new List<List<string>>();
        // Each tech shop row starts with four strings, slot 3 being column 11 of AllShopData_Tech
        // (for example "1800"). It then gains one entry per blueprint whose column 7 equals the
        // shop's column 1.
        for (int i = 0; i < AllShopData_Tech.Count; i++)
        {
            List<string> listData=new List<string>
            {
             "0", "0", "1",AllShopData_Tech[i][11]
            };

            // Every blueprint row is scanned for every tech shop. Six shops and 48 blueprints give
            // 288 string comparisons.
            for (int a = 0; a < AllTuZhi_Data.Count; a++)
            {
                // Both sides are strings, so this is an ordinal text comparison. "0" matches "0",
                // but "00" would not.
                if (AllShopData_Tech[i][1] == AllTuZhi_Data[a][7])
                {
                    // Appends "blueprintIndex|column1". Shop 瓦肆 (id "0") matches blueprint rows 0
                    // to 7 and gains "0|1" to "3|1" and then "4|0" to "7|0". Every shop matches
                    // exactly eight rows, so each row ends with 12 strings, the same as the a..l
                    // attributes ReadData reads for a12.
                    listData.Add(a.ToString()+"|"+ AllTuZhi_Data[a][1]);
                }
               
            }

            // Rows are added in AllShopData_Tech order, so a row's position equals the shop's id.
            ShopData_Tech_now.Add(listData);
        }
        // Four strings; the last default is "60". ReadData overwrites all four from aw to az.
        ShopData_Coins_now = new List<string>
        {
         "0", "0", "1", "60"
        };

        //初始化客栈数据
        ShopData_Hotel_Now = new List<string>
        {
         "0", "0","1", AllShopData_Hotel[0][8].ToString(), "1|1", "2|1", "3|1", "4|1", "5|1", "6|1", "7|1", "8|1"
        };

        //初始化船坞数据
        ShopData_Ship_now = new List<string>
        {
         "0", "0", "1"
        };

        // Same four-string shape as the bank row. ReadData overwrites it from bq to bt.
        ShopData_Dang_now = new List<string>
        {
         "0", "0", "1", "60"
        };

        // Collects the AllGoods indexes whose class column equals AllShopData_Dang[9]. That value
        // is 8, so the result is {32, 33, 34, 35, 36, 37}, the six class-8 goods. This list is not
        // saved, so it is rebuilt on every start.
        DangPropID = new List<int>();
        for (int i = 0; i < AllGoods.Count; i++)
        {
            // int.Parse throws FormatException if a class cell is not a plain integer.
            if (AllShopData_Dang[9] == int.Parse(AllGoods[i][2]))
            {
                DangPropID.Add(i);
            }
        }
        //初始化行船随机选择地点的数据
        ShipPointData_now = new List<List<int>>{ };
        // Produces one list of eight ints per ship point, one for each "low|high" range from
        // column 2 onwards.
        for (int i = 0; i < AllShipPoint.Count; i++)
        {
            List<int> list1 = new List<int>{ };
            // Starts at index 2 because columns 0 and 1 are the name and the single number, not
            // ranges.
            for (int a = 2; a < AllShipPoint[i].Count; a++)
            {
                // For 洛阳's first range "140|180", the span 180 - 140 = 40 goes to
                // TrueRandom.GetRanom, and 140 is added to the result. These values are drawn
                // fresh on every start and are not read back from the save.
                list1.Add(TrueRandom.GetRanom(int.Parse(AllShipPoint[i][a].Split('|')[1]) - int.Parse(AllShipPoint[i][a].Split('|')[0])) + int.Parse(AllShipPoint[i][a].Split('|')[0]));
            }
            ShipPointData_now.Add(list1);
        }

        //初始化当前商行界面点击后选择的物品数据
        for (int i = 0; i < AllShopData_Sell.Count; i++)
        {
            // Sell shops get rows "0", index, "0", giving eight rows for indexes 0 to 7.
            ShopGetCoinsTip.Add(new List<string> { "0", i.ToString(), "0" });
        }
        for (int i = 0; i < AllShopData_Tech.Count; i++)
        {
            // Tech shops get rows "1", index, "0", giving six rows.
            ShopGetCoinsTip.Add(new List<string> { "1", i.ToString(), "0" });
        }
        // One extra row with kind "3", for 15 rows in total. ReadData clears the list and rebuilds
        // it from a13 elements when a save exists.
        ShopGetCoinsTip.Add(new List<string> { "3", "0", "0" });



        //根据类别获取ID
        GoodsIDForClass = new List<List<int>>
       {
            new List<int>{},
            new List<int>{},
            new List<int>{},
            new List<int>{},
            new List<int>{},
            new List<int>{},
            new List<int>{},
            new List<int>{},
            new List<int>{}
        };
        // Groups goods indexes by class into the nine prepared lists. Class 0, for example,
        // collects {0, 1, 2, 3}. A class value outside 0 to 8 would throw
        // ArgumentOutOfRangeException, because only nine lists exist.
        for (int i = 0; i < AllGoods.Count; i++)
        {
            // Goods are appended in AllGoods order, so each class list is sorted by index.
            GoodsIDForClass[int.Parse(AllGoods[i][2])].Add(i);
        }
        //获取豪门交易会数据
        FormulaData.CreateHaoMenTrade();
    }

    //读取游戏存档
    private void ReadData()
    {
        // Defaults to a first start. It is cleared only when the save file is found, and
        // SwitchSence reads it afterwards.
        isFirstStart = true;
        //初始化XMLDocument对象
        XmlDocument xDoc = new XmlDocument();
        //获取XML文件阅读类
        XmlReaderSettings rxml = new XmlReaderSettings();
        // Comment nodes are dropped while reading. This matters because the loop below casts every
        // child of data to XmlElement.
        rxml.IgnoreComments = true;

        //路径查找
        if (File.Exists(Application.persistentDataPath + "/" + saveName))
        {
            // Marks an existing player so SwitchSence picks the main scene instead of the story.
            isFirstStart = false;
            // initData filled these lists with defaults, but the save stores them as repeated
            // elements that are appended. They are replaced with empty lists so saved rows do not
            // pile up after the defaults. Lists that initData left empty (CoinsBill_now, Dang_now,
            // ShipHave_now, PropHave, NPCHave) need no reset.
            Skill_now = new List<List<string>> { };
            TaskData_now = new List<List<string>> { };
            KnowData_now = new List<List<string>> { };
            ShopData_Sell_now = new List<List<string>> { };
            ShopData_Tech_now = new List<List<string>> { };
            HaoMenTrade_now = new List<List<string>> { };
            ShopGetCoinsTip = new List<List<string>> { };


            //读取存档文件
            using (XmlReader reader = XmlReader.Create(Application.persistentDataPath + "/" + saveName, rxml))
            {
                // The using block disposes the reader once the whole document is in memory.
                // Malformed XML throws XmlException here, before any state is changed.
                xDoc.Load(reader);
            }
            // Walks the direct children of the root element data; the file must have that root for
            // this to work. Each if block tests the element name separately, any name not listed
            // is ignored, and rows are appended in file order.
            foreach (XmlElement xe in xDoc.SelectSingleNode("data"))
            {
                //读取XML数据
                if (xe.Name == "a1")
                {
                    // The single a1 element holds the fixed-size state as attributes. PerData
                    // slots 0 to 16 map to attributes ab to ar in order. A missing attribute makes
                    // GetAttribute return an empty string rather than keeping the default.
                    PerData[0] = xe.GetAttribute("ab");
                    PerData[1] = xe.GetAttribute("ac");
                    PerData[2] = xe.GetAttribute("ad");
                    PerData[3] = xe.GetAttribute("ae");
                    PerData[4] = xe.GetAttribute("af");
                    PerData[5] = xe.GetAttribute("ag");
                    PerData[6] = xe.GetAttribute("ah");
                    PerData[7] = xe.GetAttribute("ai");
                    PerData[8] = xe.GetAttribute("aj");
                    PerData[9] = xe.GetAttribute("ak");
                    PerData[10] = xe.GetAttribute("al");
                    PerData[11] = xe.GetAttribute("am");
                    PerData[12] = xe.GetAttribute("an");
                    PerData[13] = xe.GetAttribute("ao");
                    PerData[14] = xe.GetAttribute("ap");
                    PerData[15] = xe.GetAttribute("aq");
                    PerData[16] = xe.GetAttribute("ar");
                    // These two values are parsed as ints, so a missing or non-numeric as or at
                    // attribute throws FormatException and aborts the rest of the load.
                    TimeEventsCD_Now[0] = int.Parse(xe.GetAttribute("as"));
                    TimeEventsCD_Now[1] = int.Parse(xe.GetAttribute("at"));
                    SetData[0] = xe.GetAttribute("au");
                    SetData[1] = xe.GetAttribute("av");
                    // The bank row takes its four slots from aw, ax, ay and az.
                    ShopData_Coins_now[0] = xe.GetAttribute("aw");
                    ShopData_Coins_now[1] = xe.GetAttribute("ax");
                    ShopData_Coins_now[2] = xe.GetAttribute("ay");
                    ShopData_Coins_now[3] = xe.GetAttribute("az");
                    // The inn row's twelve slots come from ba and then bc to bm; the name bb is
                    // not used. A save writer must use the same names or those slots read as
                    // empty.
                    ShopData_Hotel_Now[0] = xe.GetAttribute("ba");
                    ShopData_Hotel_Now[1] = xe.GetAttribute("bc");
                    ShopData_Hotel_Now[2] = xe.GetAttribute("bd");
                    ShopData_Hotel_Now[3] = xe.GetAttribute("be");
                    ShopData_Hotel_Now[4] = xe.GetAttribute("bf");
                    ShopData_Hotel_Now[5] = xe.GetAttribute("bg");
                    ShopData_Hotel_Now[6] = xe.GetAttribute("bh");
                    ShopData_Hotel_Now[7] = xe.GetAttribute("bi");
                    ShopData_Hotel_Now[8] = xe.GetAttribute("bj");
                    ShopData_Hotel_Now[9] = xe.GetAttribute("bk");
                    ShopData_Hotel_Now[10] = xe.GetAttribute("bl");
                    ShopData_Hotel_Now[11] = xe.GetAttribute("bm");
                    // The shipyard row's three slots come from bn, bo and bp.
                    ShopData_Ship_now[0] = xe.GetAttribute("bn");
                    ShopData_Ship_now[1] = xe.GetAttribute("bo");
                    ShopData_Ship_now[2] = xe.GetAttribute("bp");
                    // The pawnshop row's four slots come from bq, br, bs and bt.
                    ShopData_Dang_now[0] = xe.GetAttribute("bq");
                    ShopData_Dang_now[1] = xe.GetAttribute("br");
                    ShopData_Dang_now[2] = xe.GetAttribute("bs");
                    ShopData_Dang_now[3] = xe.GetAttribute("bt");
                    //当前策略信息
                    KnowEffctForGoods[0] = int.Parse(xe.GetAttribute("bu"));
                    KnowEffctForGoods[1] = int.Parse(xe.GetAttribute("bv"));
                    KnowEffctForGoods[2] = int.Parse(xe.GetAttribute("bw"));
                }

                // Each a2 element becomes one six-string row appended to CoinsBill_now, which is
                // still empty from initData.
                if (xe.Name == "a2")
                {
                    CoinsBill_now.Add(new List<string>
                   {
                       xe.GetAttribute("a"), xe.GetAttribute("b"), xe.GetAttribute("c"),xe.GetAttribute("d"), xe.GetAttribute("e"),
                       xe.GetAttribute("f")
                   });
                }

                // Each a3 element adds a four-string row to Dang_now.
                if (xe.Name == "a3")
                {
                    Dang_now.Add(new List<string>
                    {
                        xe.GetAttribute("a"), xe.GetAttribute("b"), xe.GetAttribute("c"),xe.GetAttribute("d"),
                    });
                }

                // Each a4 element adds a 13-string row (attributes a to m) to ShipHave_now.
                if (xe.Name == "a4")
                {
                    ShipHave_now.Add(new List<string>
                   {
                       xe.GetAttribute("a"), xe.GetAttribute("b"),xe.GetAttribute("c"), xe.GetAttribute("d"), xe.GetAttribute("e"),
                       xe.GetAttribute("f"), xe.GetAttribute("g"), xe.GetAttribute("h"), xe.GetAttribute("i"), xe.GetAttribute("j"),
                       xe.GetAttribute("k"), xe.GetAttribute("l"), xe.GetAttribute("m")
                   });
                }
                // Each a5 element adds a one-string row to Skill_now, which was cleared above.
                // Rows line up with AllSkill only if the save lists them in the same order.
                if (xe.Name == "a5")
                {
                    Skill_now.Add(new List<string>
                   {
                       xe.GetAttribute("a")
                   });
                }
                // Each a6 element adds a four-string row to the cleared KnowData_now.
                if (xe.Name == "a6")
                {
                    KnowData_now.Add(new List<string>
                   {
                       xe.GetAttribute("a"), xe.GetAttribute("b"), xe.GetAttribute("c"),xe.GetAttribute("d")

                   });
                }
                // Each a7 element adds a two-string row to PropHave, which is never cleared here,
                // so the rows follow whatever initData left.
                if (xe.Name == "a7")
                {
                    PropHave.Add(new List<string>
                   {
                       xe.GetAttribute("a"), xe.GetAttribute("b"),
                   });
                }
                // Each a8 element adds a two-string row to NPCHave in the same way.
                if (xe.Name == "a8")
                {
                    NPCHave.Add(new List<string>
                   {
                       xe.GetAttribute("a"), xe.GetAttribute("b"),
                   });
                }
                // Each a9 element adds a seven-string row to HaoMenTrade_now, which was reset
                // above.
                if (xe.Name == "a9")
                {
                    HaoMenTrade_now.Add(new List<string>
                    {
                        xe.GetAttribute("a"), xe.GetAttribute("b"), xe.GetAttribute("c"), xe.GetAttribute("d"),xe.GetAttribute("e"),
                        xe.GetAttribute("f"),xe.GetAttribute("g")
                    });
                }
                // Each a10 element adds a six-string row to the cleared TaskData_now.
                if (xe.Name == "a10")
                {
                    TaskData_now.Add(new List<string>
                   {
                       xe.GetAttribute("a"), xe.GetAttribute("b"), xe.GetAttribute("c"), xe.GetAttribute("d"), xe.GetAttribute("e"),
                        xe.GetAttribute("f")
                   });
                }
                // Each a11 element adds an eight-string row, the same shape initData builds for
                // each sell shop.
                if (xe.Name == "a11")
                {
                    ShopData_Sell_now.Add(new List<string>
                   {
                       xe.GetAttribute("a"), xe.GetAttribute("b"), xe.GetAttribute("c"),xe.GetAttribute("d"), xe.GetAttribute("e"),
                       xe.GetAttribute("f"), xe.GetAttribute("g"),xe.GetAttribute("h")
                   });
                }
                // Each a12 element adds a twelve-string row (a to l): four shop fields plus eight
                // blueprint entries, as initData builds them.
                if (xe.Name == "a12")
                {
                    ShopData_Tech_now.Add(new List<string>
                   {
                       xe.GetAttribute("a"), xe.GetAttribute("b"), xe.GetAttribute("c"),xe.GetAttribute("d"), xe.GetAttribute("e"),
                       xe.GetAttribute("f"), xe.GetAttribute("g"),xe.GetAttribute("h"), xe.GetAttribute("i"), xe.GetAttribute("j"),
                       xe.GetAttribute("k"),xe.GetAttribute("l")
                   });
                }
                // Each a13 element adds a three-string row to the cleared ShopGetCoinsTip.
                if (xe.Name == "a13")
                {
                    ShopGetCoinsTip.Add(new List<string>
                   {
                       xe.GetAttribute("a"), xe.GetAttribute("b"), xe.GetAttribute("c")
                   });
                }

                // Replaces the user ID that initData generated, so a returning player keeps the
                // same ID.
                if (xe.Name == "a14")
                {
                    //登录ID获取
                    PlayeruserID = xe.GetAttribute("a");
                }
            }
        }
    }


    //场景切换
    private void SwitchSence()
    {
        // Runs once, through the Invoke in Start. isFirstStart is true only when ReadData found no
        // save file.
        if (isFirstStart)
        {
            // The value -2 is stored as the starting guide step for the story path.
            GuidOrder = -2;//开启故事新手引导
            // LoadScene by name works only for a scene included in the build settings. The static
            // fields set up here survive the switch.
            SceneManager.LoadScene("Story");
        }
        else
        {
            // Existing players get guide step 100 instead.
            GuidOrder = 100;//开启正常引导
            // Loads the main scene by name, with the same build-settings requirement as the story
            // scene.
            SceneManager.LoadScene("MainScene");
        }

    }
}
