/*
 * Hold-to-repeat button for coin amounts: while pressed, it sends AddBT or RemoveBT to its parent
 * by SendMessage. The first message goes out on the first Update after the press, because DownCD
 * is reset to 0 while released. Further messages follow every 6 frames, each one followed by 5
 * countdown frames, until release.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using DG.Tweening;

public class XiShuaiAddOrRemoveCoins : MonoBehaviour, IPointerDownHandler, IPointerUpHandler
{
    /// <summary>
    /// Any value other than 0 sends RemoveBT.
    /// </summary>
    public int AddOrRemove; //0加 1减
    /// <summary>
    /// Set true on every press; nothing in this script sets it back.
    /// </summary>
    public bool isCanShowTip;

    bool isPointerDown;
    int DownCD;

    void OnEnable ()
    {
        OnEnableData();
    }
    void OnEnableData()
    {
        // Clears a held press on re-enable, so a release missed while disabled does not keep
        // repeating.
        isPointerDown = false;
    }

    #region 长按与点击事件
    void Update()
    {
        if(isPointerDown)
        {
            if (DownCD > 0)
            { DownCD--; }
            else
            {
                DownCD = 5;

                if (AddOrRemove == 0)
                { transform.parent.SendMessage("AddBT"); }
                else
                { transform.parent.SendMessage("RemoveBT"); }
            }
        }
        else
        {
            // Keeping the counter at 0 while released makes the next press act at once.
            DownCD = 0;
        }
    }

    #region IPointerDown&IPointerUp
    public void OnPointerDown(PointerEventData eventdata)
    {
        isCanShowTip = true;
        isPointerDown = true;
    }
    public void OnPointerUp(PointerEventData eventdata)
    {
        isPointerDown = false;
    }
    #endregion
    #endregion
}
