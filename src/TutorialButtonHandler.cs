/*
 * Tutorial screen buttons. Left and right change the picture on TutorialUtil, and back loads the
 * piano scene, each playing a click sound.
 */
using UnityEngine;
using UnityEngine.UI;

public class TutorialButtonHandler : MonoBehaviour
{
    private AudioSource clickSoundSource;
    void Awake()
    {
        clickSoundSource = gameObject.AddComponent<AudioSource>();
        clickSoundSource.clip = Resources.Load("MenuSounds/Button1") as AudioClip;
    }

    public void HandleLeftButton()
    {
        // The object is looked up by name on every press.
        GameObject.Find("TutorialUtil").GetComponent<TutorialUtils>().ChangePictureLeft();
        clickSoundSource.Play();
    }

    public void HandleRightButton()
    {
        GameObject.Find("TutorialUtil").GetComponent<TutorialUtils>().ChangePictureRight();
        clickSoundSource.Play();
    }

    public void HandleBackButton()
    {
        Application.LoadLevel("PianoScene");
        clickSoundSource.Play();
    }

}
