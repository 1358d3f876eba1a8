/*
 * Shows and hides a panel through its show or hide clip, stepped by hand each frame with unscaled
 * time so it plays even when the time scale is zero. SetActive starts a clip and Update advances
 * it to its end, where a hide clip deactivates the object. The static uiAnimation counts started
 * clips and becomes -1 when any clip ends.
 */
using UnityEngine;

public class CPanel : MonoBehaviour
{
    public string hide;
    public string show;

    private string currentClip = string.Empty;

    static public int uiAnimation = 0;

    public void SetActive(bool active)
    {
        if (gameObject.activeSelf == active)
        {
            return;
        }

        currentClip = string.Empty;

        if (!active)
        {
            // With no hide clip the panel turns off at once; otherwise it stays active until
            // Update reaches the clip's end.
            if (hide != string.Empty)
            {
                currentClip = hide;
            }
            else
            {
                gameObject.SetActive(false);
                return;
            }
        }

        if (active)
        {
            gameObject.SetActive(true);

            if (show != string.Empty)
            {
                currentClip = show;
            }
            else
            {
                return;
            }

            Update();
        }

        if (currentClip == string.Empty)
        {
            return;
        }

        GetComponent<Animation>().Play(currentClip);
        GetComponent<Animation>()[currentClip].time = 0f;
        uiAnimation++;
    }

    void Update()
    {
        if (currentClip == string.Empty)
        {
            return;
        }

        // The step is capped by maximumDeltaTime: a 0.5 s frame with a 0.1 s cap moves the clip
        // 0.1 s.
        GetComponent<Animation>()[currentClip].time += Mathf.Min(Time.unscaledDeltaTime, Time.maximumDeltaTime);
        GetComponent<Animation>()[currentClip].enabled = true;
        GetComponent<Animation>().Sample();
        GetComponent<Animation>()[currentClip].enabled = false;

        if (GetComponent<Animation>()[currentClip].time >= GetComponent<Animation>()[currentClip].length)
        {
            if(currentClip == hide)
            {
                gameObject.SetActive(false);
            }
            currentClip = string.Empty;
            uiAnimation = -1;
        }
    }
}
