/*
 * Drives a panel host from static flags on MainLoad. Every frame it shows or hides each named
 * child panel to match its open flag, shows the Back button while any panel is open, and copies
 * that state to MainLoad.isOpenUI. It also drains the shared MainLoad.TipShow queue, spawning one
 * tip prefab under this object every sixteen frames; the entry's first string picks the prefab and
 * styling and the second carries the value. Back clears every open flag, and the panels then close
 * on the next UpdateShow pass, so panels open and close only through their flags.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class PanelUI : MonoBehaviour
{
    /// <summary>
    /// Recomputed from scratch at the start of each UpdateShow; true when at least one panel flag
    /// was set during that pass.
    /// </summary>
    bool isBackShow=false;
    /// <summary>
    /// Frames left before the next queued tip may spawn, where 0 means ready. It counts Update
    /// calls rather than seconds, so tip spacing follows the frame rate.
    /// </summary>
    int TipShowCD = 0;
    /// <summary>
    /// Prefabs loaded once in initData and cloned for each tip; they stay null until Start has run.
    /// </summary>
    GameObject TextTip; GameObject CoinsTip; GameObject ExpTip; GameObject MemoryTip; GameObject PropTip;
    GameObject UpLvTip;
    /// <summary>
    /// Start runs before this object's first Update, so the prefabs are loaded before UpdateTipShow
    /// can clone them.
    /// </summary>
    void Start()
    {
        // The child must be named exactly "Back"; otherwise Find returns null and the chained
        // GetComponent call throws.
        transform.Find("Back").GetComponent<Button>().onClick.AddListener(delegate ()
        {
            BackBT();
        });
        initData();
    }
    /// <summary>
    /// Both steps poll MainLoad every frame rather than reacting to events, so a flag change shows
    /// up within one frame.
    /// </summary>
    void Update()
    {
        UpdateShow();
        UpdateTipShow();
    }
    /// <summary>
    /// Resources.Load returns null for a path that does not exist under a Resources folder, and the
    /// matching Instantiate in UpdateTipShow would then throw.
    /// </summary>
    void initData()
    {
        TextTip = Resources.Load<GameObject>("TipShow/TextTip");
        CoinsTip = Resources.Load<GameObject>("TipShow/CoinsTip");
        ExpTip= Resources.Load<GameObject>("TipShow/ExpTip");
        MemoryTip = Resources.Load<GameObject>("TipShow/MemoryTip");
        PropTip = Resources.Load<GameObject>("TipShow/PropTip");
        UpLvTip= Resources.Load<GameObject>("TipShow/UpLvTip");
    }
    /// <summary>
    /// Every block below follows the same rule: if its MainLoad flag is true, it marks isBackShow
    /// and activates the named child; otherwise it deactivates that child. SetActive is called only
    /// when the current state differs. Several flags may be true at once, and all of their panels
    /// are then shown together.
    /// </summary>
    void UpdateShow()
    {
        // Reset first so the result reflects only this frame's flags; a leftover true would keep
        // the Back button up after every panel had closed.
        isBackShow = false;
        if (MainLoad.isOpenSkillPanel == true)
        {
            isBackShow = true;
            // Find looks only at direct children with this exact name; a renamed or missing child
            // makes it return null, and the .gameObject access then throws a
            // NullReferenceException.
            if (transform.Find("SkillPanel").gameObject.activeSelf == false)
            {
                transform.Find("SkillPanel").gameObject.SetActive(true);
            }
        }
        else
        {
            if (transform.Find("SkillPanel").gameObject.activeSelf == true)
            {
                transform.Find("SkillPanel").gameObject.SetActive(false);
            }
        }

        if (MainLoad.isOpenKnowPanel == true)
        {
            isBackShow = true;
            if (transform.Find("KnowPanel").gameObject.activeSelf == false)
            {
                transform.Find("KnowPanel").gameObject.SetActive(true);
            }
        }
        else
        {
            if (transform.Find("KnowPanel").gameObject.activeSelf == true)
            {
                transform.Find("KnowPanel").gameObject.SetActive(false);
            }
        }
        if (MainLoad.isOpenAllGoodsPanel == true)
        {
            isBackShow = true;
            if (transform.Find("AllGoodsPanel").gameObject.activeSelf == false)
            {
                transform.Find("AllGoodsPanel").gameObject.SetActive(true);
            }
        }
        else
        {
            if (transform.Find("AllGoodsPanel").gameObject.activeSelf == true)
            {
                transform.Find("AllGoodsPanel").gameObject.SetActive(false);
            }
        }
        if (MainLoad.isOpenSetPanel == true)
        {
            isBackShow = true;
            if (transform.Find("SetPanel").gameObject.activeSelf == false)
            {
                transform.Find("SetPanel").gameObject.SetActive(true);
            }
        }
        else
        {
            if (transform.Find("SetPanel").gameObject.activeSelf == true)
            {
                transform.Find("SetPanel").gameObject.SetActive(false);
            }
        }
        if (MainLoad.isOpenSignPanel == true)
        {
            isBackShow = true;
            if (transform.Find("SignPanel").gameObject.activeSelf == false)
            {
                transform.Find("SignPanel").gameObject.SetActive(true);
            }
        }
        else
        {
            if (transform.Find("SignPanel").gameObject.activeSelf == true)
            {
                transform.Find("SignPanel").gameObject.SetActive(false);
            }
        }
        if (MainLoad.isOpenTaskPanel == true)
        {
            isBackShow = true;
            if (transform.Find("TaskPanel").gameObject.activeSelf == false)
            {
                transform.Find("TaskPanel").gameObject.SetActive(true);
            }
        }
        else
        {
            if (transform.Find("TaskPanel").gameObject.activeSelf == true)
            {
                transform.Find("TaskPanel").gameObject.SetActive(false);
            }
        }
        if (MainLoad.isOpenHaoMenPanel == true)
        {
            isBackShow = true;
            if (transform.Find("HaoMenPanel").gameObject.activeSelf == false)
            {
                transform.Find("HaoMenPanel").gameObject.SetActive(true);
            }
        }
        else
        {
            if (transform.Find("HaoMenPanel").gameObject.activeSelf == true)
            {
                transform.Find("HaoMenPanel").gameObject.SetActive(false);
            }
        }
        if (MainLoad.isOpenXishuaiPanel == true)
        {
            isBackShow = true;
            if (transform.Find("XishuaiPanel").gameObject.activeSelf == false)
            {
                transform.Find("XishuaiPanel").gameObject.SetActive(true);
            }
        }
        else
        {
            if (transform.Find("XishuaiPanel").gameObject.activeSelf == true)
            {
                transform.Find("XishuaiPanel").gameObject.SetActive(false);
            }
        }
        if (MainLoad.isOpenGetMemoryPanel == true)
        {
            isBackShow = true;
            if (transform.Find("GetMemoryPanel").gameObject.activeSelf == false)
            {
                transform.Find("GetMemoryPanel").gameObject.SetActive(true);
            }
        }
        else
        {
            if (transform.Find("GetMemoryPanel").gameObject.activeSelf == true)
            {
                transform.Find("GetMemoryPanel").gameObject.SetActive(false);
            }
        }
        if (MainLoad.isOpenMarketPanel == true)
        {
            isBackShow = true;
            if (transform.Find("MarketPanel").gameObject.activeSelf == false)
            {
                transform.Find("MarketPanel").gameObject.SetActive(true);
            }
        }
        else
        {
            if (transform.Find("MarketPanel").gameObject.activeSelf == true)
            {
                transform.Find("MarketPanel").gameObject.SetActive(false);
            }
        }
        if (MainLoad.isOpenMeetAskPanel == true)
        {
            isBackShow = true;
            if (transform.Find("MeetAskPanel").gameObject.activeSelf == false)
            {
                transform.Find("MeetAskPanel").gameObject.SetActive(true);
            }
        }
        else
        {
            if (transform.Find("MeetAskPanel").gameObject.activeSelf == true)
            {
                transform.Find("MeetAskPanel").gameObject.SetActive(false);
            }
        }
        // The flag is spelled isOpenMeetingpanel with a lower-case p while the child is
        // MeetingPanel; both names must be kept exactly as written.
        if (MainLoad.isOpenMeetingpanel == true)
        {
            isBackShow = true;
            if (transform.Find("MeetingPanel").gameObject.activeSelf == false)
            {
                transform.Find("MeetingPanel").gameObject.SetActive(true);
            }
        }
        else
        {
            if (transform.Find("MeetingPanel").gameObject.activeSelf == true)
            {
                transform.Find("MeetingPanel").gameObject.SetActive(false);
            }
        }
        if (MainLoad.isOpenShopSellPanel == true)
        {
            isBackShow = true;
            if (transform.Find("ShopSellPanel").gameObject.activeSelf == false)
            {
                transform.Find("ShopSellPanel").gameObject.SetActive(true);
            }
        }
        else
        {
            if (transform.Find("ShopSellPanel").gameObject.activeSelf == true)
            {
                transform.Find("ShopSellPanel").gameObject.SetActive(false);
            }
        }
        if (MainLoad.isOpenShopTechPanel == true)
        {
            isBackShow = true;
            if (transform.Find("ShopTechPanel").gameObject.activeSelf == false)
            {
                transform.Find("ShopTechPanel").gameObject.SetActive(true);
            }
        }
        else
        {
            if (transform.Find("ShopTechPanel").gameObject.activeSelf == true)
            {
                transform.Find("ShopTechPanel").gameObject.SetActive(false);
            }
        }
        if (MainLoad.isOpenShopCoinsPanel == true)
        {
            isBackShow = true;
            if (transform.Find("ShopCoinsPanel").gameObject.activeSelf == false)
            {
                transform.Find("ShopCoinsPanel").gameObject.SetActive(true);
            }
        }
        else
        {
            if (transform.Find("ShopCoinsPanel").gameObject.activeSelf == true)
            {
                transform.Find("ShopCoinsPanel").gameObject.SetActive(false);
            }
        }
        if (MainLoad.isOpenShopDangPanel == true)
        {
            isBackShow = true;
            if (transform.Find("ShopDangPanel").gameObject.activeSelf == false)
            {
                transform.Find("ShopDangPanel").gameObject.SetActive(true);
            }
        }
        else
        {
            if (transform.Find("ShopDangPanel").gameObject.activeSelf == true)
            {
                transform.Find("ShopDangPanel").gameObject.SetActive(false);
            }
        }
        if (MainLoad.isOpenShopHotelPanel == true)
        {
            isBackShow = true;
            if (transform.Find("ShopHotelPanel").gameObject.activeSelf == false)
            {
                transform.Find("ShopHotelPanel").gameObject.SetActive(true);
            }
        }
        else
        {
            if (transform.Find("ShopHotelPanel").gameObject.activeSelf == true)
            {
                transform.Find("ShopHotelPanel").gameObject.SetActive(false);
            }
        }
        if (MainLoad.isOpenShopShipPanel == true)
        {
            isBackShow = true;
            if (transform.Find("ShopShipPanel").gameObject.activeSelf == false)
            {
                transform.Find("ShopShipPanel").gameObject.SetActive(true);
            }
        }
        else
        {
            if (transform.Find("ShopShipPanel").gameObject.activeSelf == true)
            {
                transform.Find("ShopShipPanel").gameObject.SetActive(false);
            }
        }
        if (MainLoad.isOpenTradePanel == true)
        {
            isBackShow = true;
            if (transform.Find("TradePanel").gameObject.activeSelf == false)
            {
                transform.Find("TradePanel").gameObject.SetActive(true);
            }
        }
        else
        {
            if (transform.Find("TradePanel").gameObject.activeSelf == true)
            {
                transform.Find("TradePanel").gameObject.SetActive(false);
            }
        }
        if (MainLoad.isOpenTradeGuDPanel == true)
        {
            isBackShow = true;
            if (transform.Find("TradeGuDPanel").gameObject.activeSelf == false)
            {
                transform.Find("TradeGuDPanel").gameObject.SetActive(true);
            }
        }
        else
        {
            if (transform.Find("TradeGuDPanel").gameObject.activeSelf == true)
            {
                transform.Find("TradeGuDPanel").gameObject.SetActive(false);
            }
        }
        if (MainLoad.isOpenBuyShopPanel == true)
        {
            isBackShow = true;
            if (transform.Find("BuyShopPanel").gameObject.activeSelf == false)
            {
                transform.Find("BuyShopPanel").gameObject.SetActive(true);
            }
        }
        else
        {
            if (transform.Find("BuyShopPanel").gameObject.activeSelf == true)
            {
                transform.Find("BuyShopPanel").gameObject.SetActive(false);
            }
        }

        if (MainLoad.isOpenPlayerDataPanel == true)
        {
            isBackShow = true;
            if (transform.Find("PlayerDataPanel").gameObject.activeSelf == false)
            {
                transform.Find("PlayerDataPanel").gameObject.SetActive(true);
            }
        }
        else
        {
            if (transform.Find("PlayerDataPanel").gameObject.activeSelf == true)
            {
                transform.Find("PlayerDataPanel").gameObject.SetActive(false);
            }
        }
        if (MainLoad.isOpenLetterPanel == true)
        {
            isBackShow = true;
            if (transform.Find("LetterPanel").gameObject.activeSelf == false)
            {
                transform.Find("LetterPanel").gameObject.SetActive(true);
            }
        }
        else
        {
            if (transform.Find("LetterPanel").gameObject.activeSelf == true)
            {
                transform.Find("LetterPanel").gameObject.SetActive(false);
            }
        }

        // The flag is isOpenFamousQpanel with a lower-case p, but the child it controls is named
        // FamousQPanel.
        if (MainLoad.isOpenFamousQpanel == true)
        {
            isBackShow = true;
            if (transform.Find("FamousQPanel").gameObject.activeSelf == false)
            {
                transform.Find("FamousQPanel").gameObject.SetActive(true);
            }
        }
        else
        {
            if (transform.Find("FamousQPanel").gameObject.activeSelf == true)
            {
                transform.Find("FamousQPanel").gameObject.SetActive(false);
            }
        }
        // Here the flag and child names differ outright: isOpenOtherPanel controls the child
        // OtherNPCPanel.
        if (MainLoad.isOpenOtherPanel == true)
        {
            isBackShow = true;
            if (transform.Find("OtherNPCPanel").gameObject.activeSelf == false)
            {
                transform.Find("OtherNPCPanel").gameObject.SetActive(true);
            }
        }
        else
        {
            if (transform.Find("OtherNPCPanel").gameObject.activeSelf == true)
            {
                transform.Find("OtherNPCPanel").gameObject.SetActive(false);
            }
        }
        // Back is shown exactly when some panel is open. For example, with only isOpenTaskPanel
        // set, isBackShow ends true and Back appears; once that flag is cleared, the next pass
        // hides it.
        if (transform.Find("Back").gameObject.activeSelf != isBackShow)
        {
            transform.Find("Back").gameObject.SetActive(isBackShow);
        }
        // Overwritten here every frame, so a value set elsewhere lasts only until the next
        // UpdateShow.
        MainLoad.isOpenUI = isBackShow;
        // Pause is only ever cleared here, never set: with no panel open the game unpauses, while
        // an open panel leaves isGamePause as other code set it.
        if (isBackShow == false)
        {
            MainLoad.isGamePause = false;
        }
    }
    /// <summary>
    /// Spawns at most one tip per call, taken from the front of MainLoad.TipShow. After a spawn
    /// TipShowCD is 15, the next 15 calls count it down to 0, and the call after that spawns again,
    /// so tips appear every 16 frames in the order they were queued.
    /// </summary>
    void UpdateTipShow()
    {
        if (TipShowCD > 0)
        {
            TipShowCD -= 1;
        }
        else
        {
            // An entry is read as [0][0] for the type code and [0][1] for the value, so each entry
            // needs at least two strings.
            if (MainLoad.TipShow.Count > 0)
            {
                // The cooldown is set even when the type code matches none of the branches below,
                // so an unknown entry is dropped with no tip but still costs 16 frames.
                TipShowCD = 15;
                // Codes "0" and "1" both use the plain text tip and differ only in colour, green
                // for 0 and red for 1; the value is shown verbatim.
                if (MainLoad.TipShow[0][0] == "0")
                {
                    GameObject TextText = Instantiate(TextTip);
                    TextText.transform.parent = transform;
                    TextText.transform.Find("Text").GetComponent<Text>().text = MainLoad.TipShow[0][1];
                    TextText.transform.Find("Text").GetComponent<Text>().color = new Color(0.09f, 0.49f, 0f);
                }
                else if (MainLoad.TipShow[0][0] == "1")
                {
                    GameObject TextText = Instantiate(TextTip);
                    TextText.transform.parent = transform;
                    TextText.transform.Find("Text").GetComponent<Text>().text = MainLoad.TipShow[0][1];
                    TextText.transform.Find("Text").GetComponent<Text>().color = new Color(0.7f, 0, 0);
                }
                else if (MainLoad.TipShow[0][0] == "2")
                {
                    // Coin and memory tips put the value in their "Num" label and keep the
                    // prefab's own text colour.
                    GameObject CoinsText = Instantiate(CoinsTip);
                    CoinsText.transform.parent = transform;
                    CoinsText.transform.Find("Num").GetComponent<Text>().text = MainLoad.TipShow[0][1];
                }
                else if (MainLoad.TipShow[0][0] == "3")
                {
                    GameObject MemoryText = Instantiate(MemoryTip);
                    MemoryText.transform.parent = transform;
                    MemoryText.transform.Find("Num").GetComponent<Text>().text = MainLoad.TipShow[0][1];
                }
                else if (MainLoad.TipShow[0][0] == "4")
                {
                    // Prop and level-up tips receive the value only as the instance's name;
                    // nothing here writes it to a label.
                    GameObject PropText = Instantiate(PropTip);
                    PropText.transform.parent = transform;
                    PropText.name = MainLoad.TipShow[0][1];
                }
                else if (MainLoad.TipShow[0][0] == "5")
                {
                    // Codes "5" and "7" reuse the plain text tip with a fixed template whose "@"
                    // is replaced by the value, so a value of "20" gives the template text with 20
                    // in place of @, coloured green.
                    GameObject ExpText = Instantiate(TextTip);
                    ExpText.transform.parent = transform;
                    ExpText.transform.Find("Text").GetComponent<Text>().text ="经验值+@".Replace("@",MainLoad.TipShow[0][1]);
                    ExpText.transform.Find("Text").GetComponent<Text>().color = new Color(0.1f, 0.68f, 0f);
                }
                else if (MainLoad.TipShow[0][0] == "6")
                {
                    GameObject ExpText = Instantiate(UpLvTip);
                    ExpText.transform.parent = transform;
                    ExpText.name = MainLoad.TipShow[0][1];
                }
                else if (MainLoad.TipShow[0][0] == "7")
                {
                    GameObject ExpText = Instantiate(TextTip);
                    ExpText.transform.parent = transform;
                    ExpText.transform.Find("Text").GetComponent<Text>().text = "名气：+@".Replace("@", MainLoad.TipShow[0][1]);
                    ExpText.transform.Find("Text").GetComponent<Text>().color = new Color(0.1f, 0.68f, 0f);
                }
                else if (MainLoad.TipShow[0][0] == "8")
                {
                    GameObject TextText = Instantiate(TextTip);
                    TextText.transform.parent = transform;
                    TextText.transform.Find("Text").GetComponent<Text>().text = MainLoad.TipShow[0][1];
                    // Code "8" colours the text yellow: 255.0f / 255.0f is 1, so the colour is (1,
                    // 1, 0).
                    TextText.transform.Find("Text").GetComponent<Text>().color = new Color(255.0f / 255.0f, 255.0f / 255.0f,0.0f);
                }
                // Removing from the front shifts the remaining entries down, so the next one
                // becomes index 0 for the following spawn.
                MainLoad.TipShow.RemoveAt(0);
            }
        }
    }
    /// <summary>
    /// Wired to the Back button in Start. It only clears flags; the panels disappear on the
    /// following UpdateShow, which also hides Back and clears isGamePause.
    /// </summary>
    void BackBT()
    {
        // While isNoClose is true, the button does nothing and no state changes.
        if (MainLoad.isNoClose == false)
        {
            // For an integer this test passes exactly when GuidOrder is 16 or more, so below 16
            // the button is ignored.
            if (MainLoad.GuidOrder >= 17||MainLoad.GuidOrder==16)
            {
                // Pressing Back at step 16 advances the order to 17; any higher value is left
                // unchanged.
                if (MainLoad.GuidOrder < 17) { MainLoad.GuidOrder = 17; }
                // Written to shared state only; this class never reads UIAudioID.
                MainLoad.UIAudioID = 1;
            // These are the same 25 flags UpdateShow reads, so after this every panel child and
            // the Back button are hidden on the next pass; a new panel flag must be added in both
            // places.
            MainLoad.isOpenPlayerDataPanel = false;
            MainLoad.isOpenSkillPanel = false;
            MainLoad.isOpenKnowPanel = false;
            MainLoad.isOpenAllGoodsPanel = false;
            MainLoad.isOpenSetPanel = false;
            MainLoad.isOpenSignPanel = false;
            MainLoad.isOpenTaskPanel = false;
            MainLoad.isOpenHaoMenPanel = false;
            MainLoad.isOpenXishuaiPanel = false;
            MainLoad.isOpenGetMemoryPanel = false;
            MainLoad.isOpenMarketPanel = false;
            MainLoad.isOpenMeetAskPanel = false;
            MainLoad.isOpenShopSellPanel = false;
            MainLoad.isOpenShopTechPanel = false;
            MainLoad.isOpenShopCoinsPanel = false;
            MainLoad.isOpenShopDangPanel = false;
            MainLoad.isOpenShopHotelPanel = false;
            MainLoad.isOpenShopShipPanel = false;
            MainLoad.isOpenBuyShopPanel = false;
            MainLoad.isOpenTradePanel = false;
            MainLoad.isOpenLetterPanel = false;
            MainLoad.isOpenFamousQpanel = false;
            MainLoad.isOpenOtherPanel = false;
            MainLoad.isOpenMeetingpanel = false;
            MainLoad.isOpenTradeGuDPanel = false;
                }
        }
    }

}
