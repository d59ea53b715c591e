/*
 * Holds the ids of the last clicked family and family trade. On each enable it resets to PanelA
 * and hides PanelB and PanelC.
 */
using UnityEngine;
using UnityEngine.UI;

public class HaoMenPanel : MonoBehaviour
{
 
    public int HaoMenID_Click;
    public int HaoMenTradeID_Click;
   

    private void OnEnable()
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
