/*
 * Result-screen buttons that play a click sound and return to the piano scene, either clearing the
 * selected song or keeping it for a repeat.
 */
using UnityEngine;
using UnityEngine.UI;


public class ResultSceneButtonHandler : MonoBehaviour
{
    private AudioSource clickSoundSource;
    void Start()
    {
        clickSoundSource = gameObject.AddComponent<AudioSource>();
        clickSoundSource.clip = Resources.Load("MenuSounds/Button1") as AudioClip;
    }

    public void HandleBackButton()
    {
        // Setting -1 clears the selected song; the repeat handler leaves it set.
        SongVariables.currentSongId = -1;
        clickSoundSource.Play();
        Application.LoadLevel("PianoScene");
    }

    public void HandleRepeatButton()
    {
        clickSoundSource.Play();
        Application.LoadLevel("PianoScene");
    }
}
