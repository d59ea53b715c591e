/*
 * Fills a street scene with wandering NPCs and keeps it topped up while the game runs. Start
 * places the first-run guide NPCs, then fills five groups (traders, ordinary walkers, police,
 * famous and other NPCs) at random spots across the street, each under its own child of this
 * object. On every unpaused frame, Update advances one countdown per group. When a countdown
 * expires, a single NPC enters at the left or right edge if that group's child count is below its
 * cap. MainLoad.PerData[11] sets the caps and the countdown speed, and PerData[2] with
 * MainLoad.TraderOutForLv decides which traders can appear.
 */
using System.Collections.Generic;
using UnityEngine;

public class NPCSceneShow : MonoBehaviour
{
    /// <summary>
    /// Amount added to every spawn countdown per unpaused frame, recomputed each frame in Update. A
    /// value of 2 roughly halves the time between spawns, and a value of 0 or less stops the
    /// countdowns from ever expiring.
    /// </summary>
    private int AddNPC_CD_Scale = 1;

    /// <summary>
    /// Spawn countdowns stored as {current, limit}. The counter climbs by AddNPC_CD_Scale until it
    /// is no longer below the limit; then a spawn is attempted and the counter restarts at 0. The
    /// staggered starts from 50 to 250 spread out the first spawns: at scale 1, traders first try
    /// on the 251st unpaused frame and then every 301 frames.
    /// </summary>
    private List<int> AddNPC_Trader_CD = new List<int>
    {
        50,
        300
    };

    private List<int> AddNPC_NormalMan_CD = new List<int>
    {
        100,
        300
    };

    private List<int> AddNPC_Police_CD = new List<int>
    {
        150,
        300
    };

    private List<int> AddNPC_Famous_CD = new List<int>
    {
        200,
        300
    };

    private List<int> AddNPC_Other_CD = new List<int>
    {
        250,
        300
    };

    /// <summary>
    /// Group caps stored as {used when PerData[11] &gt; 0, used otherwise}. They bound both the
    /// Start fill and the periodic spawns. Famous and other NPCs use a fixed cap of 2 in their own
    /// spawn methods.
    /// </summary>
    private List<int> TraderNumMax = new List<int>
    {
        28,
        18
    };

    private List<int> NormalNumMax = new List<int>
    {
        18,
        14
    };

    private List<int> PoliceNumMax = new List<int>
    {
        2,
        1
    };

    /// <summary>
    /// Trader prefab indices to draw from, rebuilt before every trader spawn. An index can appear
    /// more than once, which raises its odds in the uniform draw.
    /// </summary>
    private List<int> TraderID_canOut;

    /// <summary>
    /// Entry points stored as {x, lowest y, highest y, walking direction}. The left edge at x -16
    /// has direction 1 and the right edge at x 16 has direction -1. The y range is split into rows
    /// a tenth of a unit apart, and the Start fill uses the two x values as the span for scattering
    /// NPCs.
    /// </summary>
    private List<List<float>> NPC_OutPoint = new List<List<float>>
    {
        new List<float>
        {
            -16f,
            -1.2f,
            1.2f,
            1f
        },
        new List<float>
        {
            16f,
            -1.2f,
            1.2f,
            -1f
        }
    };

    private void Start()
    {
        // The guide NPCs are created first, but the fill ignores current child counts. On a first
        // start the trader and normal groups can therefore begin above their caps, and periodic
        // spawns for those groups wait until the count drops below the cap.
        AddGuidNPC();
        initAddNPC_Trader();
        initAAddNPC_NormalMan();
        initAddNPC_Police();
        initAddNPC_Famous();
        initAddNPC_Other();
    }

    private void Update()
    {
        // This check runs every frame, so a change in PerData[11] takes effect on the next frame.
        // int.Parse throws if the entry is not an integer string.
        if (int.Parse(MainLoad.PerData[11]) > 0)
        {
            AddNPC_CD_Scale = MainLoad.Market_Data[0];
        }
        else
        {
            AddNPC_CD_Scale = 1;
        }

        // The countdowns advance only while the game is unpaused, so a pause delays spawns rather
        // than letting them pile up.
        if (!MainLoad.isGamePause)
        {
            AddNPC_Trader();
            AddNPC_NormalMan();
            AddNPC_Police();
            AddNPC_Famous();
            AddNPC_Other();
        }
    }

    private void AddGuidNPC()
    {
        // Runs only on the first start. It places three fixed guide prefabs at x -11, -10 and -9
        // on rows 10, 11 and 12: one under Nomal and two under Trader, where they count toward
        // those groups' caps.
        if (MainLoad.isFirstStart)
        {
            GameObject gameObject = Object.Instantiate((GameObject)Resources.Load("AllNPC/NewGauid/0"));
            // Assigning transform.parent keeps the world transform, so the local position and
            // scale are set afterwards to place the NPC in this object's space.
            gameObject.transform.parent = transform.Find("Nomal");
            int num = 10;
            float x = -11f;
            // The y value is (row + floor(lowest y × 10)) / 10. Row 10 lands about one unit above
            // the lower edge at -1.2, and each further row is 0.1 higher.
            float y = (float)(num + Mathf.FloorToInt(NPC_OutPoint[0][1] * 10f)) / 10f;
            gameObject.transform.localPosition = new Vector3(x, y, 0f);
            gameObject.transform.localScale = new Vector3(1f, 1f, 1f);
            for (int i = 0; i < gameObject.transform.Find("body").Find("Tex").childCount; i++)
            {
                // Every sprite under body/Tex gets the sorting layer named 28 minus the row, so
                // NPCs on higher rows use lower-numbered layer names. Every spawn below uses the
                // same rule.
                gameObject.transform.Find("body").Find("Tex").GetChild(i)
                    .GetComponent<SpriteRenderer>()
                    .sortingLayerName = (28 - num).ToString();
            }

            GameObject gameObject2 = Object.Instantiate((GameObject)Resources.Load("AllNPC/NewGauid/1"));
            gameObject2.transform.parent = transform.Find("Trader");
            int num2 = 11;
            float x2 = -10f;
            float y2 = (float)(num2 + Mathf.FloorToInt(NPC_OutPoint[0][1] * 10f)) / 10f;
            gameObject2.transform.localPosition = new Vector3(x2, y2, 0f);
            gameObject2.transform.localScale = new Vector3(1f, 1f, 1f);
            for (int j = 0; j < gameObject2.transform.Find("body").Find("Tex").childCount; j++)
            {
                gameObject2.transform.Find("body").Find("Tex").GetChild(j)
                    .GetComponent<SpriteRenderer>()
                    .sortingLayerName = (28 - num2).ToString();
            }

            GameObject gameObject3 = Object.Instantiate((GameObject)Resources.Load("AllNPC/NewGauid/2"));
            gameObject3.transform.parent = transform.Find("Trader");
            int num3 = 12;
            float x3 = -9f;
            float y3 = (float)(num3 + Mathf.FloorToInt(NPC_OutPoint[0][1] * 10f)) / 10f;
            gameObject3.transform.localPosition = new Vector3(x3, y3, 0f);
            gameObject3.transform.localScale = new Vector3(1f, 1f, 1f);
            for (int k = 0; k < gameObject3.transform.Find("body").Find("Tex").childCount; k++)
            {
                gameObject3.transform.Find("body").Find("Tex").GetChild(k)
                    .GetComponent<SpriteRenderer>()
                    .sortingLayerName = (28 - num3).ToString();
            }
        }
    }

    /// <summary>
    /// Fills the trader group at Start up to its cap, scattering traders across the street instead
    /// of placing them at the entry points.
    /// </summary>
    private void initAddNPC_Trader()
    {
        int num = 0;
        num = ((int.Parse(MainLoad.PerData[11]) <= 0) ? TraderNumMax[1] : TraderNumMax[0]);
        TraderID_canOut = new List<int>();
        // A trader index is eligible when PerData[2] is at least the first value of its
        // TraderOutForLv entry.
        for (int i = 0; i < MainLoad.TraderOutForLv.Count; i++)
        {
            if (int.Parse(MainLoad.PerData[2]) >= MainLoad.TraderOutForLv[i][0])
            {
                TraderID_canOut.Add(i);
            }
        }

        // If some traders are still locked, the index equal to the eligible count is also added.
        // When the thresholds rise with the index, that is the next trader to unlock.
        if (TraderID_canOut.Count < MainLoad.TraderOutForLv.Count)
        {
            TraderID_canOut.Add(TraderID_canOut.Count);
        }

        // Levels below 10 and below 13 give indices 0 and 1 extra entries. For example, with
        // PerData[2] at 5, more than one TraderOutForLv entry and only index 0 eligible, the list
        // becomes {0, 1, 0, 1}.
        if (int.Parse(MainLoad.PerData[2]) < 10)
        {
            TraderID_canOut.Add(0);
        }

        if (int.Parse(MainLoad.PerData[2]) < 13)
        {
            TraderID_canOut.Add(1);
        }

        for (int j = 0; j < num; j++)
        {
            // The value at the drawn list position selects the prefab and also becomes the
            // object's name.
            int index = TraderID_canOut[TrueRandom.GetRanom(TraderID_canOut.Count)];
            GameObject gameObject = Object.Instantiate((GameObject)Resources.Load("AllNPC/Trader/Scene/" +
                                                                                  index));
            gameObject.name = index.ToString();
            gameObject.transform.parent = transform.Find("Trader");
            // The row count passed in is (highest y − lowest y) × 10, which is 24 for the shared
            // range. The drawn row sets both y and the sorting layer.
            int ranom = TrueRandom.GetRanom(Mathf.FloorToInt((NPC_OutPoint[0][2] - NPC_OutPoint[0][1]) * 10f));
            // The x value is a random number of 1/1.5-unit steps counted from floor(-16 × 1.5) =
            // -24, giving (step − 24) / 1.5. The step count passed in is floor(32 × 1.5) = 48, so
            // the span stretches toward x 16.
            float x = ((float)TrueRandom.GetRanom(Mathf.FloorToInt((NPC_OutPoint[1][0] - NPC_OutPoint[0][0]) * 1.5f)) +
                       (float)Mathf.FloorToInt(NPC_OutPoint[0][0] * 1.5f)) / 1.5f;
            float y = (float)ranom + (float)Mathf.FloorToInt(NPC_OutPoint[0][1] * 10f);
            y /= 10f;
            // NPCs on the right half get direction -1 and the rest get 1, matching the directions
            // of the right and left entry points.
            if (x > 0f)
            {
                gameObject.transform.GetComponent<PerTrader_S>().Dirction = -1;
            }
            else
            {
                gameObject.transform.GetComponent<PerTrader_S>().Dirction = 1;
            }

            gameObject.transform.localPosition = new Vector3(x, y, 0f);
            for (int k = 0; k < gameObject.transform.Find("body").Find("Tex").childCount; k++)
            {
                gameObject.transform.Find("body").Find("Tex").GetChild(k)
                    .GetComponent<SpriteRenderer>()
                    .sortingLayerName = (28 - ranom).ToString();
            }
        }
    }

    /// <summary>
    /// Uses the same scatter fill as the traders, but draws the prefab index from the size of
    /// MainLoad.AllNormalMan and has no unlock rules.
    /// </summary>
    private void initAAddNPC_NormalMan()
    {
        int num = 0;
        num = ((int.Parse(MainLoad.PerData[11]) <= 0) ? NormalNumMax[1] : NormalNumMax[0]);
        for (int i = 0; i < num; i++)
        {
            int ranom = TrueRandom.GetRanom(MainLoad.AllNormalMan.Count);
            GameObject gameObject = Object.Instantiate((GameObject)Resources.Load("AllNPC/Nomal/Scene/" +
                                                                                  ranom));
            gameObject.name = ranom.ToString();
            gameObject.transform.parent = transform.Find("Nomal");
            int ranom2 = TrueRandom.GetRanom(Mathf.FloorToInt((NPC_OutPoint[0][2] - NPC_OutPoint[0][1]) * 10f));
            float x = ((float)TrueRandom.GetRanom(Mathf.FloorToInt((NPC_OutPoint[1][0] - NPC_OutPoint[0][0]) * 1.5f)) +
                       (float)Mathf.FloorToInt(NPC_OutPoint[0][0] * 1.5f)) / 1.5f;
            float y = (float)ranom2 + (float)Mathf.FloorToInt(NPC_OutPoint[0][1] * 10f);
            y /= 10f;
            if (x > 0f)
            {
                gameObject.transform.GetComponent<PerNomal_S>().Dirction = -1;
            }
            else
            {
                gameObject.transform.GetComponent<PerNomal_S>().Dirction = 1;
            }

            gameObject.transform.localPosition = new Vector3(x, y, 0f);
            for (int j = 0; j < gameObject.transform.Find("body").Find("Tex").childCount; j++)
            {
                gameObject.transform.Find("body").Find("Tex").GetChild(j)
                    .GetComponent<SpriteRenderer>()
                    .sortingLayerName = (28 - ranom2).ToString();
            }
        }
    }

    /// <summary>
    /// Police fill with the same pattern, capped by PoliceNumMax and drawing from the size of
    /// MainLoad.AllPolice.
    /// </summary>
    private void initAddNPC_Police()
    {
        int num = 0;
        num = ((int.Parse(MainLoad.PerData[11]) <= 0) ? PoliceNumMax[1] : PoliceNumMax[0]);
        for (int i = 0; i < num; i++)
        {
            int ranom = TrueRandom.GetRanom(MainLoad.AllPolice.Count);
            GameObject gameObject = Object.Instantiate((GameObject)Resources.Load("AllNPC/Police/Scene/" +
                                                                                  ranom));
            gameObject.name = ranom.ToString();
            gameObject.transform.parent = transform.Find("Police");
            int ranom2 = TrueRandom.GetRanom(Mathf.FloorToInt((NPC_OutPoint[0][2] - NPC_OutPoint[0][1]) * 10f));
            float x = ((float)TrueRandom.GetRanom(Mathf.FloorToInt((NPC_OutPoint[1][0] - NPC_OutPoint[0][0]) * 1.5f)) +
                       (float)Mathf.FloorToInt(NPC_OutPoint[0][0] * 1.5f)) / 1.5f;
            float y = (float)ranom2 + (float)Mathf.FloorToInt(NPC_OutPoint[0][1] * 10f);
            y /= 10f;
            if (x > 0f)
            {
                gameObject.transform.GetComponent<PerPolice_S>().Dirction = -1;
            }
            else
            {
                gameObject.transform.GetComponent<PerPolice_S>().Dirction = 1;
            }

            gameObject.transform.localPosition = new Vector3(x, y, 0f);
            for (int j = 0; j < gameObject.transform.Find("body").Find("Tex").childCount; j++)
            {
                gameObject.transform.Find("body").Find("Tex").GetChild(j)
                    .GetComponent<SpriteRenderer>()
                    .sortingLayerName = (28 - ranom2).ToString();
            }
        }
    }

    private void initAddNPC_Famous()
    {
        // Places a single famous NPC at Start. The draw is given the size of MainLoad.AllFamousNPC
        // minus one.
        int ranom = TrueRandom.GetRanom(MainLoad.AllFamousNPC.Count - 1);
        GameObject gameObject = Object.Instantiate((GameObject)Resources.Load("AllNPC/Famous/Scene/" +
                                                                              ranom));
        gameObject.name = ranom.ToString();
        gameObject.transform.parent = transform.Find("Famous");
        int ranom2 = TrueRandom.GetRanom(Mathf.FloorToInt((NPC_OutPoint[0][2] - NPC_OutPoint[0][1]) * 10f));
        float x = ((float)TrueRandom.GetRanom(Mathf.FloorToInt((NPC_OutPoint[1][0] - NPC_OutPoint[0][0]) * 1.5f)) +
                   (float)Mathf.FloorToInt(NPC_OutPoint[0][0] * 1.5f)) / 1.5f;
        float y = (float)ranom2 + (float)Mathf.FloorToInt(NPC_OutPoint[0][1] * 10f);
        y /= 10f;
        if (x > 0f)
        {
            gameObject.transform.GetComponent<PerFamous_S>().Dirction = -1;
        }
        else
        {
            gameObject.transform.GetComponent<PerFamous_S>().Dirction = 1;
        }

        gameObject.transform.localPosition = new Vector3(x, y, 0f);
        for (int i = 0; i < gameObject.transform.Find("body").Find("Tex").childCount; i++)
        {
            gameObject.transform.Find("body").Find("Tex").GetChild(i)
                .GetComponent<SpriteRenderer>()
                .sortingLayerName = (28 - ranom2).ToString();
        }
    }

    private void initAddNPC_Other()
    {
        // Places a single NPC of the other group at Start, scattered like the rest.
        int ranom = TrueRandom.GetRanom(MainLoad.AllOtherNPC.Count);
        string path = null;
        // Index 9 loads the prefab named 9A, while the object is still named 9.
        if (ranom == 9)
        {
            path = "9A";
        }
        else
        {
            path = ranom.ToString();
        }

        GameObject gameObject = Object.Instantiate((GameObject)Resources.Load("AllNPC/Other/Scene/" + path));
        gameObject.name = ranom.ToString();
        gameObject.transform.parent = transform.Find("Other");
        int ranom2 = TrueRandom.GetRanom(Mathf.FloorToInt((NPC_OutPoint[0][2] - NPC_OutPoint[0][1]) * 10f));
        float x = ((float)TrueRandom.GetRanom(Mathf.FloorToInt((NPC_OutPoint[1][0] - NPC_OutPoint[0][0]) * 1.5f)) +
                   (float)Mathf.FloorToInt(NPC_OutPoint[0][0] * 1.5f)) / 1.5f;
        float y = (float)ranom2 + (float)Mathf.FloorToInt(NPC_OutPoint[0][1] * 10f);
        y /= 10f;
        if (x > 0f)
        {
            gameObject.transform.GetComponent<PerOther_S>().Dirction = -1;
        }
        else
        {
            gameObject.transform.GetComponent<PerOther_S>().Dirction = 1;
        }

        gameObject.transform.localPosition = new Vector3(x, y, 0f);
        for (int i = 0; i < gameObject.transform.Find("body").Find("Tex").childCount; i++)
        {
            gameObject.transform.Find("body").Find("Tex").GetChild(i)
                .GetComponent<SpriteRenderer>()
                .sortingLayerName = (28 - ranom2).ToString();
        }
    }

    private void AddNPC_Trader()
    {
        // Periodic trader spawn: when the countdown expires and the Trader child count is below
        // the cap, one trader enters from an edge.
        if (AddNPC_Trader_CD[0] < AddNPC_Trader_CD[1])
        {
            AddNPC_Trader_CD[0] += AddNPC_CD_Scale;
        }
        else
        {
            // The countdown resets on expiry whether or not a spawn happens, so a full group waits
            // a whole cycle after space opens up. Every periodic method follows this rule.
            AddNPC_Trader_CD[0] = 0;
            int num = 0;
            num = ((int.Parse(MainLoad.PerData[11]) <= 0) ? TraderNumMax[1] : TraderNumMax[0]);
            if (transform.Find("Trader").childCount < num)
            {
                // The candidate list is rebuilt here so that changes to PerData[2] between spawns
                // take effect. The rules match initAddNPC_Trader.
                TraderID_canOut = new List<int>();
                for (int i = 0; i < MainLoad.TraderOutForLv.Count; i++)
                {
                    if (int.Parse(MainLoad.PerData[2]) >= MainLoad.TraderOutForLv[i][0])
                    {
                        TraderID_canOut.Add(i);
                    }
                }

                if (TraderID_canOut.Count < MainLoad.TraderOutForLv.Count)
                {
                    TraderID_canOut.Add(TraderID_canOut.Count);
                }

                if (int.Parse(MainLoad.PerData[2]) < 10)
                {
                    TraderID_canOut.Add(0);
                }

                if (int.Parse(MainLoad.PerData[2]) < 13)
                {
                    TraderID_canOut.Add(1);
                }

                int index = TraderID_canOut[TrueRandom.GetRanom(TraderID_canOut.Count)];
                GameObject gameObject = Object.Instantiate((GameObject)Resources.Load("AllNPC/Trader/Scene/" +
                                                                                      index));
                gameObject.name = index.ToString();
                gameObject.transform.parent = transform.Find("Trader");
                // Picks the left or right entry point. The NPC starts at that point's x on a
                // random row within its y range.
                int index2 = TrueRandom.GetRanom(NPC_OutPoint.Count);
                int ranom = TrueRandom.GetRanom(Mathf.FloorToInt((NPC_OutPoint[index2][2] - NPC_OutPoint[index2][1]) * 10f));
                float y = (float)ranom + (float)Mathf.FloorToInt(NPC_OutPoint[index2][1] * 10f);
                y /= 10f;
                // The heading comes from the entry point's fourth value, cast to int, so NPCs from
                // the left get 1 and NPCs from the right get -1.
                gameObject.transform.GetComponent<PerTrader_S>().Dirction = (int)NPC_OutPoint[index2][3];
                gameObject.transform.localPosition = new Vector3(NPC_OutPoint[index2][0], y, 0f);
                for (int j = 0; j < gameObject.transform.Find("body").Find("Tex").childCount; j++)
                {
                    gameObject.transform.Find("body").Find("Tex").GetChild(j)
                        .GetComponent<SpriteRenderer>()
                        .sortingLayerName = (28 - ranom).ToString();
                }
            }
        }
    }

    /// <summary>
    /// Periodic walker spawn, following the trader flow but without an unlock list. Below the
    /// NormalNumMax cap, a prefab index drawn from the size of AllNormalMan enters at a random
    /// edge.
    /// </summary>
    private void AddNPC_NormalMan()
    {
        if (AddNPC_NormalMan_CD[0] < AddNPC_NormalMan_CD[1])
        {
            AddNPC_NormalMan_CD[0] += AddNPC_CD_Scale;
            return;
        }

        AddNPC_NormalMan_CD[0] = 0;
        int num = 0;
        num = ((int.Parse(MainLoad.PerData[11]) <= 0) ? NormalNumMax[1] : NormalNumMax[0]);
        // The cap is re-read on each expiry, so a change in PerData[11] moves it between 18 and
        // 14.
        if (transform.Find("Nomal").childCount < num)
        {
            int ranom = TrueRandom.GetRanom(MainLoad.AllNormalMan.Count);
            GameObject gameObject = Object.Instantiate((GameObject)Resources.Load("AllNPC/Nomal/Scene/" +
                                                                                  ranom));
            gameObject.name = ranom.ToString();
            gameObject.transform.parent = transform.Find("Nomal");
            int index = TrueRandom.GetRanom(NPC_OutPoint.Count);
            int ranom2 = TrueRandom.GetRanom(Mathf.FloorToInt((NPC_OutPoint[index][2] - NPC_OutPoint[index][1]) *
                                                              10f));
            float y = (float)ranom2 + (float)Mathf.FloorToInt(NPC_OutPoint[index][1] * 10f);
            y /= 10f;
            gameObject.transform.GetComponent<PerNomal_S>().Dirction = (int)NPC_OutPoint[index][3];
            gameObject.transform.localPosition = new Vector3(NPC_OutPoint[index][0], y, 0f);
            for (int i = 0; i < gameObject.transform.Find("body").Find("Tex").childCount; i++)
            {
                gameObject.transform.Find("body").Find("Tex").GetChild(i)
                    .GetComponent<SpriteRenderer>()
                    .sortingLayerName = (28 - ranom2).ToString();
            }
        }
    }

    /// <summary>
    /// Periodic police spawn, capped by PoliceNumMax at 2 or 1, with the prefab index drawn from
    /// the size of AllPolice.
    /// </summary>
    private void AddNPC_Police()
    {
        if (AddNPC_Police_CD[0] < AddNPC_Police_CD[1])
        {
            AddNPC_Police_CD[0] += AddNPC_CD_Scale;
            return;
        }

        AddNPC_Police_CD[0] = 0;
        int num = 0;
        num = ((int.Parse(MainLoad.PerData[11]) <= 0) ? PoliceNumMax[1] : PoliceNumMax[0]);
        if (transform.Find("Police").childCount < num)
        {
            int ranom = TrueRandom.GetRanom(MainLoad.AllPolice.Count);
            GameObject gameObject = Object.Instantiate((GameObject)Resources.Load("AllNPC/Police/Scene/" +
                                                                                  ranom));
            gameObject.name = ranom.ToString();
            gameObject.transform.parent = transform.Find("Police");
            int index = TrueRandom.GetRanom(NPC_OutPoint.Count);
            int ranom2 = TrueRandom.GetRanom(Mathf.FloorToInt((NPC_OutPoint[index][2] - NPC_OutPoint[index][1]) *
                                                              10f));
            float y = (float)ranom2 + (float)Mathf.FloorToInt(NPC_OutPoint[index][1] * 10f);
            y /= 10f;
            gameObject.transform.GetComponent<PerPolice_S>().Dirction = (int)NPC_OutPoint[index][3];
            gameObject.transform.localPosition = new Vector3(NPC_OutPoint[index][0], y, 0f);
            for (int i = 0; i < gameObject.transform.Find("body").Find("Tex").childCount; i++)
            {
                gameObject.transform.Find("body").Find("Tex").GetChild(i)
                    .GetComponent<SpriteRenderer>()
                    .sortingLayerName = (28 - ranom2).ToString();
            }
        }
    }

    /// <summary>
    /// Periodic famous spawn, with the same shortened draw as at Start.
    /// </summary>
    private void AddNPC_Famous()
    {
        if (AddNPC_Famous_CD[0] < AddNPC_Famous_CD[1])
        {
            AddNPC_Famous_CD[0] += AddNPC_CD_Scale;
            return;
        }

        AddNPC_Famous_CD[0] = 0;
        // Famous NPCs have a fixed cap of 2 regardless of PerData[11].
        if (transform.Find("Famous").childCount < 2)
        {
            int ranom = TrueRandom.GetRanom(MainLoad.AllFamousNPC.Count - 1);
            GameObject gameObject = Object.Instantiate((GameObject)Resources.Load("AllNPC/Famous/Scene/" +
                                                                                  ranom));
            gameObject.name = ranom.ToString();
            gameObject.transform.parent = transform.Find("Famous");
            int index = TrueRandom.GetRanom(NPC_OutPoint.Count);
            int ranom2 = TrueRandom.GetRanom(Mathf.FloorToInt((NPC_OutPoint[index][2] - NPC_OutPoint[index][1]) *
                                                              10f));
            float y = (float)ranom2 + (float)Mathf.FloorToInt(NPC_OutPoint[index][1] * 10f);
            y /= 10f;
            gameObject.transform.GetComponent<PerFamous_S>().Dirction = (int)NPC_OutPoint[index][3];
            gameObject.transform.localPosition = new Vector3(NPC_OutPoint[index][0], y, 0f);
            for (int i = 0; i < gameObject.transform.Find("body").Find("Tex").childCount; i++)
            {
                gameObject.transform.Find("body").Find("Tex").GetChild(i)
                    .GetComponent<SpriteRenderer>()
                    .sortingLayerName = (28 - ranom2).ToString();
            }
        }
    }

    /// <summary>
    /// Periodic spawn for the other group, also with a fixed cap of 2.
    /// </summary>
    private void AddNPC_Other()
    {
        if (AddNPC_Other_CD[0] < AddNPC_Other_CD[1])
        {
            AddNPC_Other_CD[0] += AddNPC_CD_Scale;
            return;
        }

        AddNPC_Other_CD[0] = 0;
        if (transform.Find("Other").childCount < 2)
        {
            int ranom = TrueRandom.GetRanom(MainLoad.AllOtherNPC.Count);
            string path = null;
            // As at Start, index 9 maps to the prefab path 9A while the name stays 9.
            if (ranom == 9)
            {
                path = "9A";
            }
            else
            {
                path = ranom.ToString();
            }

            GameObject gameObject = Object.Instantiate((GameObject)Resources.Load("AllNPC/Other/Scene/" + path));
            gameObject.name = ranom.ToString();
            gameObject.transform.parent = transform.Find("Other");
            int index = TrueRandom.GetRanom(NPC_OutPoint.Count);
            int ranom2 = TrueRandom.GetRanom(Mathf.FloorToInt((NPC_OutPoint[index][2] - NPC_OutPoint[index][1]) *
                                                              10f));
            float y = (float)ranom2 + (float)Mathf.FloorToInt(NPC_OutPoint[index][1] * 10f);
            y /= 10f;
            gameObject.transform.GetComponent<PerOther_S>().Dirction = (int)NPC_OutPoint[index][3];
            gameObject.transform.localPosition = new Vector3(NPC_OutPoint[index][0], y, 0f);
            for (int i = 0; i < gameObject.transform.Find("body").Find("Tex").childCount; i++)
            {
                gameObject.transform.Find("body").Find("Tex").GetChild(i)
                    .GetComponent<SpriteRenderer>()
                    .sortingLayerName = (28 - ranom2).ToString();
            }
        }
    }
}
