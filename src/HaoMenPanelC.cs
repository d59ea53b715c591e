/*
 * Runs the confirmation dialog for one buy-or-sell trade chosen on the parent HaoMenPanel, whose
 * HaoMenTradeID_Click selects a row of MainLoad.HaoMenTrade_now. In that row, index 1 is the goods
 * id, 2 the quantity, 3 the unit price, and 4 selects selling when it is "0" and buying otherwise.
 * Enabling the panel pauses the game, fills the labels and goods preview once, and slides the
 * panel in. Update then re-checks each frame whether the trade can be completed. Confirming moves
 * coins and items in MainLoad, removes the trade row, requests a save and returns to the sibling
 * PanelB, while cancelling only unpauses and returns.
 */
using UnityEngine;
using UnityEngine.UI;
using Random = System.Random;
using System;
using UnityEngine.SceneManagement;
using DG.Tweening;

public class HaoMenPanelC : MonoBehaviour
{
    /// <summary>
    /// Owned count of the traded goods, found in OnEnableShow; it stays 0 when the goods id has no
    /// PropHave entry.
    /// </summary>
    private int propHaveNum = 0;
    // Start is called before the first frame update
    void Start()
    {
        //逻辑按钮指定
        {
            transform.Find("CancelBT").GetComponent<Button>().onClick.AddListener(() => { CancelBT(); });
            transform.Find("SureBT").GetComponent<Button>().onClick.AddListener(() => { SureBT(); });
        }

        //初始化显示
        initShow();
    }

    // Update is called once per frame
    void Update()
    {
        updateShow();
    }
    void OnEnable()
    {
        // Starts 500 units above its resting place so the tween at the end of OnEnable slides it
        // down to y = 0 over 0.3 s.
        transform.localPosition = new Vector3(0, 500f, 0);
        //初始化数据
        OnEnableData();
        //初始化显示
        OnEnableShow();
        //动态效果
        transform.DOLocalMoveY(0, 0.3f).SetEase(Ease.OutSine);
    }


    //初始化显示
    private void initShow()
    {
        {
            transform.Find("TipB").GetComponent<Text>().text = "价格";
            transform.Find("CancelBT").Find("Text").GetComponent<Text>().text = "取消";
            transform.Find("SureBT").Find("Text").GetComponent<Text>().text = "确定";
        }
    }
    /// <summary>
    /// Pauses the game while the dialog is open. Only CancelBT and a completed trade in SureBT
    /// clear the pause, so a failed confirm leaves the game paused with the panel still up.
    /// </summary>
    void OnEnableData()
    {
        //界面的初始化，将数值全部重制
        MainLoad.isGamePause = true;
    }
    void OnEnableShow()
    {
        int i;
        // Sell branch: finds how many of the goods the player holds by matching the goods id
        // against the first field of each PropHave entry.
        if (MainLoad.HaoMenTrade_now[transform.parent.GetComponent<HaoMenPanel>().HaoMenTradeID_Click][4] == "0") {
            transform.Find("TipA").GetComponent<Text>().text = "确定要出售一下商品吗？";
            propHaveNum = 0;
            for (i = 0; i < MainLoad.PropHave.Count; i++) {
                if (MainLoad.HaoMenTrade_now[transform.parent.GetComponent<HaoMenPanel>().HaoMenTradeID_Click][1] == MainLoad.PropHave[i][0]) {
                    propHaveNum = int.Parse(MainLoad.PropHave[i][1]);
                    break;
                }
            }
            // The quantity line shows the required amount followed by the owned amount in
            // parentheses, green when the holding covers the trade and red otherwise; e.g. needing
            // 3 while owning 2 gives 数量：3 with a red （2）.
            if (propHaveNum >= int.Parse(MainLoad.HaoMenTrade_now[transform.parent.GetComponent<HaoMenPanel>().HaoMenTradeID_Click][2])) {
                transform.Find("Num").GetComponent<Text>().text = "数量：@<color=#187D00ff>（$）</color>".Replace("@", MainLoad.HaoMenTrade_now[transform.parent.GetComponent<HaoMenPanel>().HaoMenTradeID_Click][2]).Replace("$", propHaveNum.ToString());
            } else {
                transform.Find("Num").GetComponent<Text>().text = "数量：@<color=#B50000ff>（$）</color>".Replace("@", MainLoad.HaoMenTrade_now[transform.parent.GetComponent<HaoMenPanel>().HaoMenTradeID_Click][2]).Replace("$", propHaveNum.ToString());
            }
        } else {
            // Buying shows only the quantity; whether the player can afford it is reflected only
            // by the button state set in updateShow.
            transform.Find("TipA").GetComponent<Text>().text = "确定要购买一下商品吗？";
            transform.Find("Num").GetComponent<Text>().text = "数量：@".Replace("@", MainLoad.HaoMenTrade_now[transform.parent.GetComponent<HaoMenPanel>().HaoMenTradeID_Click][2]);
        }
        // The goods id is parsed to index AllGoods, whose first field is the displayed name.
        transform.Find("Name").GetComponent<Text>().text = "商品：@".Replace("@", MainLoad.AllGoods[int.Parse(MainLoad.HaoMenTrade_now[transform.parent.GetComponent<HaoMenPanel>().HaoMenTradeID_Click][1])][0]);
        // Shows the unit price from field 3, not the total; the amount charged or paid is quantity
        // times this price.
        transform.Find("Price").Find("Num").GetComponent<Text>().text = FormulaData.ShowNumDanwei(int.Parse(MainLoad.HaoMenTrade_now[transform.parent.GetComponent<HaoMenPanel>().HaoMenTradeID_Click][3]));

        // Clears any preview left from a previous opening before adding a new one.
        for (i = 0; i < transform.Find("GoodsShow").childCount; i++) {
            Destroy(transform.Find("GoodsShow").GetChild(i).gameObject);
        }
        GameObject knowStyle = Instantiate((GameObject)Resources.Load("AllGoods/Have/" + MainLoad.HaoMenTrade_now[transform.parent.GetComponent<HaoMenPanel>().HaoMenTradeID_Click][1]));
        // Assigning transform.parent keeps the world position, so scale and local position are
        // reset afterwards to fit the preview into GoodsShow; its Num label is blanked so no count
        // is shown.
        knowStyle.transform.parent = transform.Find("GoodsShow");
        knowStyle.transform.Find("Num").GetComponent<Text>().text = " ";
        knowStyle.transform.localScale = new(1, 1, 1);
        knowStyle.transform.localPosition = new(0, 0, 0);
    }
    /// <summary>
    /// Runs every frame so the confirm button follows inventory or coin changes while the dialog is
    /// open. The BTBack child of SureBT is shown when the trade cannot be completed and hidden when
    /// it can, and activeSelf is checked first so SetActive is called only on a change.
    /// </summary>
    void updateShow()
    {
        int i;
        if (MainLoad.HaoMenTrade_now[transform.parent.GetComponent<HaoMenPanel>().HaoMenTradeID_Click][4] == "0") {
            // Stays false when the goods are absent from PropHave or are held in a smaller
            // quantity than the trade needs.
            bool have = false;
            for (i = 0; i < MainLoad.PropHave.Count; i++) {
                if (MainLoad.HaoMenTrade_now[transform.parent.GetComponent<HaoMenPanel>().HaoMenTradeID_Click][1] == MainLoad.PropHave[i][0]) {
                    if (int.Parse(MainLoad.PropHave[i][1]) >= int.Parse(MainLoad.HaoMenTrade_now[transform.parent.GetComponent<HaoMenPanel>().HaoMenTradeID_Click][2])) {
                        have = true;
                    }
                    break;
                }
            }
            if (!have) {
                if (!transform.Find("SureBT").Find("BTBack").gameObject.activeSelf) {
                    transform.Find("SureBT").Find("BTBack").gameObject.SetActive(true);
                }
            } else {
                if (transform.Find("SureBT").Find("BTBack").gameObject.activeSelf) {
                    transform.Find("SureBT").Find("BTBack").gameObject.SetActive(false);
                }
            }
        } else {
            // Buying needs at least quantity times unit price, compared against
            // FormulaData.CoinsBiJiao(); e.g. 4 items at 25 each need 100.
            if (FormulaData.CoinsBiJiao() >= int.Parse(MainLoad.HaoMenTrade_now[transform.parent.GetComponent<HaoMenPanel>().HaoMenTradeID_Click][2]) * int.Parse(MainLoad.HaoMenTrade_now[transform.parent.GetComponent<HaoMenPanel>().HaoMenTradeID_Click][3])) {
                if (transform.Find("SureBT").Find("BTBack").gameObject.activeSelf) {
                    transform.Find("SureBT").Find("BTBack").gameObject.SetActive(false);
                }
            } else {
                if (!transform.Find("SureBT").Find("BTBack").gameObject.activeSelf) {
                    transform.Find("SureBT").Find("BTBack").gameObject.SetActive(true);
                }
            }
        }
    }
    /// <summary>
    /// Leaves the trade untouched, unpauses the game and hands control back to PanelB.
    /// </summary>
    void CancelBT()
    {
        MainLoad.UIAudioID = 1;
        MainLoad.isGamePause = false;
        transform.parent.Find("PanelB").gameObject.SetActive(true);
        gameObject.SetActive(false);
    }
    /// <summary>
    /// Re-checks the same conditions as updateShow instead of relying on the button state, then
    /// applies the trade and closes. On failure it queues an error tip and keeps the dialog open.
    /// </summary>
    void SureBT()
    {
        bool have = false;
        int i;
        MainLoad.UIAudioID = 1;
        if (MainLoad.HaoMenTrade_now[transform.parent.GetComponent<HaoMenPanel>().HaoMenTradeID_Click][4] == "0") {
            for (i = 0; i < MainLoad.PropHave.Count; i++) {
                if (MainLoad.HaoMenTrade_now[transform.parent.GetComponent<HaoMenPanel>().HaoMenTradeID_Click][1] == MainLoad.PropHave[i][0]) {
                    if (int.Parse(MainLoad.PropHave[i][1]) >= int.Parse(MainLoad.HaoMenTrade_now[transform.parent.GetComponent<HaoMenPanel>().HaoMenTradeID_Click][2])) {
                        have = true;
                        // Credits quantity times unit price with mode "A", then subtracts the sold
                        // quantity; e.g. holding 5 and selling 3 leaves 2, while selling 3 of 3
                        // reaches 0 and the entry is removed.
                        FormulaData.AddOrRemoveCoins(int.Parse(MainLoad.HaoMenTrade_now[transform.parent.GetComponent<HaoMenPanel>().HaoMenTradeID_Click][2]) * int.Parse(MainLoad.HaoMenTrade_now[transform.parent.GetComponent<HaoMenPanel>().HaoMenTradeID_Click][3]), "A");
                        MainLoad.PropHave[i][1] = (int.Parse(MainLoad.PropHave[i][1]) - int.Parse(MainLoad.HaoMenTrade_now[transform.parent.GetComponent<HaoMenPanel>().HaoMenTradeID_Click][2])).ToString();
                        if (int.Parse(MainLoad.PropHave[i][1]) <= 0) {
                            MainLoad.PropHave.RemoveAt(i);
                        }
                        // A sale and a purchase both grant the experience at EXPForAct[12], queue
                        // a tip with that amount and report task "8".
                        FormulaData.AddExp(MainLoad.EXPForAct[12]);
                        MainLoad.TipShow.Add(new() { "5", MainLoad.EXPForAct[12].ToString() });
                        FormulaData.TaskFinish("8");
                        MainLoad.TipShow.Add(new() { "2", (int.Parse(MainLoad.HaoMenTrade_now[transform.parent.GetComponent<HaoMenPanel>().HaoMenTradeID_Click][2]) * int.Parse(MainLoad.HaoMenTrade_now[transform.parent.GetComponent<HaoMenPanel>().HaoMenTradeID_Click][3])).ToString() });
                        // The row is removed only after every read of it above, since afterwards
                        // the same index refers to a different trade or lies past the end of the
                        // list.
                        MainLoad.HaoMenTrade_now.RemoveAt(transform.parent.GetComponent<HaoMenPanel>().HaoMenTradeID_Click);
                        MainLoad.isUpdateHaoMenTrade = true;
                        MainLoad.isGamePause = false;
                        transform.parent.Find("PanelB").gameObject.SetActive(true);
                        MainLoad.isSaveData = true;
                        gameObject.SetActive(false);
                    }
                    // Stops at the first matching entry whether or not it held enough, so at most
                    // one PropHave entry is touched.
                    break;
                }
            }

            if (!have) {
                MainLoad.TipShow.Add(new() { "1", "该商品库存不足！" });
            }
        } else {
            if (FormulaData.CoinsBiJiao() >= int.Parse(MainLoad.HaoMenTrade_now[transform.parent.GetComponent<HaoMenPanel>().HaoMenTradeID_Click][2]) * int.Parse(MainLoad.HaoMenTrade_now[transform.parent.GetComponent<HaoMenPanel>().HaoMenTradeID_Click][3])) {
                // Charges the total with mode "R", then adds the quantity to an existing entry for
                // the goods. If none exists, it appends a new [id, quantity] entry.
                FormulaData.AddOrRemoveCoins(int.Parse(MainLoad.HaoMenTrade_now[transform.parent.GetComponent<HaoMenPanel>().HaoMenTradeID_Click][2]) * int.Parse(MainLoad.HaoMenTrade_now[transform.parent.GetComponent<HaoMenPanel>().HaoMenTradeID_Click][3]), "R");
                have = false;
                for (i = 0; i < MainLoad.PropHave.Count; i++) {
                    if (MainLoad.HaoMenTrade_now[transform.parent.GetComponent<HaoMenPanel>().HaoMenTradeID_Click][1] == MainLoad.PropHave[i][0]) {
                        have = true;
                        MainLoad.PropHave[i][1] = (int.Parse(MainLoad.PropHave[i][1]) + int.Parse(MainLoad.HaoMenTrade_now[transform.parent.GetComponent<HaoMenPanel>().HaoMenTradeID_Click][2])).ToString();
                        break;
                    }
                }
                if (!have) {
                    MainLoad.PropHave.Add(new() { MainLoad.HaoMenTrade_now[transform.parent.GetComponent<HaoMenPanel>().HaoMenTradeID_Click][1], MainLoad.HaoMenTrade_now[transform.parent.GetComponent<HaoMenPanel>().HaoMenTradeID_Click][2] });
                }
                FormulaData.AddExp(MainLoad.EXPForAct[12]);
                MainLoad.TipShow.Add(new() { "5", MainLoad.EXPForAct[12].ToString() });
                FormulaData.TaskFinish("8");
                // The purchase tip carries the goods id and quantity joined by a vertical bar,
                // where the sale tip carries the coin total.
                MainLoad.TipShow.Add(new() { "4", MainLoad.HaoMenTrade_now[transform.parent.GetComponent<HaoMenPanel>().HaoMenTradeID_Click][1] + "|" + MainLoad.HaoMenTrade_now[transform.parent.GetComponent<HaoMenPanel>().HaoMenTradeID_Click][2] });
                MainLoad.HaoMenTrade_now.RemoveAt(transform.parent.GetComponent<HaoMenPanel>().HaoMenTradeID_Click);
                MainLoad.isUpdateHaoMenTrade = true;
                MainLoad.isGamePause = false;
                transform.parent.Find("PanelB").gameObject.SetActive(true);
                MainLoad.isSaveData = true;
                gameObject.SetActive(false);
            } else {
                MainLoad.TipShow.Add(new() { "1", "银钱不足！" });
            }
        }
    }
}
