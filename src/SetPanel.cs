/*
 * Settings panel that mirrors two on/off toggles, music and sound effects, into
 * MainLoad.SetData[0] and [1] as "1" or "0" and flags a save on each change. On enable it slides
 * in from above and sets the toggles from SetData. On later opens that sync can fire the toggle
 * listeners, which write the same value back and request a save.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class SetPanel : MonoBehaviour
{
    /// <summary>
    /// Unity calls OnEnable before Start, so on the first open the toggles are synced before these
    /// listeners exist and no save is triggered.
    /// </summary>
    private void Start()
    {
        transform.Find("MusicBT").GetComponent<Toggle>().onValueChanged.AddListener(delegate (bool isOn) { MusicSet(); });
        transform.Find("AudioBT").GetComponent<Toggle>().onValueChanged.AddListener(delegate (bool isOn) { AudioSet(); });

        initShow();
    }

    /// <summary>
    /// 开启时展示
    /// </summary>
    private void OnEnable()
    {
        // Starts 500 units above and tweens down to y = 0 over 0.3 s with an OutBack overshoot,
        // replayed on each enable.
        transform.localPosition = new Vector3(0, 500, 0);
        OnEnableShow();
        transform.DOLocalMoveY(0, 0.3f).SetEase(Ease.OutBack, 1f);
    }

    /// <summary>
    /// 初始化展示，整个游戏里面运行一次的那些
    /// </summary>
    private void initShow()
    {
        transform.Find("Title").GetComponent<Text>().text = "设置";
        transform.Find("TipA").GetComponent<Text>().text = "音乐";
        transform.Find("TipB").GetComponent<Text>().text = "音效";



    }

    /// <summary>
    /// 开启时需要展示的东西
    /// </summary>
    private void OnEnableShow()
    {
        #region 音乐开关，音效开关
        // Any stored value other than "0" counts as on.
        if (MainLoad.SetData[0] == "0")
        {
            if (transform.Find("MusicBT").GetComponent<Toggle>().isOn == true)
            {
                transform.Find("MusicBT").GetComponent<Toggle>().isOn = false;
            }
        }
        else
        {
            if (transform.Find("MusicBT").GetComponent<Toggle>().isOn == false)
            {
                transform.Find("MusicBT").GetComponent<Toggle>().isOn = true;
            }
        }
        if (MainLoad.SetData[1] == "0")
        {
            if (transform.Find("AudioBT").GetComponent<Toggle>().isOn == true)
            {
                transform.Find("AudioBT").GetComponent<Toggle>().isOn = false;
            }
        }
        else
        {
            if (transform.Find("AudioBT").GetComponent<Toggle>().isOn == false)
            {
                transform.Find("AudioBT").GetComponent<Toggle>().isOn = true;
            }
        }
        #endregion

    }

    /// <summary>
    /// 音乐开关
    /// </summary>
    public void MusicSet()
    {
        // Reads the toggle instead of the listener's argument; both hold the new state.
        if (transform.Find("MusicBT").GetComponent<Toggle>().isOn == true)
        {
            MainLoad.SetData[0] = "1";
        }
        else
        {
            MainLoad.SetData[0] = "0";
        }
        MainLoad.isSaveData = true;//是否需要存储数据
    }

    /// <summary>
    /// 音效
    /// </summary>
    public void AudioSet()
    {
        if (transform.Find("AudioBT").GetComponent<Toggle>().isOn == true)
        {
            MainLoad.SetData[1] = "1";
        }
        else
        {
            MainLoad.SetData[1] = "0";
        }
        MainLoad.isSaveData = true;//是否需要存储数据
    }
}
