/*
 * Shows one famous NPC at a meeting, with the object's name as the NPC index. initShow sets the
 * name, instantiates the portrait under Show with LogK hidden, and reads the "id|flag" entry in
 * NPCIDForMeet. A flag of "0" shows the name, and any other flag shows the 已交谈 tip. A click opens
 * PanelB for an NPC not yet talked to, and queues a tip otherwise.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class PerMeetFamousNPC : MonoBehaviour
{
    private bool isTaked;
    private void Start()
    {
        transform.GetComponent<Button>().onClick.AddListener(() => 
        {
            ClickBT();
        });

        initShow();
    }

    private void initShow()
    {
        transform.Find("TalkedTip").Find("Text").GetComponent<Text>().text = "已交谈";
        transform.Find("Name").GetComponent<Text>().text = MainLoad.AllFamousNPC[int.Parse(name)][0];

        GameObject per = Instantiate((GameObject)Resources.Load("AllNPC/Famous/LiHui/"+name));
        // The portrait is reparented, then scaled to 0.7 and placed at the container's origin.
        per.transform.parent = transform.Find("Show");
        per.transform.localScale = new Vector3(0.7f, 0.7f, 1);
        per.transform.localPosition = new Vector3(0, 0, 0);

        per.transform.Find("LogK").gameObject.SetActive(false);
        // Only the first matching entry counts. With no match, the visibility stays as the prefab
        // sets it, and isTaked stays false, so clicks still open PanelB.
        for (int a=0;a< MainLoad.NPCIDForMeet.Count; a++)
        {
            if (MainLoad.NPCIDForMeet[a].Split('|')[0] == name)
            {
                if (MainLoad.NPCIDForMeet[a].Split('|')[1] == "0")
                {
                    transform.Find("TalkedTip").gameObject.SetActive(false);
                    transform.Find("Name").gameObject.SetActive(true);
                    isTaked = false;
                }
                else
                {
                    transform.Find("TalkedTip").gameObject.SetActive(true);
                    transform.Find("Name").gameObject.SetActive(false);
                    isTaked = true;
                }
                break;
            }
        }
    }

    private void ClickBT()
    {
        MainLoad.UIAudioID = 1;
        if (!isTaked)
        {
            // NPCID is written before PanelB is activated, and the grandparent container is
            // hidden.
            transform.parent.parent.parent.Find("PanelB").GetComponent<MeetingPanelB>().NPCID = int.Parse(name);
            transform.parent.parent.parent.Find("PanelB").gameObject.SetActive(true);
            transform.parent.parent.gameObject.SetActive(false);
        }
        else
        {
            MainLoad.TipShow.Add(new List<string> { "1", "交谈已经结束！" });
        }
    }
}
