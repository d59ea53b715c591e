/*
 * Sets the canvas scale factor once in Awake from the screen's height-to-width ratio and stores it
 * in MainLoad.UIScaler.
 */
using UnityEngine;
using UnityEngine.UI;

public class AutoScaleUI : MonoBehaviour
{
    private void Awake()
    {
        //获取屏幕比例，如果height/width的值小于1.7，就按高度/1.7与宽750的比来设定屏幕的scaleFactor。
        //否则按宽750的等比缩放来显示。
        if (((float)Screen.height) / ((float)Screen.width) < 1.7f)
        {
            // Example: 750x1125 gives a ratio of 1.5, so 750*(1.5/1.7)/750 ≈ 0.88.
            transform.GetComponent<CanvasScaler>().scaleFactor = (Screen.width * (((float)Screen.height) / ((float)Screen.width) / 1.7f)) / 750;
        }
        else
        {
            transform.GetComponent<CanvasScaler>().scaleFactor = Screen.width / 750.0f;
        }
        MainLoad.UIScaler = transform.GetComponent<CanvasScaler>().scaleFactor;

    }
}
