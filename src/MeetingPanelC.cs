/*
 * Plays the chosen topic by showing only the AllShow child named after ShowID. It then marks the
 * NPC as met in MainLoad.NPCIDForMeet by rewriting its suffix to "|1". MeetingPanelB sets ShowID
 * and NPCID before activating this panel.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;



public class MeetingPanelC : MonoBehaviour
{
    public int ShowID;
    public int NPCID;
    /*-------------------------------------------------------------
                                DOTwenn动画播放
     -------------------------------------------------------------*/
    void OnEnable()
    {
        //到达固定位置
        this.transform.localPosition = new Vector3(0, 500, 0);
        OnEnableShow();
        this.transform.DOLocalMoveY(0, 0.3f).SetEase(Ease.OutBack);

    }

    /*-------------------------------------------------------------
                                    显示初始化
    -------------------------------------------------------------*/
    //显示初始化
    void OnEnableShow()
    {
        MainLoad.isNoClose = true;
       
        //将所有的对话框都关掉
        for (int i = 0; i < this.transform.Find("AllShow").childCount; i++)
        {
            // Every child is hidden first, so only one dialogue is visible even if an earlier
            // topic's child was left active.
            this.transform.Find("AllShow").GetChild(i).gameObject.SetActive(false);
        }
        //显示对应的对话框
        this.transform.Find("AllShow").Find(ShowID.ToString()).GetComponent<ActForMeet>().ActID = ShowID;   //这部分必须放在激活前(这部分执行初始化以OnEnable为主)
        this.transform.Find("AllShow").Find(ShowID.ToString()).gameObject.SetActive(true);  

        //已经见过人的标记
        for (int i = 0; i < MainLoad.NPCIDForMeet.Count; i++)
        {
            // Only the first entry with a matching id is rewritten, and return ends the method
            // there.
            if (NPCID.ToString() == MainLoad.NPCIDForMeet[i].Split('|')[0])
            {
                MainLoad.NPCIDForMeet[i] = MainLoad.NPCIDForMeet[i].Split('|')[0] + "|1";
                return;
            }
        }
    }
    

  
}
