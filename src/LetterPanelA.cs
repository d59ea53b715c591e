/*
 * Shows the first letter-writing step. It displays the coin reward from NormalData_Now[2] and a
 * portrait prefab of the NPC whose id is NormalData_Now[1], captioned from that NPC's AllNormalMan
 * row. Its button raises GuidOrder to at least 2 and passes control to the sibling PanelB.
 */
using UnityEngine;
using UnityEngine.UI;
using Random = System.Random;
using System;
using UnityEngine.SceneManagement;
using DG.Tweening;

public class LetterPanelA : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        //逻辑按钮指定
        {
            transform.Find("SureBT").GetComponent<Button>().onClick.AddListener(() => { SureBT(); });
        }
        //初始化显示
        initShow();
    }

    void OnEnable()
    {
        transform.localPosition = new Vector3(0, 500f, 0);
        //初始化显示
        OnEnableShow();
        //动态效果
        transform.DOLocalMoveY(0, 0.3f).SetEase(Ease.OutSine);
    }

    //初始化显示
    private void initShow()
    {
        {
            transform.Find("Conis").Find("Tip").GetComponent<Text>().text = "酬劳";
            transform.Find("SureBT").Find("Text").GetComponent<Text>().text = "写信";
            transform.Find("Tip").GetComponent<Text>().text = "（名气越大，写信酬劳越高）";
        }
    }
    void OnEnableShow()
    {
        transform.Find("Conis").Find("Num").GetComponent<Text>().text = FormulaData.ShowNumDanwei(int.Parse(MainLoad.NormalData_Now[2]));
        // Removes the portrait from a previous opening; the new one is loaded from Resources by
        // NPC id and has its local position and scale reset after parenting.
        for (int i = 0; i < transform.Find("ManShow").childCount; i++)
        {
            Destroy(transform.Find("ManShow").GetChild(i).gameObject);
        }
        GameObject knowStyle = Instantiate((GameObject)Resources.Load("AllNPC/Nomal/LiHui/" + MainLoad.NormalData_Now[1]));
        knowStyle.transform.parent = transform.Find("ManShow");
        knowStyle.transform.localPosition = new(0, 0, 0);
        knowStyle.transform.localScale = new(1, 1, 1);
        knowStyle.transform.Find("LogK").Find("Tip").GetComponent<Text>().text = MainLoad.AllNormalMan[int.Parse(MainLoad.NormalData_Now[1])][2];
    }

    void SureBT()
    {
        // Only raises GuidOrder, so a value already above 2 is left unchanged.
        if (MainLoad.GuidOrder<2)
        {
            MainLoad.GuidOrder = 2;
        }
        MainLoad.UIAudioID = 1;
        transform.parent.Find("PanelB").gameObject.SetActive(true);
        gameObject.SetActive(false);
    }
}
