using UnityEngine;

public class MusicBGMS1 : MonoBehaviour
{
    private float musicV;

    // Start is called before the first frame update
    private void Start()
    {
        musicV = 1f;
    }

    // Update is called once per frame
    private void Update()
    {
        // Once the sibling named "3" is active, BGMS1 fades out by 0.01 per frame, about 100
        // frames from full volume, then this object deactivates itself.
        if (transform.parent.Find("3").gameObject.activeSelf)
        {
            if (musicV > 0f)
            {
                musicV -= 0.01f;
                transform.parent.Find("BGMS1").GetComponent<AudioSource>().volume = musicV;
            }
            else
            {
                gameObject.SetActive(false);
            }
        }
    }
}
