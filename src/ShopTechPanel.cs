/*
 * Drives the popup for the workshop picked through MainLoad.Shop_Class_ID_Click[1], where the
 * player can raise its level, hire staff and recruit a manager through an ad. Start wires the
 * three buttons and fills the fixed labels, and each OnEnable rereads MainLoad and FormulaData to
 * rebuild the manager slot, level, staff, stats and blueprint grid. Update keeps the shaded backs
 * of the two cost buttons in step with the player's funds and polls for the ad result. Purchases
 * write to the shared rows in MainLoad.ShopData_Tech_now and MainLoad.PerData, queue messages in
 * MainLoad.TipShow and set MainLoad.isSaveData. Manager recruitment spans frames: AddBT tags the
 * ad request with ID 7, and updateADGet completes it once the ad flags arrive.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using ByteDance.Union;

public class ShopTechPanel : MonoBehaviour
{
    /// <summary>
    /// Parsed copy of column 1 (the level) of the workshop's live row, refreshed in UpLvShow;
    /// nothing in this class reads it back.
    /// </summary>
    public int ShopLv;//店铺等级
    // Start is called before the first frame update
    void Start()
    {
        transform.Find("UpLvBT").GetComponent<Button>().onClick.AddListener(() => { UpLvBT(); });//升级按钮
        transform.Find("AddManBT").GetComponent<Button>().onClick.AddListener(() => { AddManBT(); });//雇佣按钮
        transform.Find("Manager").Find("AddBT").GetComponent<Button>().onClick.AddListener(() => { AddBT(); });//招募按钮
        // These labels never change, so they are filled once here rather than on every OnEnable.
        initShow();
    }
    private void OnEnable()
    {
        //出现动画
        transform.localPosition = new Vector3(0, 500, 0);
        // Content is refreshed before the slide starts, so the panel moves in already showing the
        // selected workshop.
        OnEnableShow();
        // From y = 500 it slides to 0 in 0.3 s; OutBack with overshoot 1 passes 0 slightly and
        // settles back.
        transform.DOLocalMoveY(0, 0.3f).SetEase(Ease.OutBack, 1f);
    }
    // Update is called once per frame
    void Update()
    {
        // Runs every frame because it reads shared values instead of reacting to change events.
        UpdateShow();
        updateADGet();//监听广告返回
    }
    //第一次显示
    private void initShow()
    {
        transform.Find("TipA").GetComponent<Text>().text = "掌柜";
        transform.Find("UpLvBT").Find("Text").GetComponent<Text>().text = "升级";
        transform.Find("AddManBT").Find("Text").GetComponent<Text>().text = "招聘";
        transform.Find("LvMaxTip").GetComponent<Text>().text = "(已满级)";
        transform.Find("ManMaxTip").GetComponent<Text>().text = "(已招满)";
        transform.Find("Manager").Find("AddBT").Find("Text").GetComponent<Text>().text = "招募";
    }
    private void OnEnableShow()
    {
        // Column 0 of the workshop's static table row is its title, and column 6 fills TipB's
        // placeholder.
        transform.Find("Title").GetComponent<Text>().text = MainLoad.AllShopData_Tech[MainLoad.Shop_Class_ID_Click[1]][0];
        transform.Find("TipB").GetComponent<Text>().text = "拥有的所有@".Replace("@", MainLoad.AllShopData_Tech[MainLoad.Shop_Class_ID_Click[1]][6]);//部门类型
        ManagerShow();
        UpLvShow();
        AddManShow();
        ShowDataShow();
        AllTuZhiShow();
    }
    /// <summary>
    /// Upgrade counts as affordable only when coins cover CostForShop[0], PerData[1] covers
    /// CostForShop[1] and the workshop level is below PerData[2]; hiring only compares coins with
    /// CostForShop[2]. BTBack is shown when the action can't be afforded, and each SetActive is
    /// guarded by activeSelf so it is called only when the state flips.
    /// </summary>
    private void UpdateShow()
    {
        //升级按钮是否可用
        if (FormulaData.CoinsBiJiao() >= FormulaData.CostForShop(1, MainLoad.Shop_Class_ID_Click[1])[0] &&
            int.Parse(MainLoad.PerData[1]) >= FormulaData.CostForShop(1, MainLoad.Shop_Class_ID_Click[1])[1] &&
            int.Parse(MainLoad.ShopData_Tech_now[MainLoad.Shop_Class_ID_Click[1]][1]) < int.Parse(MainLoad.PerData[2]))
        {
            if (transform.Find("UpLvBT").Find("BTBack").gameObject.activeSelf)
            { transform.Find("UpLvBT").Find("BTBack").gameObject.SetActive(false); }
        }
        else
        {
            if (!transform.Find("UpLvBT").Find("BTBack").gameObject.activeSelf)
            { transform.Find("UpLvBT").Find("BTBack").gameObject.SetActive(true); }
        }
        //雇佣按钮是否可用
        if (FormulaData.CoinsBiJiao() >= FormulaData.CostForShop(1, MainLoad.Shop_Class_ID_Click[1])[2])
        {
            // The staff cap is not checked here; at the cap AddManShow hides the whole button
            // anyway.
            if (transform.Find("AddManBT").Find("BTBack").gameObject.activeSelf)
            { transform.Find("AddManBT").Find("BTBack").gameObject.SetActive(false); }
        }
        else
        {
            if (!transform.Find("AddManBT").Find("BTBack").gameObject.activeSelf)
            { transform.Find("AddManBT").Find("BTBack").gameObject.SetActive(true); }
        }
    }
    //掌柜部分
    private void ManagerShow()
    {
        //删除子物体
        for (int i = 0; i < transform.Find("Manager").Find("Show").childCount; i++)
        {
            // Destroy takes effect at the end of the frame, so childCount stays fixed during this
            // loop and each old child is visited once.
            Destroy(transform.Find("Manager").Find("Show").GetChild(i).gameObject);
        }
        //初始化招募按钮为开启
        transform.Find("Manager").Find("AddBT").gameObject.SetActive(true);
        // A value of "1" in column 0 of the live row means a manager is hired; any other value
        // leaves the slot empty with the recruit button on.
        if (MainLoad.ShopData_Tech_now[MainLoad.Shop_Class_ID_Click[1]][0] == "1")//有掌柜
        {
            // The manager prefab is named by column 7 of the static row.
            GameObject Man = (GameObject)GameObject.Instantiate(Resources.Load("AllManager/" + MainLoad.AllShopData_Tech[MainLoad.Shop_Class_ID_Click[1]][7]));
            Man.transform.parent = transform.Find("Manager").Find("Show");
            // Setting parent keeps the world transform, so scale and position are reset afterwards
            // to sit at the slot's origin.
            Man.transform.localScale = new Vector3(1, 1, 1);
            Man.transform.localPosition = new Vector3(0, 0, 0);
            //关闭招募按钮
            transform.Find("Manager").Find("AddBT").gameObject.SetActive(false);
        }
    }
    //升级部分
    private void UpLvShow()
    {
        ShopLv = int.Parse(MainLoad.ShopData_Tech_now[MainLoad.Shop_Class_ID_Click[1]][1]);
        transform.Find("Lv").GetComponent<Text>().text = "等级：@".Replace("@", MainLoad.ShopData_Tech_now[MainLoad.Shop_Class_ID_Click[1]][1]);
        transform.Find("UpLvBT").Find("Conis").Find("Num").GetComponent<Text>().text = FormulaData.ShowNumDanwei(FormulaData.CostForShop(1, MainLoad.Shop_Class_ID_Click[1])[0]);//升级消耗显示
        transform.Find("UpLvBT").Find("Memory").Find("Num").GetComponent<Text>().text = FormulaData.CostForShop(1, MainLoad.Shop_Class_ID_Click[1])[1].ToString();
        // The max-level tip depends only on MainLoad.ShopLvMax; the player-level cap in PerData[2]
        // is enforced in UpLvBT and shown only through the shaded back.
        if (int.Parse(MainLoad.ShopData_Tech_now[MainLoad.Shop_Class_ID_Click[1]][1]) < MainLoad.ShopLvMax)
        {
            transform.Find("UpLvBT").gameObject.SetActive(true);
            transform.Find("LvMaxTip").gameObject.SetActive(false);
        }
        else
        {
            transform.Find("UpLvBT").gameObject.SetActive(false);
            transform.Find("LvMaxTip").gameObject.SetActive(true);
        }
    }
    //雇佣部分
    private void AddManShow()
    {
        // Fills current staff and the cap from ShopManNum: 3 staff with a cap of 5 reads
        // "伙计：3(5)".
        transform.Find("manNum").GetComponent<Text>().text = "伙计：@($)".Replace("@", MainLoad.ShopData_Tech_now[MainLoad.Shop_Class_ID_Click[1]][2]).
            Replace("$", FormulaData.ShopManNum(1, MainLoad.Shop_Class_ID_Click[1]).ToString());//伙计数量以及上限

        transform.Find("AddManBT").Find("Conis").Find("Num").GetComponent<Text>().text = FormulaData.ShowNumDanwei(FormulaData.CostForShop(1, MainLoad.Shop_Class_ID_Click[1])[2]);//雇佣消耗显示
        // At or above ShopManNum the hire button is swapped for the full tip.
        if (int.Parse(MainLoad.ShopData_Tech_now[MainLoad.Shop_Class_ID_Click[1]][2]) < FormulaData.ShopManNum(1, MainLoad.Shop_Class_ID_Click[1]))
        {
            transform.Find("AddManBT").gameObject.SetActive(true);
            transform.Find("ManMaxTip").gameObject.SetActive(false);
        }
        else
        {
            transform.Find("AddManBT").gameObject.SetActive(false);
            transform.Find("ManMaxTip").gameObject.SetActive(true);
        }
    }
    //检测店铺数据
    private void ShowDataShow()
    {
        // Both values are recomputed through FormulaData, so they follow level, staff and manager
        // changes once this is called again.
        transform.Find("SellSpeed").GetComponent<Text>().text = "售卖速度：@".Replace("@", FormulaData.ShopData_Get(1, MainLoad.Shop_Class_ID_Click[1])[0].ToString());
        transform.Find("SellPrice").GetComponent<Text>().text = "售卖价格：+@%".Replace("@", FormulaData.ShopData_Get(1, MainLoad.Shop_Class_ID_Click[1])[1].ToString());
    }
    //拥有的店铺专属图纸
    private void AllTuZhiShow()
    {
        //销毁列表所有子物体
        for (int i = 0; i < transform.Find("AllTuZhi").Find("Viewport").Find("Content").childCount; i++)
        {
            Destroy(transform.Find("AllTuZhi").Find("Viewport").Find("Content").GetChild(i).gameObject);
        }
        // Content height is reset to 370 whatever the number of blueprints.
        transform.Find("AllTuZhi").Find("Viewport").Find("Content").GetComponent<RectTransform>().SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, 370);

        // Entries from index 4 on are blueprints; each is '|'-separated, and its first field names
        // the prefab under Resources/AllTuZhi.
        for (int i = 4; i < MainLoad.ShopData_Tech_now[MainLoad.Shop_Class_ID_Click[1]].Count; i++)
        {
            GameObject Item = (GameObject)GameObject.Instantiate(Resources.Load("AllTuZhi/" + MainLoad.ShopData_Tech_now[MainLoad.Shop_Class_ID_Click[1]][i].Split('|')[0]));
            PerTuZhi Item1 = Item.transform.GetComponent<PerTuZhi>();
            List<int> ttt = new List<int>();
            ttt.Add(MainLoad.Shop_Class_ID_Click[1]);
            ttt.Add(i);
            // Each item gets [workshop index, entry index] so it can find its own entry in the
            // live row.
            Item1.indexTuZhiForShop = ttt;
            Item.transform.parent = transform.Find("AllTuZhi").Find("Viewport").Find("Content");
            Item.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
            // Four per row, 160 apart across and 250 apart down: entry 9 is grid slot 5, column 1
            // of row 1, placed at (240, -340).
            Item.transform.localPosition = new Vector3(80 + 160 * ((i - 4) % 4), -90 - 250 * Mathf.FloorToInt(((i - 4) * 1.0f) / 4.0f), 0);
        }
    }
    //广告是否播放完毕
    private void updateADGet()
    {
        // Only results tagged 7 by AddBT, with the ad both closed and finished, count; isFinshAD
        // is cleared at once so one ad yields one roll.
        if (MainLoad.isCloseAD && MainLoad.isFinshAD && MainLoad.ADGet_ID == 7)
        {
            MainLoad.isFinshAD = false;
            // Success chance in percent comes from column 8 of the workshop's own table.
            if (TrueRandom.GetRanom(100) < int.Parse(MainLoad.AllShopData_Tech[MainLoad.Shop_Class_ID_Click[1]][8]))
            {
                // Marks the manager as hired in the live row, then rebuilds the slot and the stats
                // that depend on it.
                MainLoad.ShopData_Tech_now[MainLoad.Shop_Class_ID_Click[1]][0] = "1";
                ManagerShow();
                ShowDataShow();
                MainLoad.TipShow.Add(new List<string> { "0", "招募掌柜成功！" });
                MainLoad.isSaveData = true;
            }
            else
            {
                MainLoad.TipShow.Add(new List<string> { "1", "招募掌柜失败！" });
            }
        }
        // Runs after the reward check so that check still sees isCloseAD set; clearing it here
        // also consumes ad closures tagged with other IDs.
        if (MainLoad.isCloseAD)
        {
            MainLoad.isCloseAD = false;
            ADShow.Instance.FunctionDispatch("1");
        }
    }
    /// <summary>
    /// Checks the player-level cap first, then both costs; on success it takes coins through "R"
    /// and fragments from PerData[1], raises the level by 1, grants EXPForAct[1], reports task "1"
    /// and refreshes level, staff and stats, since the staff cap and stats follow level.
    /// </summary>
    private void UpLvBT()
    {
        MainLoad.UIAudioID = 1;
        if (int.Parse(MainLoad.ShopData_Tech_now[MainLoad.Shop_Class_ID_Click[1]][1]) < int.Parse(MainLoad.PerData[2]))//等级小于角色等级
        {
            if (FormulaData.CoinsBiJiao() >= FormulaData.CostForShop(1, MainLoad.Shop_Class_ID_Click[1])[0] &&
            int.Parse(MainLoad.PerData[1]) >= FormulaData.CostForShop(1, MainLoad.Shop_Class_ID_Click[1])[1])
            {
                FormulaData.AddOrRemoveCoins(FormulaData.CostForShop(1, MainLoad.Shop_Class_ID_Click[1])[0], "R");//消耗费
                MainLoad.PerData[1] = (int.Parse(MainLoad.PerData[1]) - FormulaData.CostForShop(1, MainLoad.Shop_Class_ID_Click[1])[1]).ToString();
                // Both costs are deducted before this increment, so the player pays the price of
                // the level being left.
                MainLoad.ShopData_Tech_now[MainLoad.Shop_Class_ID_Click[1]][1] = (int.Parse(MainLoad.ShopData_Tech_now[MainLoad.Shop_Class_ID_Click[1]][1]) + 1).ToString();
                FormulaData.AddExp(MainLoad.EXPForAct[1]);//加经验值
                FormulaData.TaskFinish("1");
                MainLoad.TipShow.Add(new List<string> { "0", "等级+1，经验值+@".Replace("@", MainLoad.EXPForAct[1].ToString()) });
                UpLvShow();
                AddManShow();
                ShowDataShow();
                MainLoad.isSaveData = true;
            }
            else
            {
                // When both resources fall short, only the coin message is queued.
                if (FormulaData.CoinsBiJiao() < FormulaData.CostForShop(1, MainLoad.Shop_Class_ID_Click[1])[0])
                {
                    MainLoad.TipShow.Add(new List<string> { "1", "银钱不足！" });
                }
                else if (int.Parse(MainLoad.PerData[1]) < FormulaData.CostForShop(1, MainLoad.Shop_Class_ID_Click[1])[1])
                {
                    MainLoad.TipShow.Add(new List<string> { "1", "记忆碎片不足！" });
                }
            }
        }
        else
        {
            MainLoad.TipShow.Add(new List<string> { "1", "店铺等级无法超过角色等级！" });
        }
    }

    /// <summary>
    /// Checks the staff cap, then the coin cost CostForShop[2]; on success it adds one staff,
    /// grants EXPForAct[2], reports task "2" and refreshes the staff and stats sections.
    /// </summary>
    private void AddManBT()
    {
        MainLoad.UIAudioID = 1;
        if (int.Parse(MainLoad.ShopData_Tech_now[MainLoad.Shop_Class_ID_Click[1]][2]) < FormulaData.ShopManNum(1, MainLoad.Shop_Class_ID_Click[1]))
        {
            if (FormulaData.CoinsBiJiao() >= FormulaData.CostForShop(1, MainLoad.Shop_Class_ID_Click[1])[2])
            {
                FormulaData.AddOrRemoveCoins(FormulaData.CostForShop(1, MainLoad.Shop_Class_ID_Click[1])[2], "R");//消耗费
                MainLoad.ShopData_Tech_now[MainLoad.Shop_Class_ID_Click[1]][2] = (int.Parse(MainLoad.ShopData_Tech_now[MainLoad.Shop_Class_ID_Click[1]][2]) + 1).ToString();
                FormulaData.AddExp(MainLoad.EXPForAct[2]);//加经验值
                FormulaData.TaskFinish("2");
                MainLoad.TipShow.Add(new List<string> { "0", "伙计+1，经验值+@".Replace("@", MainLoad.EXPForAct[2].ToString()) });
                AddManShow();
                ShowDataShow();
                MainLoad.isSaveData = true;
            }
            else
            {
                MainLoad.TipShow.Add(new List<string> { "1", "银钱不足！" });
            }
        }
        else
        {
            MainLoad.TipShow.Add(new List<string> { "1", "伙计数量已达当前等级上限！" });
        }
    }
    /// <summary>
    /// Only starts the ad; the manager roll happens in updateADGet once MainLoad reports the ad
    /// closed and finished with ID 7.
    /// </summary>
    private void AddBT()
    {
        MainLoad.UIAudioID = 1;
        MainLoad.ADGet_ID = 7;
        ADShow.Instance.FunctionDispatch("2");
    }


}
