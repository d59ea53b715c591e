/*
 * Slides a ship in the build scene sideways each frame and destroys it at a bound. ShowID 0 is
 * mirrored, moves left and is removed at x ≤ -20; ShowID 1 moves right and is removed at x ≥ 0.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 建造场景中的舰船
/// </summary>

public class PerShipScene : MonoBehaviour
{

    public int ShowID;
    private int Dirction;
    private float SpeedMove = 0.005f;

    // Start is called before the first frame update
    void Start()
    {
        initShow();
    }

    // Update is called once per frame
    void Update()
    {
        MoveAI();
        EndShow();
    }

    void initShow()
    {
        if (ShowID == 0)
        {
            Dirction = -1;
        }
        else if (ShowID == 1)
        {
            Dirction = 1;
        }
        // Direction doubles as the x scale sign, so -1 mirrors the ship to face its travel.
        if (transform.localScale != new Vector3(Dirction, 1f, 1f))
        {
            transform.localScale = new Vector3(Dirction, 1f, 1f);
        }
    }
    void MoveAI()
    {
        // Lerp clamps t to 1, so this adds 0.005 × direction to x each frame; the speed therefore
        // follows the frame rate.
        transform.localPosition = Vector3.Lerp(transform.localPosition, transform.localPosition + new Vector3(SpeedMove * Dirction, 0f, 0f), 100f);
    }
    void EndShow()
    {
        if (ShowID == 0)
        {
            if (transform.localPosition.x <= -20f)
            {
                Destroy(gameObject);
            }
        }
        else if (ShowID == 1)
        {
            if (transform.localPosition.x >= 0f)
            {
                Destroy(gameObject);
            }
        }
    }
}
