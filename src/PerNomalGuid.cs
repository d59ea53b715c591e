/*
 * Drives the tutorial's first NPC. Its 求信 prompt is visible only while GuidOrder is 0. A click
 * moves the guide to step 1, loads a "newguid0" entry into NormalData_Now and opens the letter
 * panel.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class PerNomalGuid : MonoBehaviour
{
    private Animator N_animator;
    private void Start()
    {
        transform.Find("UI").Find("BT").GetComponent<Button>().onClick.AddListener(() => 
        {
            clickBT();
        });
        initShow();
    }

    private void Update()
    {
        UIShow();
        DestroyAI();
    }

    private void initShow()
    {
        N_animator = transform.Find("body").GetComponent<Animator>();
        N_animator.SetInteger("State", 0);
        transform.Find("UI").Find("BT").Find("Tip").GetComponent<Text>().text = "求信";
    }

    private void UIShow()
    {
        if(MainLoad.GuidOrder == 0)
        {
            if (!transform.Find("UI").gameObject.activeSelf)
            {
                transform.Find("UI").gameObject.SetActive(true);
            }
        }
        else
        {
            if (transform.Find("UI").gameObject.activeSelf)
            {
                transform.Find("UI").gameObject.SetActive(false);
            }
        }
    }

    private void DestroyAI()
    {
        // At step 1 the NPC stays in the scene with its prompt hidden. It is destroyed on the
        // first frame the guide order passes 1.
        if (MainLoad.GuidOrder > 1)
        {
            Destroy(gameObject);
        }
    }

    private void clickBT()
    {
        // The click is ignored while isNoOpenSceneBT is set.
        if (!MainLoad.isNoOpenSceneBT)
        {
            MainLoad.UIAudioID = 1;
            MainLoad.GuidOrder = 1;
            MainLoad.NormalData_Now = new List<string> { "newguid0", "0","15", "0" };
            MainLoad.isOpenLetterPanel = true;
        }
    }
}
