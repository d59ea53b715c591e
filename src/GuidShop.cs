using UnityEngine;

public class GuidShop : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
       // The shop hint shows only on tutorial step 12; after that step the whole object shuts
       // itself off.
       if(MainLoad.GuidOrder == 12)
        {
            if(!transform.Find("GuidTipA").gameObject.activeSelf)
            transform.Find("GuidTipA").gameObject.SetActive(true);
        }
       else if (MainLoad.GuidOrder < 12)
        {
            if (transform.Find("GuidTipA").gameObject.activeSelf)
                transform.Find("GuidTipA").gameObject.SetActive(false);
        }
        else if (MainLoad.GuidOrder > 12)
            gameObject.SetActive(false);
    }
}
