/*
 * Lets the player load goods from inventory onto the ship picked in the grandparent ShopShipPanel,
 * bound for its picked point, and shows what they should sell for there. Each enable rebuilds two
 * tables of [goodsID, count] string pairs: CanSelect, holding inventory rows in the ship's two
 * goods classes, and Selected. AddGoodsBT and RemoveGoodsBT move counts between the tables in
 * steps of up to perSelectNum, capped by ship capacity, then redraw through DataShow and the two
 * table builders. MainLoad.PropHave changes only when GoBT launches the ship, which also writes
 * the expected coins and travel days into the ship's record. ExitBT leaves inventory untouched.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class SellPanel_Ship : MonoBehaviour
{
    private int perSelectNum = 50;//每次选择的数量
    private List<int> GoodsClassID;//两种商品的分类ID
    /// <summary>
    /// After OnEnableData these hold the absolute distance from 100 percent, and the sign moves
    /// into ArrowShow.
    /// </summary>
    private List<int> PriceAB;//两种商品当前的市场价格
    private List<string> ArrowShow;//两种上下箭头表示

    private int ConisNum_Get;//将获得的金币数
    private int goodsNum_now;//当前选择的商品总数
    private int goodsNum_Can;//可选的总数
    private List<List<string>> CanSelect;//可选择的商品
    private List<List<string>> Selected;//已选择的商品
    /// <summary>
    /// Set when a row is removed, so the matching table is rebuilt once, then cleared.
    /// </summary>
    private bool isCanSelectedUpdate, isSelectedUpdate;//展示数据只有某个索引的东西是否要更新


    /// <summary>
    /// Unity calls OnEnable before Start, so the first OnEnableData and OnEnableShow pass runs
    /// before these listeners and static labels are set.
    /// </summary>
    private void Start ()
    {
        transform.Find("GoBT").GetComponent<Button>().onClick.AddListener(delegate { GoBT(); });
        transform.Find("ExitBT").GetComponent<Button>().onClick.AddListener(delegate { ExitBT();});

        initShow();
     }

    private void OnEnable()
    {
      
        // Data must be rebuilt before the show methods, which read CanSelect, Selected, PriceAB
        // and ArrowShow.
        OnEnableData();
        OnEnableShow();
    }

    private void Update()
    {
        updateShow();
    }

    /// <summary>
    /// 初始化展示，整个游戏里面运行一次的那些
    /// </summary>
    private void initShow()
    {
        transform.Find("Title").GetComponent<Text>().text = "商船售货";
        transform.Find("TipA").GetComponent<Text>().text = "可出售商品";
        transform.Find("TipC").GetComponent<Text>().text = "可获得";
        transform.Find("GoBT").Find("Text").GetComponent<Text>().text = "启航";
        transform.Find("ExitBT").Find("Text").GetComponent<Text>().text = "返回";



    }

    /// <summary>
    /// 开启时运行得数据
    /// </summary>
    private void OnEnableData()
    {
        MainLoad.perSelectNumNow = perSelectNum;//以便点击加减键时进行判断
       

        // The pause holds while the panel is open and is cleared only by GoBT on launch or by
        // ExitBT.
        MainLoad.isGamePause = true;

        // Both tables are rebuilt on every enable, so any selection that was not launched is
        // dropped when the panel closes.
        Selected = new List<List<string>>();//已选择里的东西先清空
        CanSelect = new List<List<string>>();//可选择的东西先清空
        for (int a = 0; a < MainLoad.PropHave.Count; a++)
        {
            // The ship's field 9 holds two class IDs joined by '|'. A held item qualifies when its
            // AllGoods class (field 2) equals either one, compared as strings.
            if (MainLoad.AllGoods[int.Parse(MainLoad.PropHave[a][0])][2] == MainLoad.AllShip_Data[int.Parse(MainLoad.ShipHave_now[transform.parent.parent.GetComponent<ShopShipPanel>().ShipID_click][0])][9].Split('|')[0]
                || MainLoad.AllGoods[int.Parse(MainLoad.PropHave[a][0])][2] == MainLoad.AllShip_Data[int.Parse(MainLoad.ShipHave_now[transform.parent.parent.GetComponent<ShopShipPanel>().ShipID_click][0])][9].Split('|')[1])//如果当前道具的商品位于当前船可运送的商品分类中
            {
                // Copies ID and count into a new row. Later count edits assign new strings into
                // this row, so PropHave keeps its values until GoBT.
                CanSelect.Add(new List<string> { MainLoad.PropHave[a][0], MainLoad.PropHave[a][1] });//可选择里添加当前道具
            }
        }

        goodsNum_Can = FormulaData.ShipData_Get(transform.parent.parent.GetComponent<ShopShipPanel>().ShipID_click)[0];//可选的总数是当前船能装载的数量
        GoodsClassID = new List<int> { int.Parse(MainLoad.AllShip_Data[int.Parse(MainLoad.ShipHave_now[transform.parent.parent.GetComponent<ShopShipPanel>().ShipID_click][0])][9].Split('|')[0]),int.Parse(MainLoad.AllShip_Data[int.Parse(MainLoad.ShipHave_now[transform.parent.parent.GetComponent<ShopShipPanel>().ShipID_click][0])][9].Split('|')[1]) };//当前船可运送的两种商品的分类ID
        // Point data is a percentage with 100 as par, e.g. 130 gives +30 here and 85 gives -15.
        PriceAB = new List<int> { MainLoad.ShipPointData_now[transform.parent.parent.GetComponent<ShopShipPanel>().PointID_click][GoodsClassID[0]] - 100, MainLoad.ShipPointData_now[transform.parent.parent.GetComponent<ShopShipPanel>().PointID_click][GoodsClassID[1]] - 100 };//这两种商品在目的地的和初始地的市场价格差
        //ArrowShow
        ArrowShow = new List<string> ();
        if (PriceAB[0] > 0)
        {
            ArrowShow.Add("↑");
        }
        else if (PriceAB[0] < 0)
        {
            // Keeps only the magnitude, e.g. -15 becomes 15 with a down arrow, shown as 15%. A
            // zero difference gets a blank in place of the arrow.
            PriceAB[0] = -PriceAB[0];
            ArrowShow.Add("↓");
        }
        else
        {
            ArrowShow.Add(" ");
        }
        if (PriceAB[1] > 0)
        {
            ArrowShow.Add("↑");
        }
        else if (PriceAB[1] < 0)
        {
            PriceAB[1] = -PriceAB[1];
            ArrowShow.Add("↓");
        }
        else
        {
            ArrowShow.Add(" ");
        }


    }

    /// <summary>
    /// 更新展示
    /// </summary>
    private void updateShow()
    {
        // Runs every frame: the BTBack overlay on the launch button is shown while nothing is
        // selected. The activeSelf checks avoid calling SetActive each frame.
        if (goodsNum_now > 0)
        {
            if (transform.Find("GoBT").Find("BTBack").gameObject.activeSelf == true)
            {
                transform.Find("GoBT").Find("BTBack").gameObject.SetActive(false);
            }
        }
        else
        {
            if (transform.Find("GoBT").Find("BTBack").gameObject.activeSelf == false)
            {
                transform.Find("GoBT").Find("BTBack").gameObject.SetActive(true);
            }
        }
    }

    /// <summary>
    /// 开启时需要展示的东西
    /// </summary>
    private void OnEnableShow()
    {
        DataShow();
        ShipPointShow();
        CanSelectShow();
        SelectedShow();

    }

    /// <summary>
    /// 船点之类的展示
    /// </summary>
    private void ShipPointShow()
    {
       
        // Travel days are point field 1 divided by ship stat 1, rounded up, e.g. 250 / 60 = 4.17
        // gives 5. GoBT stores the same figure.
        transform.Find("ShipPoint").GetComponent<Text>().text = "目的地：@（航程$天）".Replace("@", MainLoad.AllShipPoint[transform.parent.parent.GetComponent<ShopShipPanel>().PointID_click][0])
            .Replace("$", Mathf.CeilToInt(float.Parse(MainLoad.AllShipPoint[transform.parent.parent.GetComponent<ShopShipPanel>().PointID_click][1]) /
            FormulaData.ShipData_Get(transform.parent.parent.GetComponent<ShopShipPanel>().ShipID_click)[1]).ToString());
        // Template fields: @ is the class name, ^ the arrow and $ the magnitude, giving e.g. the
        // class name then ↑30%.
        transform.Find("PriceA").GetComponent<Text>().text = "@价格：^$%".Replace("@", MainLoad.AllGoodsClassName[GoodsClassID[0]])
            .Replace("^",ArrowShow[0])
            .Replace("$", PriceAB[0].ToString());
        transform.Find("PriceB").GetComponent<Text>().text = "@价格：^$%".Replace("@", MainLoad.AllGoodsClassName[GoodsClassID[1]])
            .Replace("^", ArrowShow[1])
            .Replace("$", PriceAB[1].ToString());
    }

    /// <summary>
    /// 展示数据部分
    /// </summary>
    private void DataShow()
    {
        // Totals are recomputed from Selected on each call rather than tracked, so every change to
        // Selected must be followed by DataShow.
        goodsNum_now = 0;//目前选择的商品总数先清空
        for (int a = 0; a < Selected.Count; a++)
        {
            goodsNum_now += int.Parse(Selected[a][1]);
        }
        ConisNum_Get = 0;//将获得的金币数也先清空一下
        for (int a = 0; a < Selected.Count; a++)
        {
            // Per row: base value (AllGoods field 1) × count × destination percentage for its
            // class / 100, rounded up per row, e.g. 20 × 50 × 1.30 = 1300 coins.
            ConisNum_Get += Mathf.CeilToInt(int.Parse(MainLoad.AllGoods[int.Parse(Selected[a][0])][1]) * int.Parse(Selected[a][1]) 
                * (MainLoad.ShipPointData_now[transform.parent.parent.GetComponent<ShopShipPanel>().PointID_click][int.Parse(MainLoad.AllGoods[int.Parse(Selected[a][0])][2])] / 100f));//当前商品初始总价值*到达目的地时的该商品市场价百分比=当前商品到达目的地时的价值
        }

        transform.Find("TipB").GetComponent<Text>().text = "已选择商品(@/$)".Replace("@", goodsNum_now.ToString()).Replace("$", goodsNum_Can.ToString());
        transform.Find("Conis").Find("Num").GetComponent<Text>().text = FormulaData.ShowNumDanwei(ConisNum_Get);
    }

    /// <summary>
    /// 关于两个表的展示
    /// </summary>
    private void CanSelectShow() {//可选择的表
        // Destroy is deferred to the end of the frame, so childCount and GetChild indices stay
        // stable through this forward loop. The old children linger until then beside the new
        // ones.
        for (int a = 0; a < transform.Find("CanSelect").Find("Viewport").Find("Content").childCount; a++)//先清空
        {
            Destroy(transform.Find("CanSelect").Find("Viewport").Find("Content").GetChild(a).gameObject);
        }
        // Width gives each item 150 units plus a 10 margin. For 3 items the width is 460 and the
        // items sit at x = 80, 230 and 380.
        transform.Find("CanSelect").Find("Viewport").Find("Content").GetComponent<RectTransform>().SetSizeWithCurrentAnchors(RectTransform.Axis.Horizontal, 10 + 150 * CanSelect.Count);//设置每格的长度
        for (int a = 0; a < CanSelect.Count; a++) {//开始描点
            GameObject b = Instantiate(Resources.Load("AllGoods/click/"+CanSelect[a][0]) as GameObject);
            b.name = CanSelect[a][0];
            // ShowID 0 tags the item as part of the can-select table; SelectedShow uses 1.
            b.transform.GetComponent<PerGoodsCanClick>().ShowID = 0;
            b.transform.Find("Num").GetComponent<Text>().text = CanSelect[a][1];
            // Assigning parent keeps the world scale, which is why the local scale is reset right
            // after.
            b.transform.parent = transform.Find("CanSelect").Find("Viewport").Find("Content");
            b.transform.localScale = new Vector3(1, 1, 1);
            b.transform.localPosition = new Vector3(80+150 * (a), 0, 0);
        }
    }

    /// <summary>
    /// Same layout as CanSelectShow, but built from Selected and tagged with ShowID 1.
    /// </summary>
    private void SelectedShow()
    {//已选择的表
        for (int a = 0; a < transform.Find("Selected").Find("Viewport").Find("Content").childCount; a++)//先清空
        {
            Destroy(transform.Find("Selected").Find("Viewport").Find("Content").GetChild(a).gameObject);
        }
        transform.Find("Selected").Find("Viewport").Find("Content").GetComponent<RectTransform>().SetSizeWithCurrentAnchors(RectTransform.Axis.Horizontal, 10 + 150 * Selected.Count);//设置每格的长度
        for (int a = 0; a < Selected.Count; a++)
        {//开始描点
            GameObject b = Instantiate(Resources.Load("AllGoods/click/" + Selected[a][0]) as GameObject);
            b.name = Selected[a][0];
            b.transform.GetComponent<PerGoodsCanClick>().ShowID = 1;
            b.transform.Find("Num").GetComponent<Text>().text = Selected[a][1];
            b.transform.parent = transform.Find("Selected").Find("Viewport").Find("Content");
            b.transform.localScale = new Vector3(1, 1, 1);
            b.transform.localPosition = new Vector3(80 + 150 * (a), 0, 0);
        }
    }

    /// <summary>
    /// 增加
    /// </summary>
    /// <param name="goodsID"></param>
    private void AddGoodsBT(string goodsID) {
        // a stays 0 when goodsID is not in CanSelect.
        int a = 0;//当前存在的数量
        int perSelect = 0;//本次将要选择的数量
        for (int b = 0; b < CanSelect.Count; b++) {//找到当前选择的这个道具的数量
            if (goodsID == CanSelect[b][0]) {
                a = int.Parse(CanSelect[b][1]);
                break;
            }
        }

        // perSelect is the smaller of perSelectNum or the row's full count, capped by free
        // capacity. With capacity 120, 100 selected and 80 held, 100 + 50 > 120, so 20 are moved.
        if (a > perSelectNum) {//如果当前道具数量大于每次增加的数量，就添加perSelectNum个
            if (goodsNum_now + perSelectNum > goodsNum_Can)//但是已选择的东西加上这些以后会大于可选择的总量
            {
                perSelect = goodsNum_Can - goodsNum_now;//那本次可增加的就是goodsNum_Can - goodsNum_now
            }
            else
            {
                perSelect = perSelectNum;//加起来还没超出可选择的总量
            }
        } else {//如果不够perSelectNum个了
            if (goodsNum_now + a > goodsNum_Can)//加起来超出可选择的总量
            {
                perSelect = goodsNum_Can - goodsNum_now;//那本次可增加的就是goodsNum_Can - goodsNum_now
            }
            else {
                perSelect = a;//没超出就全部加上
            }
        }

        // When the ship is already full nothing moves, perSelectNumNow is set to 0 and a full-load
        // tip is queued.
        if (goodsNum_now < goodsNum_Can) {//如果当前已选择的比可选择的小就执行
            bool isHave = false;//当前已选择的里有没有当前想选择的
            for (int b = 0; b < Selected.Count; b++) {//对每一个已经选择的
                if (goodsID == Selected[b][0]) {//如果里面有当前想选择的
                    isHave = true;//表示当前选择的这个商品已经出现在已选择的那个表了
                    Selected[b][1] = (int.Parse(Selected[b][1]) + perSelect).ToString();//设置选择的数量为已经选择的+增加的
                    break;//那就直接停止了
                }
            }
            if (isHave == false)//如果当前已选择的里面没有当前想选择的，就添加
            {
                Selected.Add(new List<string> { goodsID, perSelect.ToString() });
            }

            /*下面是对可选择列表的操作*/
            for (int b = 0; b < CanSelect.Count; b++)
            {
                //添加命令已经结束，那就可以在可选择列表中删除掉所有已经添加的
                if (goodsID == CanSelect[b][0])
                {
                    CanSelect[b][1] = (int.Parse(CanSelect[b][1]) - perSelect).ToString();//设置可选择里当前被添加的商品的数量为可选择的-本次添加的
                    if (int.Parse(CanSelect[b][1]) <= 0)//如果设置后当前这个被添加的商品数量不大于0了
                    {
                        // Removing a row changes the table's layout, so the flag asks for a
                        // CanSelectShow redraw. A plain count edit does not.
                        CanSelect.RemoveAt(b);//直接删除
                        isCanSelectedUpdate = true;
                    }
                    break;
                }
            }


            // The clicked row lowers its count by what was really moved (0 when refused below).
            MainLoad.perSelectNumNow = perSelect;
            // DataShow always refreshes the totals. Selected is always redrawn because a new row
            // may have been appended.
            DataShow();
            if (isCanSelectedUpdate == true) {
                isCanSelectedUpdate = false;
                CanSelectShow();
            }
            SelectedShow();

        }
        else
        {
            MainLoad.perSelectNumNow = 0;
            MainLoad.TipShow.Add(new List<string> { "1", "已达目前最大载量！" });
        }
    }

    /// <summary>
    /// 同样啊只是反向
    /// </summary>
    /// <param name="goodsID"></param>
    private void RemoveGoodsBT(string goodsID)
    {
        // Reverse of AddGoodsBT, with no capacity check: at most perSelectNum goes back per click,
        // e.g. 70 selected returns 50, then 20 on the next click.
        int a = 0;//当前存在的数量
        int perSelect = 0;//本次将要移除的数量
        for (int b = 0; b < Selected.Count; b++)
        {//找到当前已选择的这个道具的数量
            if (goodsID == Selected[b][0])
            {
                a = int.Parse(Selected[b][1]);
                break;
            }
        }

        if (a > perSelectNum)
        {//如果当前道具数量大于每次移除的数量
            perSelect = perSelectNum;//删除的也一样是perSelectNum
        }
        else
        {//如果不够perSelectNum个了
            perSelect = a;//那就全部移除
        }

        
            
            /*下面是对可选择列表的操作*/
            bool isHave = false;
            for (int b = 0; b < CanSelect.Count; b++)//还是先要找有没有
            {
                //可选择列表里已有当前商品，就加回去
                if (goodsID == CanSelect[b][0])
                {
                isHave = true;
                    CanSelect[b][1] = (int.Parse(CanSelect[b][1])+ perSelect).ToString();//如果have就添加到已有的那个表格中
                    break;
                }
            }
            // Goods whose CanSelect row was removed when emptied come back as a new row at the
            // end.
            if (isHave == false)
            {
                CanSelect.Add(new List<string> { goodsID, perSelect.ToString() });//没有就直接添加
            }
                

        //已选择里面对当前想要移除的数量进行删减
        for (int b = 0; b < Selected.Count; b++)
        {
            if (goodsID == Selected[b][0])
            {
                Selected[b][1] = (int.Parse(Selected[b][1]) - perSelect).ToString();//设置已选择里当前商品的数量为已选择的-本次移除的
                if (int.Parse(Selected[b][1]) <= 0)//如果设置后当前这个商品数量不大于0了
                {
                    // The emptied row leaves Selected, so the flag triggers a SelectedShow redraw.
                    Selected.RemoveAt(b);//直接删除
                    isSelectedUpdate = true;
                }
                break;
            }
        }

        MainLoad.perSelectNumNow = perSelect;
        DataShow();//数据展示是必须的
        // CanSelect is always redrawn since a row may have been appended; Selected only when one
        // of its rows vanished.
        CanSelectShow();
        if (isSelectedUpdate == true)
        {
            isSelectedUpdate = false;
            SelectedShow();
        }

    }

    /// <summary>
    /// 启航
    /// </summary>
    private void GoBT() {

        // The UI sound is requested on every press, including refused ones.
        MainLoad.UIAudioID = 1;

        // Launch needs at least one selected unit.
        if (goodsNum_now > 0)
        {//必须选择东西才能开船
            MainLoad.TipShow.Add(new List<string> { "0", "船只起航，经验值+@".Replace("@", MainLoad.EXPForAct[17].ToString()) });
            FormulaData.AddExp(MainLoad.EXPForAct[17]);
            MainLoad.isGamePause = false;
            for (int a = 0; a < Selected.Count; a++) {//对于当前已选择的东西
                for (int b = 0; b < MainLoad.PropHave.Count; b++) {//对于每一件库存商品
                    if (Selected[a][0] == MainLoad.PropHave[b][0]) {//如果找到其和已选择里面的东西一致时
                        // Each selected row is subtracted from the inventory row with the same ID.
                        // A row at zero or below is removed, and the break right after stops the
                        // shifted index from being read again.
                        MainLoad.PropHave[b][1] = (int.Parse(MainLoad.PropHave[b][1]) - int.Parse(Selected[a][1])).ToString();//当前库存的商品-已选择的商品
                        if (int.Parse(MainLoad.PropHave[b][1]) <= 0) {//如果设置后不大于0
                            MainLoad.PropHave.RemoveAt(b);//那就删掉它
                        }
                        break;//然后跳出第二个循环
                    }
                }
            }

            #region 记录当前运送所记录的数据
            //记录ID
            MainLoad.ShipID_Go = transform.parent.parent.GetComponent<ShopShipPanel>().ShipID_click;
            //记录当前商船运送的总价值
            MainLoad.ShipHave_now[transform.parent.parent.GetComponent<ShopShipPanel>().ShipID_click][4] =ConisNum_Get.ToString();//记录当前预估卖出的金币总数
            //记录当前商船预计到达目的地的时间
            MainLoad.ShipHave_now[transform.parent.parent.GetComponent<ShopShipPanel>().ShipID_click][3] = Mathf.CeilToInt(float.Parse(MainLoad.AllShipPoint[transform.parent.parent.GetComponent<ShopShipPanel>().PointID_click][1]) /
            FormulaData.ShipData_Get(transform.parent.parent.GetComponent<ShopShipPanel>().ShipID_click)[1]).ToString();
            #endregion
            // The record now holds the DataShow coin estimate in field 4 and the ShipPointShow day
            // count in field 3. A save is then requested, PanelA is shown and this panel's parent
            // is hidden.
            MainLoad.isSaveData = true;
            transform.parent.parent.Find("PanelA").gameObject.SetActive(true);
            transform.parent.gameObject.SetActive(false);

        }
        else
        {
            MainLoad.TipShow.Add(new List<string> { "1", "未选择任何要出售的商品！" });
        }


    }

    /// <summary>
    /// 返回
    /// </summary>
    private void ExitBT()
    {
        MainLoad.UIAudioID = 1;
        // Unpauses and returns to the SelectPoint sibling. PropHave is unchanged, and OnEnableData
        // drops the selection on the next open.
        MainLoad.isGamePause = false;

        transform.parent.Find("SelectPoint").gameObject.SetActive(true);
        this.gameObject.SetActive(false);
    }

}
