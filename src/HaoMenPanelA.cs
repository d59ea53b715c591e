/*
 * Lists every family, built once at first start. Each time the panel is enabled it drops in from
 * y=500 to 0 with an OutBack ease.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
public class HaoMenPanelA : MonoBehaviour
{

    
    void Start()
    {
        
        initShow();
    }



    private void OnEnable()
    {


        transform.localPosition = new Vector3(0, 500, 0);
        transform.DOLocalMoveY(0, 0.3f).SetEase(Ease.OutBack);

    }



    void initShow()
    {
        transform.Find("Title").GetComponent<Text>().text= "世家";
        // Content height is 10 plus 170 per family, matching the row spacing below. With 3
        // families the height is 520 units and the rows sit at y = -90, -260 and -430.
        transform.Find("AllHao").Find("Viewport").Find("Content").GetComponent<RectTransform>().SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, 10 + 170 * MainLoad.AllHaoMenData.Count);

        for (int i = 0; i < MainLoad.AllHaoMenData.Count; i++)
        {
            // Prefabs are loaded by list index, so a prefab AllHaoMen/i must exist for each entry
            // of AllHaoMenData.
            GameObject obj = (GameObject)Instantiate(Resources.Load("AllHaoMen/" + i));
            obj.name = i.ToString();
            obj.transform.parent = transform.Find("AllHao").Find("Viewport").Find("Content");
            obj.transform.localScale = new Vector3(1, 1, 1);
            obj.transform.localPosition = new Vector3(0, -90-170 * i, 0);
        }

       
    }
    
   


}
