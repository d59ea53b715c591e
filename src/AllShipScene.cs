/*
 * Spawns ship sprites as children of this object from Update. When MainLoad.ShipID_Go holds an
 * index into ShipHave_now, a departing ship (ShowID 0) is spawned, and the id is reset to -1 so it
 * spawns only once. Each time MainLoad.PerData[4] changes, every ship whose field [3] is "1" is
 * spawned as a returning ship (ShowID 1). Returning ships are offset along x by the elapsed value
 * and spaced 0.5 apart.
 */
using UnityEngine;

public class AllShipScene : MonoBehaviour
{
    /// <summary>
    /// Set to "-1" in initData, so unless PerData[4] equals "-1", the first Update spawns the
    /// returning ships.
    /// </summary>
    private string dayLast;
    private int backShipNum;
    // Start is called before the first frame update
    void Start()
    {
        initData();
    }

    // Update is called once per frame
    void Update()
    {
        AddShip_Go();
        AddShip_Back();
    }

    private void initData()
    {
        dayLast = "-1";
    }

    /// <summary>
    /// 注明:从同袍号起航
    /// </summary>
    private void AddShip_Go()
    {
        if (MainLoad.ShipID_Go>= 0)
        {
            // One trN sets both height and draw order: y = (trN - 6) / 10 and sortingOrder = 10 -
            // trN, so higher ships draw behind lower ones. For example, trN 2 gives y -0.4 and
            // order 8.
            int trN = TrueRandom.GetRanom(10);

            GameObject shipNow = Instantiate((GameObject)Resources.Load("AllShip/Scene/" + MainLoad.ShipHave_now[MainLoad.ShipID_Go][0]));

            shipNow.gameObject.GetComponent<PerShipScene>().ShowID = 0;
            shipNow.transform.parent = transform;
            shipNow.transform.localScale = new Vector3(1f, 1f, 1);
            shipNow.transform.localPosition = new Vector3(0, (trN-6) / 10f, 0);
            shipNow.transform.GetComponent<SpriteRenderer>().sortingOrder= 10- trN;

            // Resetting the id stops the same ship from spawning again on the next frame.
            MainLoad.ShipID_Go = -1;

        }
    }


    /// <summary>
    /// 注明:返航回同袍
    /// 备注:从第4位开始：返航判定天数
    /// </summary>
    private void AddShip_Back()
    {
        if (dayLast != MainLoad.PerData[4])
        {
            dayLast = MainLoad.PerData[4];
            // Counts the returning ships spawned for this value so that each later one shifts 0.5
            // further right.
            backShipNum = 0;


            for (int i = 0; i < MainLoad.ShipHave_now.Count; i++)
            {
                if (MainLoad.ShipHave_now[i][3] == "1")
                {
                    int trN = TrueRandom.GetRanom(10);

                    GameObject shipNow = Instantiate((GameObject)Resources.Load("AllShip/Scene/" + MainLoad.ShipHave_now[i][0]));
                    shipNow.gameObject.GetComponent<PerShipScene>().ShowID = 1;
                    shipNow.transform.parent = transform;
                    shipNow.transform.localScale = new Vector3(1f, 1f, 1);
                    // x = -0.005 * (DayCD - PerData[12]) + 0.5 * backShipNum; with DayCD 100 and
                    // PerData[12] "40", the second ship sits at -0.3 + 0.5 = 0.2. float.Parse
                    // throws if PerData[12] is not numeric.
                    shipNow.transform.localPosition = new Vector3(-(0.005f * (MainLoad.DayCD - float.Parse(MainLoad.PerData[12]))) + 0.5f * backShipNum, (trN - 6) / 10f, 0);
                    shipNow.transform.GetComponent<SpriteRenderer>().sortingOrder = 10 - trN;
                    
                    backShipNum++;
                }
            }

        }
    }
}
