/*
 * Fills one task row's text from MainLoad.TaskData_now, indexed by the GameObject's name parsed as
 * an int, on Start and again whenever it is re-enabled after that.
 */
using UnityEngine;
using UnityEngine.UI;

public class PerTask : MonoBehaviour
{
    private bool isInitShow;
    void Start()
    {
        OnEnbleShow();
    }

    private void OnEnable()
    {
        if (isInitShow == true)
        {
            OnEnbleShow();
        }
    }

    private void OnEnbleShow()
    {
        isInitShow = true;
        // Column 0 picks the AllTask name, column 1 is the target and column 2 the progress. With
        // target 10 and progress 4, it shows "name（4/10）" in red; progress ≥ target uses green.
        if (int.Parse(MainLoad.TaskData_now[int.Parse(gameObject.name)][2]) >= int.Parse(MainLoad.TaskData_now[int.Parse(gameObject.name)][1])){
            transform.Find("Info").GetComponent<Text>().text = @"￥<color=#187D00ff>（@/$）</color>"
                .Replace("￥",MainLoad.AllTask[int.Parse(MainLoad.TaskData_now[int.Parse(gameObject.name)][0])][0])
                .Replace("$",MainLoad.TaskData_now[int.Parse(gameObject.name)][1])
                .Replace("@",MainLoad.TaskData_now[int.Parse(gameObject.name)][2]);
        }
        else
        {
            transform.Find("Info").GetComponent<Text>().text = @"￥<color=#B50000ff>（@/$）</color>"
                .Replace("￥", MainLoad.AllTask[int.Parse(MainLoad.TaskData_now[int.Parse(gameObject.name)][0])][0])
                .Replace("$", MainLoad.TaskData_now[int.Parse(gameObject.name)][1])
                .Replace("@", MainLoad.TaskData_now[int.Parse(gameObject.name)][2]);
        }
    }
}
