/*
 * Displays one randomly chosen letter for five seconds, then moves the flow on to the sibling
 * PanelC. MainLoad.isNoClose is set while the letter is shown and cleared when it ends.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class LetterPanelB : MonoBehaviour
{
    private List<List<string>> letterData;
    private int lettetID;
    /// <summary>
    /// Fills the letter table when the component is created. Each of the ten letters has three text
    /// lines, a salutation and two body lines, which are shown in hang1 to hang3.
    /// </summary>
    public LetterPanelB()
    {
        List<List<string>> tempA = new List<List<string>>
        {
            new List<string>
        {
            "父兄上启",
            "吾来京邂逅一绝美妇",
            "人欲娶之盼父兄同意",
        },
            new List<string>
        {
            "父亲上启",
            "前日已抵京城二叔已",
            "身居高位却不愿相认",
        },
            new List<string>
        {
            "兄长上启",
            "近日身体越发不适恐",
            "时日无多盼亲早归来",
        },
            new List<string>
        {
            "母亲懿前",
            "李家老伯不认婚约吾",
            "已心灰意冷择日返乡",
        },
            new List<string>
        {
            "三叔上启",
            "堂兄贪吃被主人家赶",
            "出流落街头盼亲接回",
        },
            new List<string>
        {
            "老伯上启",
            "上月带老伯六豚叫卖",
            "奈何无果故全食其之",
        },
            new List<string>
        {
            "大兄上启",
            "近日颇喜斗蛐蛐之流",
            "运气不佳至囊中羞涩",
        },
            new List<string>
        {
            "先生敬启",
            "前月邂逅郎君吾终念",
            "念不忘盼有缘能再见",
        },
            new List<string>
        {
            "大姐敬阁",
            "姐夫最近流连烟花之",
            "地吾不忍其负卿告知",
        },
            new List<string>
        {
            "二哥敬启",
            "兄远赴他乡多年不归",
            "隔壁姐姐已另许他人",
        }
        };
        letterData = tempA;
    }

    void OnEnable()
    {
        transform.localPosition = new Vector3(0, 500f, 0);
        OnEnableShow();
        //动态效果
        transform.DOLocalMoveY(0, 0.3f).SetEase(Ease.OutSine);
    }

    void OnEnableShow()
    {
        MainLoad.isNoClose = true;
        // Passes the table size as the bound of the random pick, so the pick follows the number of
        // letters in letterData.
        lettetID = TrueRandom.GetRanom(letterData.Count);
        transform.Find("hang1").GetComponent<Text>().text = letterData[lettetID][0];
        transform.Find("hang2").GetComponent<Text>().text = letterData[lettetID][1];
        transform.Find("hang3").GetComponent<Text>().text = letterData[lettetID][2];
        // The fourth line signs the letter with the current NPC's name, field 0 of its
        // AllNormalMan row, followed by 敬上.
        transform.Find("hang4").GetComponent<Text>().text = MainLoad.AllNormalMan[int.Parse(MainLoad.NormalData_Now[1])][0] + "敬上";
        // EndShow clears isNoClose, so the flag stays set for the whole five seconds the letter is
        // displayed.
        Invoke(nameof(EndShow), 5);
    }

    private void EndShow()
    {
        MainLoad.isNoClose = false;
        transform.parent.Find("PanelC").gameObject.SetActive(true);
        gameObject.SetActive(false);
    }
}
