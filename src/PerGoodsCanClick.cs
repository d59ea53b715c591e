/*
 * Turns a goods slot into a press-and-hold button. OnPointerDown and OnPointerUp toggle a flag,
 * and while the flag is set, Update fires clickBT at once and then every six frames. With ShowID 0
 * each fire sends AddGoodsBT to the ancestor four levels up; otherwise it sends RemoveGoodsBT.
 * Both lower the shown Num by MainLoad.perSelectNumNow. Releasing the press requests a save when
 * the shop sell panel is open.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class PerGoodsCanClick : MonoBehaviour, IPointerDownHandler, IPointerUpHandler
{
    public int ShowID;
    private int DownCD;
    private bool isPointerDown;
    private void Update()
    {
        updateDownBT();
    }

    public void OnPointerDown(PointerEventData eventdata)
    {
        //这个方法实现按下时的功能
        isPointerDown = true;

    }

    public void OnPointerUp(PointerEventData eventdata)
    {
        //这个方法实现按下后选择被释放时的功能
        isPointerDown = false;
        if (MainLoad.isOpenShopSellPanel)
        {
            MainLoad.isSaveData = true;
        }
    }

    private void clickBT()
    {
        if (ShowID == 0)
        {
            // Adding is allowed at guide step 14 or from step 17 on. At step 14 the first add
            // moves the guide to 15.
            if (MainLoad.GuidOrder >= 17 || MainLoad.GuidOrder == 14)
            {
                if(MainLoad.GuidOrder < 15)
                {
                    MainLoad.GuidOrder = 15;
                }
                // SendMessage calls the method by name on the ancestor, passing this slot's name
                // as the argument.
                transform.parent.parent.parent.parent.gameObject.SendMessage("AddGoodsBT", name);
                if (transform.Find("Num").gameObject.activeSelf)
                {
                    // The displayed count drops by the amount the panel left in perSelectNumNow.
                    transform.Find("Num").GetComponent<Text>().text = (int.Parse(transform.Find("Num").GetComponent<Text>().text) - MainLoad.perSelectNumNow).ToString();
                }
            }
        }
        else
        {
            if (MainLoad.GuidOrder >= 17)
            {
                transform.parent.parent.parent.parent.gameObject.SendMessage("RemoveGoodsBT", name);
                if (transform.Find("Num").gameObject.activeSelf)
                {
                    // Removal lowers the shown count by perSelectNumNow, as the add branch does.
                    transform.Find("Num").GetComponent<Text>().text = (int.Parse(transform.Find("Num").GetComponent<Text>().text) - MainLoad.perSelectNumNow).ToString();
                    
                }
            }
        }
    }

    private void updateDownBT()
    {
        if (isPointerDown)
        {
            if(DownCD > 0)
            {
                DownCD -= 1;
            }
            else
            {
                // Pressing fires at once because DownCD is 0. It then counts 5 down to 0, so the
                // next fire is on the seventh frame, which means every six frames.
                DownCD = 5;
                clickBT();
            }
        }
        else
        {
            // Resetting on release makes the next press fire immediately.
            DownCD = 0;
        }
    }
}
