/*
 * Runs the ad-for-coins screen. The first Continue press, if no ad has been shown yet and an
 * interstitial is loaded, logs the click, shows the ad, adds 5 coins and reveals the Note image.
 * The next press asks the ad source for a fresh interstitial and returns to PianoScene.
 */
using UnityEngine;
using UnityEngine.UI;


public class ComercialSceneUtils : MonoBehaviour {


    private Text title;
    private bool wasAddShown;
    Image note;
    Button exitButton;
    Button continueButton;

    private AudioSource clickSoundSource;


    // Use this for initialization
    void Start () {
        clickSoundSource = gameObject.AddComponent<AudioSource>();
        clickSoundSource.clip = Resources.Load("MenuSounds/Button1") as AudioClip;
        wasAddShown = false;
        title = GameObject.Find("Title").GetComponent<Text>();
        note = GameObject.Find("Note").GetComponent<Image>();
        note.enabled = false;

        //handling buttons
        continueButton = GameObject.Find("Continue").GetComponent<Button>();
	}

   
    public void FullVersionButtonHandler(){
        // Hands a store URI to the OS, opening the listing of a separate app package.
        Application.OpenURL("market://details?q=pname:com.PianoTouch.classicNoAd.pro/");
    }

    public void continueButtonHandler(){
        Debug.Log("wasAddShown " + wasAddShown);
        clickSoundSource.Play();
        // If no interstitial is loaded yet, the press does nothing and a later press tries again.
        if (!wasAddShown && FullScreenAd.IsInterstitialLoaded())
        {
            AnaliticsCommercial track = GameObject.Find("Analitics").GetComponent<AnaliticsCommercial>();
            track.logMessage("Przycisk continue w scenie reklam został kliknięty");
            Debug.Log("Showing add");
            FullScreenAd.ShowAd();
            title.text = "Here is your 5";
            PaymentVariables.AddPlayersCash(5);
            note.enabled = true;
            wasAddShown = true;
        }
		else
        if (wasAddShown)
		{
            Debug.Log("Exit");
            clickSoundSource.Play();
            IFullScreenAdSource adSource = FullScreenAdSource.Instance();
            adSource.ResetTime();
            adSource.RequestInterstitial();
            Application.LoadLevel("PianoScene");
        }
    }
}
