/*
 * Keeps the top bar matched to MainLoad.PerData every frame: the level-based avatar, level, day
 * count, coins and memory. Each text is compared before it is assigned, so unchanged values are
 * not rewritten. The settings and avatar buttons only raise MainLoad flags, and only once
 * GuidOrder reaches 17.
 */
using UnityEngine;
using UnityEngine.UI;

public class TopUI : MonoBehaviour
{
    // Start is called before the first frame update
    private int playerIconID;
    void Start()
    {
        transform.Find("SetBT").GetComponent<Button>().onClick.AddListener(delegate () {
            SetBT();
        });
        transform.Find("PlayerLv").GetComponent<Button>().onClick.AddListener(delegate () {
            PlayerLvBT();
        });
        initData();
    }

    // Update is called once per frame
    void Update()
    {
        UpdateShow();
    }

    /* 数据初始化 */
    void initData()
    {
        // -1 differs from the icon ID of any level of 1 or more, so the first Update always builds
        // the avatar.
        playerIconID = -1;
    }

    /* 更新显示 */
    void UpdateShow()
    {
        // Icon IDs group levels by ten: levels 1–10 give 0 and 11–20 give 1. The avatar prefab is
        // replaced only when this group changes.
        if(Mathf.FloorToInt((int.Parse(MainLoad.PerData[2]) - 1) / 10f) != playerIconID)
        {
            playerIconID = Mathf.FloorToInt((int.Parse(MainLoad.PerData[2]) - 1) / 10f);
            for (int i = 0; i < transform.Find("PlayerLv").Find("Show").childCount; i++)
            {
                // Destroy is deferred, so the old avatar is removed at frame end while the new one
                // is added now.
                Destroy(transform.Find("PlayerLv").Find("Show").GetChild(i).gameObject);
            }
            GameObject iconPrefab = (GameObject)Instantiate(Resources.Load("AllPlayerIcon/" + playerIconID.ToString()));
            iconPrefab.transform.parent = transform.Find("PlayerLv").Find("Show");
            iconPrefab.transform.localPosition = new Vector3(0f, 0f, 0f);
            iconPrefab.transform.localScale = new Vector3(1f, 1f, 1f);
        }
        if (transform.Find("PlayerLv").Find("Lv").GetComponent<Text>().text != "Lv " + MainLoad.PerData[2])
        {
            transform.Find("PlayerLv").Find("Lv").GetComponent<Text>().text = "Lv " + MainLoad.PerData[2];
        }
        if (transform.Find("PlayerLv").Find("Days").GetComponent<Text>().text != "第"+ MainLoad.PerData[4]+ "天")
        {
            transform.Find("PlayerLv").Find("Days").GetComponent<Text>().text = "第" + MainLoad.PerData[4] + "天";
        }
        if (transform.Find("Conis").Find("Num").GetComponent<Text>().text != FormulaData.coinsNumShow())
        {
            transform.Find("Conis").Find("Num").GetComponent<Text>().text = FormulaData.coinsNumShow();
        }
        if (transform.Find("Memory").Find("Num").GetComponent<Text>().text != MainLoad.PerData[1])
        {
            transform.Find("Memory").Find("Num").GetComponent<Text>().text = MainLoad.PerData[1];
        }
    }

    /* 设置按钮 */
    void SetBT()
    {
        // Below 17, clicks are ignored and no sound is requested.
        if (MainLoad.GuidOrder >= 17)
        {
            MainLoad.UIAudioID = 1;
            MainLoad.isOpenSetPanel = true;
        }
    }

    /* 玩家头像等级按钮 */
    void PlayerLvBT()
    {
        if (MainLoad.GuidOrder >= 17)
        {
            MainLoad.UIAudioID = 1;
            // Only the flag is set; no panel is opened in this class.
            MainLoad.isOpenPlayerDataPanel = true;
        }
    }
}
