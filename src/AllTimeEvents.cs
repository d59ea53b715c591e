/*
 * Drives two timed event buttons, "0" and "1", in a bar. On each unpaused frame, the counters in
 * MainLoad.TimeEventsCD_Now count down, each one held while its panel is open. When a counter
 * reaches zero, its button appears with the News sound and a save request, and visible buttons are
 * placed left to right 80 units apart over a background 80 units wide per button. The appearance
 * of button 1 also advances PerData[7] cyclically through AllMeet. Once GuidOrder is at least 17,
 * clicks open the matching panel, and a click on button 1 also restarts its countdown.
 */
using UnityEngine;
using UnityEngine.UI;

public class AllTimeEvents : MonoBehaviour
{
    /// <summary>
    /// Reset to zero at the start of each UpdateShow; it gives the slot index for the next visible
    /// button.
    /// </summary>
    private int ShowNum;

    private void Start()
    {
        transform.Find("0").GetComponent<Button>().onClick.AddListener(delegate ()
        {
            ClickBT(0);
        });
        transform.Find("1").GetComponent<Button>().onClick.AddListener(delegate ()
        {
            ClickBT(1);
        });
    }

    // Update is called once per frame
    void Update()
    {
        if (!MainLoad.isGamePause)
        {
            UpdateShow();
        }
    }

    /// <summary>
    /// 注明:刷新显示
    /// </summary>
    private void UpdateShow()
    {
        ShowNum = 0;

        // The counter drops by one per Update, so it counts frames, not seconds.
        if (MainLoad.TimeEventsCD_Now[0] > 0)
        {
            if (!MainLoad.isOpenGetMemoryPanel)
            {
                MainLoad.TimeEventsCD_Now[0]--;
            }


            if (transform.Find("0").gameObject.activeSelf)
            {
                transform.Find("0").gameObject.SetActive(false);
            }
        }
        else
        {
            // These steps run only on the frame when the button switches from hidden to visible.
            if (!transform.Find("0").gameObject.activeSelf)
            {
                MainLoad.UIAudioID = (int)MainLoad.UIAudios.News;
                transform.Find("0").gameObject.SetActive(true);
                MainLoad.isSaveData = true;
            }

            // Position is written only when it differs; button 1 sits at x 40 when alone and at x
            // 120 when button 0 is also visible.
            if (transform.Find("0").localPosition != new Vector3(40 + 80 * ShowNum, 0, 0))
            {
                transform.Find("0").localPosition = new Vector3(40 + 80 * ShowNum, 0, 0);
            }
            ShowNum++;
        }


        if (MainLoad.TimeEventsCD_Now[1] > 0)
        {
            if (!MainLoad.isOpenMeetAskPanel)
            {
                MainLoad.TimeEventsCD_Now[1]--;
            }

            if (transform.Find("1").gameObject.activeSelf)
            {
                transform.Find("1").gameObject.SetActive(false);
            }
        }
        else
        {
            if (!transform.Find("1").gameObject.activeSelf)
            {

                // PerData[7] wraps around: with AllMeet.Count 5, the value 4 becomes 0.
                if (int.Parse(MainLoad.PerData[7]) < MainLoad.AllMeet.Count-1)
                {
                    MainLoad.PerData[7] = (int.Parse(MainLoad.PerData[7]) + 1).ToString();
                }
                else
                {
                    MainLoad.PerData[7] = "0";
                }

                MainLoad.UIAudioID = (int)MainLoad.UIAudios.News;
                transform.Find("1").gameObject.SetActive(true);
                MainLoad.isSaveData = true;
            }

            if (transform.Find("1").localPosition != new Vector3(40 + 80 * ShowNum, 0, 0))
            {
                transform.Find("1").localPosition = new Vector3(40 + 80 * ShowNum, 0, 0);
            }

            ShowNum++;
        }


        // The width is 80 per visible button, or 0 when none is visible.
        if (transform.Find("Back").GetComponent<RectTransform>().sizeDelta != new Vector2((ShowNum * 80), 90))
        {
            transform.Find("Back").GetComponent<RectTransform>().sizeDelta = new Vector2((ShowNum * 80), 90);
        }
    }

    private void ClickBT(int id)
    {
        // Clicks are ignored until GuidOrder reaches 17.
        if (MainLoad.GuidOrder >= 17)
        {
            MainLoad.UIAudioID = (int)MainLoad.UIAudios.clickA;

            if (id == 0)
            {
                // Button 0 does not reset its own counter here, so it stays visible while that
                // counter remains at zero.
                MainLoad.isOpenGetMemoryPanel = true;
            }

            if (id == 1)
            {
                // Restarting the counter at full value makes the next UpdateShow hide button 1
                // again.
                MainLoad.TimeEventsCD_Now[1] = MainLoad.TimeEventsCD[1];
                MainLoad.isSaveData = true;
                MainLoad.isOpenMeetAskPanel = true;
            }

        }


 
    }

    
}
