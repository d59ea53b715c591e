/*
 * Drives the step-by-step guide overlay from MainLoad.GuidOrder. Each frame it shows the child
 * named after the current step and hides the child for the previous step. It shows the Back child
 * only during steps -2 and -1, and disables itself once the order reaches 17. The buttons on steps
 * -2 and -1 move the order to -1 and 0.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class GuidUI : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
       
       
        transform.Find("-2").Find("SureBT").GetComponent<Button>().onClick.AddListener(() => { GuidBT(-1); });
        transform.Find("-1").Find("SureBT").GetComponent<Button>().onClick.AddListener(() => { GuidBT(0); });


    }
    
    // Update is called once per frame
    void Update()
    {
        UpdateShow();

    }

    void UpdateShow()
    {
        if (MainLoad.GuidOrder >= 17)
        {
            gameObject.SetActive(false);
        }
        else
        {
            // transform.Find returns null when no child has the given name, and the .gameObject
            // access then throws. A child named after the current step and one named after the
            // step before it must therefore exist.
            if (transform.Find((MainLoad.GuidOrder - 1).ToString()).gameObject.activeSelf)
                transform.Find((MainLoad.GuidOrder - 1).ToString()).gameObject.gameObject.SetActive(false);
            if (!transform.Find(MainLoad.GuidOrder.ToString()).gameObject.activeSelf)
                transform.Find(MainLoad.GuidOrder.ToString()).gameObject.SetActive(true);

            if (MainLoad.GuidOrder == -2 || MainLoad.GuidOrder == -1)
            {
                if (!transform.Find("Back").gameObject.activeSelf)
                    transform.Find("Back").gameObject.SetActive(true);
            }
            else
            {
                if (transform.Find("Back").gameObject.activeSelf)
                    transform.Find("Back").gameObject.SetActive(false);
            }

        }
    }

    void GuidBT(int a)
    {

        if(MainLoad.GuidOrder == -2)
        {
            // Leaving step -2 grants 500 coins once, because GuidOrder moves past -2 just below.
            FormulaData.AddOrRemoveCoins(500, "A");
               
            MainLoad.TipShow.Add(new List<string> { "2", "500" });
            MainLoad.isSaveData = true;

        }

        MainLoad.GuidOrder = a;


    }


}
