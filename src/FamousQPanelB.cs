/*
 * Slides the panel in from above each time it is enabled, and wires two buttons to MainLoad state.
 * The cancel button only clears MainLoad.isOpenFamousQpanel. The other button tags the request
 * with ADGet_ID 9 and calls ADShow.FunctionDispatch("2"). Update then polls MainLoad's ad flags
 * until a finished ad with that tag closes, and at that point it shows sibling PanelC and hides
 * this panel.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
public class FamousQPanelB : MonoBehaviour
{
    void Start()
    {
        transform.Find("CancelBT").GetComponent<Button>().onClick.AddListener(() =>
        {
            CancelBT();

        });
        transform.Find("ReCorrectBT").GetComponent<Button>().onClick.AddListener(() =>
        {
            ReCorrectBT();

        });

        initShow();
    }
    private void OnEnable()
    {
        // Resetting to y 500 on every enable makes the 0.3 s OutBack drop start from the same spot
        // each time the panel reappears.
        transform.localPosition = new Vector3(0, 500, 0);
        transform.DOLocalMoveY(0, 0.3f).SetEase(Ease.OutBack, 1f);
    }
    void Update()
    {
        updateADGet();
    }
    private void initShow()
    {
        transform.Find("Tip").GetComponent<Text>().text = "你给出了错误的答案，是否要修正？";
        transform.Find("CancelBT").Find("Text").GetComponent<Text>().text = "放弃";
        transform.Find("ReCorrectBT").Find("Text").GetComponent<Text>().text = "改正";
    }
    private void updateADGet()
    {
        // The ID check lets only the ad started by ReCorrectBT open PanelC. Clearing isFinshAD
        // first keeps the switch from firing again on later frames.
        if (MainLoad.isCloseAD && MainLoad.isFinshAD && MainLoad.ADGet_ID == 9)
        {
            MainLoad.isFinshAD = false;
            transform.parent.Find("PanelC").gameObject.SetActive(true);
            gameObject.SetActive(false);
        }
        // isCloseAD is consumed on every close, whether or not the branch above ran.
        if (MainLoad.isCloseAD)
        {
            MainLoad.isCloseAD = false;
            ByteDance.Union.Singeton<ADShow>.Instance.FunctionDispatch("1");

        }
    }
    private void CancelBT()
    {
        MainLoad.UIAudioID = 1;
        MainLoad.isOpenFamousQpanel = false;
    }
    private void ReCorrectBT()
    {
        MainLoad.UIAudioID = 1;
        MainLoad.ADGet_ID = 9;
        ByteDance.Union.Singeton<ADShow>.Instance.FunctionDispatch("2");
    }
}
