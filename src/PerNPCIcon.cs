/*
 * Labels an NPC icon with the name from AllFamousNPC and, in green brackets, the relation value
 * from the first NPCHave entry whose id equals the object's name. An NPC missing from NPCHave
 * shows (0).
 */
using UnityEngine;
using UnityEngine.UI;

public class PerNPCIcon : MonoBehaviour
{
    private string relationNum;
    private void Start()
    {
        initShow();
    }

    private void initShow()
    {
        relationNum = "0";
        for (int a = 0; a < MainLoad.NPCHave.Count; a++)
        {
            if (name == MainLoad.NPCHave[a][0])
            {
                relationNum = MainLoad.NPCHave[a][1];
                break;
            }
        }
        transform.Find("Name").GetComponent<Text>().text = "@<color=#559646ff>($)</color>".Replace("@", MainLoad.AllFamousNPC[int.Parse(name)][0]).Replace("$", relationNum);
    }
}
