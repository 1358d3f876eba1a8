/*
 * Shows a full-screen ad once one has loaded, then stays quiet; the flag is static, so EnableAds
 * must be called before another ad can show.
 */
using UnityEngine;

public class PlaySongsAd : MonoBehaviour
{
    private static bool wasAddShown = false;
    
    public static void EnableAds(){
        wasAddShown = false;
    }

    private void Update()
    {
        // Polls every frame until an interstitial is ready.
        if (!wasAddShown)
        {            
            if (FullScreenAd.IsInterstitialLoaded())
            {
                FullScreenAd.ShowAd();
                wasAddShown = true;
            }
        }
    }
}
