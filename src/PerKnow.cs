/*
 * Fills one knowledge row: field 0 of its KnowData_now entry goes into the day label, and field 2
 * selects the AllKnowData row whose field 5 text is shown.
 */
using UnityEngine;
using UnityEngine.UI;

public class PerKnow : MonoBehaviour
{
    private void Start()
    {
        initShow();
    }

    private void initShow()
    {
        transform.Find("DayNum").GetComponent<Text>().text = "第@天".Replace("@", MainLoad.KnowData_now[int.Parse(name)][0]);
        transform.Find("EventShow").GetComponent<Text>().text = MainLoad.AllKnowData[int.Parse(MainLoad.KnowData_now[int.Parse(name)][2])][5];
    }
}
