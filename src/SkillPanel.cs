/*
 * Skill list popup that builds its scroll content once in Start, one prefab per entry of
 * MainLoad.AllSkill, and replays a slide-in from y = 500 each time it is enabled.
 */
using UnityEngine;
using UnityEngine.UI;

using DG.Tweening;

public class SkillPanel : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        initShow();
    }
    private void OnEnable()
    {
        //出现动画
        transform.localPosition = new Vector3(0, 500, 0);
        transform.DOLocalMoveY(0, 0.3f).SetEase(Ease.OutBack, 1f);
    }

    //第一次显示
    private void initShow()
    {
        transform.Find("Title").GetComponent<Text>().text = "技能";
        // Height is 20 plus 220 per skill, so 3 skills give 680.
        transform.Find("AllSkill").Find("Viewport").Find("Content").GetComponent<RectTransform>().SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, 20 + 220*MainLoad.AllSkill.Count);//技能列表
        for (int i = 0; i < MainLoad.AllSkill.Count; i++)
        {
            // Each prefab is loaded by its list index, such as "AllSkill/0", and named with it.
            GameObject Task = (GameObject)GameObject.Instantiate(Resources.Load("AllSkill/"+i.ToString()));
            Task.transform.parent = transform.Find("AllSkill").Find("Viewport").Find("Content");
            Task.name = i.ToString();
            Task.transform.localScale = new Vector3(1, 1, 1);
            // Items sit 220 apart from -110, so 3 skills land at -110, -330 and -550.
            Task.transform.localPosition = new Vector3(0, -110-220*i, 0);
        }
        
    }
}
