/*
 * Drives background music and one-shot UI sounds from the shared MainLoad settings, which
 * updateShow polls every frame. While MainLoad.SetData[0] is not "0", the BGM2 child is kept
 * active and faded in; otherwise it is switched off and its volume counter is reset. While
 * SetData[1] is "1", a pending MainLoad.UIAudioID from 1 to 6 activates the matching sound child
 * and is then cleared.
 */
using UnityEngine;

public class MusicPlay : MonoBehaviour
{
    private float musicV;

    private void Update()
    {
        updateShow();
    }

    private void updateShow()
    {
        if (MainLoad.SetData[0] != "0")
        {
            if (musicV < 1f)
            {
                // Starting from 0, steps of 0.005 reach full volume in about 200 frames. Because
                // musicV is zeroed when the music is turned off, each re-enable fades in again.
                musicV += 0.005f;
                transform.Find("BGM2").GetComponent<AudioSource>().volume = musicV;
            }

            if (!transform.Find("BGM2").gameObject.activeSelf)
            {
                transform.Find("BGM2").gameObject.SetActive(true);
            }
        }
        else if (transform.Find("BGM2").gameObject.activeSelf)
        {
            musicV = 0f;
            transform.Find("BGM2").gameObject.SetActive(false);
        }

        if (MainLoad.SetData[1] == "1")
        {
            // Each match resets UIAudioID to 0, so at most one sound starts per frame. While
            // SetData[1] is not "1", the request stays pending.
            if (MainLoad.UIAudioID == 1)
            {
                MainLoad.UIAudioID = 0;
                transform.Find("ClickS").gameObject.gameObject.SetActive(true);
            }

            if (MainLoad.UIAudioID == 2)
            {
                MainLoad.UIAudioID = 0;
                transform.Find("CoinS").gameObject.gameObject.SetActive(true);
            }

            if (MainLoad.UIAudioID == 3)
            {
                MainLoad.UIAudioID = 0;
                transform.Find("TipYS").gameObject.gameObject.SetActive(true);
            }

            if (MainLoad.UIAudioID == 4)
            {
                MainLoad.UIAudioID = 0;
                transform.Find("UpLvS").gameObject.gameObject.SetActive(true);
            }

            if (MainLoad.UIAudioID == 5)
            {
                MainLoad.UIAudioID = 0;
                transform.Find("SkillS").gameObject.gameObject.SetActive(true);
            }

            if (MainLoad.UIAudioID == 6)
            {
                MainLoad.UIAudioID = 0;
                transform.Find("TipSS").gameObject.gameObject.SetActive(true);
            }
        }
    }
}
