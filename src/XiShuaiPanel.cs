/*
 * On each enable, the panel resets to PanelA and hides PanelB and PanelC.
 */
using UnityEngine;

public class XiShuaiPanel : MonoBehaviour
{
    /// <summary>
    /// These public values are not touched here, so they keep their last values across re-enables.
    /// </summary>
    public int XiShuaiID_Select;
    public int XiShuaiID_ShengLi;

    public int ConisNum_XiaZhu;

    void OnEnable ()
    {
        OnEnableShow();
    }

    void OnEnableShow()
    {
        transform.Find("PanelA").gameObject.SetActive(true);
        transform.Find("PanelB").gameObject.SetActive(false);
        transform.Find("PanelC").gameObject.SetActive(false);
    }
}
