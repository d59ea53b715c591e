/*
 * Scrolls the camera horizontally by mouse drag, then lets it coast to a stop after release,
 * keeping x between -11 and 10.8. OnGUI reads mouse events only while MainLoad.isOpenUI is false
 * and MainLoad.GuidOrder is at least 17. It moves the camera by each event's pointer delta and
 * stores the clamped speed in MoveX and its sign in dirction. Update uses that state once the drag
 * ends, and copies the camera x into MainLoad.CameraPosiX.
 */
using UnityEngine;

public class CameraMove : MonoBehaviour
{
    /// <summary>
    /// Set on mouse down and cleared on mouse up; while it is set, Update does no coasting.
    /// </summary>
    bool isDrag;    
    float DragX;
    float MoveX;
    /// <summary>
    /// 1 after a drag toward larger x and -1 toward smaller x; it stays 0 until the first drag, so
    /// Update keeps MoveX at zero.
    /// </summary>
    int dirction;
    /// <summary>
    /// Counts drag events since the last mouse down.
    /// </summary>
    int dragTime;
    void OnGUI()
    {
        if (MainLoad.isOpenUI == false && MainLoad.GuidOrder >= 17)
        {
            if (Event.current.type == EventType.MouseDown)
            {
                DragX = Input.mousePosition.x;
                isDrag = true;
                MoveX = 0;
                dragTime = 0;
                MainLoad.isNoOpenSceneBT = false;
            }
            else if (Event.current.type == EventType.MouseDrag)
            {
                // At the left edge only drags that move the camera right are applied, at the right
                // edge only leftward ones, and between the edges both.
                if ((transform.position.x <= -11f && (DragX - Input.mousePosition.x) > 0) || (transform.position.x >= 10.8f && (DragX - Input.mousePosition.x) < 0) || (transform.position.x > -11f && transform.position.x < 10.8f))
                {
                    MoveX = (DragX - Input.mousePosition.x);
                    // For example, a pointer going from 500 to 440 gives 60, which is stored as 40
                    // with dirction 1.
                    if (MoveX > 40f)
                    {
                        MoveX = 40f;
                    }
                    else if (MoveX < -40f)
                    {
                        MoveX = -40f;
                    }
                    if (MoveX > 0)
                    {
                        dirction = 1;
                    }
                    else
                    {
                        dirction = -1;
                    }
                    // Vector3.Lerp clamps t to 1, so the camera lands on the target, shifted by
                    // the raw delta rather than the clamped MoveX; with UIScaler 1 that 60-pixel
                    // drag moves it 0.6 units.
                    transform.position = Vector3.Lerp(transform.position, transform.position + new Vector3((DragX - Input.mousePosition.x) / (MainLoad.UIScaler * 100f), 0, 0), 100f);
                }
                DragX = Input.mousePosition.x;
                dragTime++;
                // Once the speed passes 6 or more than six drag events arrive,
                // MainLoad.isNoOpenSceneBT marks the gesture as a drag.
                if (MoveX < -6f || MoveX > 6f || dragTime > 6)
                {
                    MainLoad.isNoOpenSceneBT = true;
                }

            }
            else if (Event.current.type == EventType.MouseUp)
            {
                isDrag = false;
                
            }
        }
    }
  
    void Update()
    {
        if (MainLoad.isOpenUI == false)
        {
            MainLoad.CameraPosiX = transform.position.x;
            if (!isDrag)
            {
                // Applies the same edge rule as the drag, using the last drag direction.
                if ((transform.position.x <= -11f && dirction == 1) || (transform.position.x >= 10.8f && dirction == -1) || (transform.position.x > -11f && transform.position.x < 10.8f))
                {
                    if (dirction == 1)
                    {
                        if (MoveX > 0)
                        {
                            // Speed drops by one each frame, so a speed of 40 coasts for 40
                            // frames.
                            MoveX--;
                        }
                        if (MoveX < 0)
                        {
                            MoveX = 0;
                        }
                    }
                    else if (dirction == -1)
                    {
                        if (MoveX < 0)
                        {
                            MoveX++;
                        }
                        if (MoveX > 0)
                        {
                            MoveX = 0;
                        }
                    }
                    else
                    {
                        MoveX = 0;
                    }
                    if (MoveX != 0)
                    {
                        transform.position = Vector3.Lerp(transform.position, transform.position + new Vector3(MoveX / (MainLoad.UIScaler * 100f), 0, 0), 1f);
                    }
                }
            }            
        }
        // Runs even while UI is open and pulls the camera back inside the limits.
        if (transform.position.x < -11f)
        {
            transform.position = new Vector3(-11f, transform.position.y, transform.position.z);
        }
        else if (transform.position.x > 10.8f)
        {
            transform.position = new Vector3(10.8f, transform.position.y, transform.position.z);
        }

    }

}
