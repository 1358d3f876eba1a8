/*
 * Handles the result-screen buttons after a session. It shows the current song's title and author,
 * and each handler plays the click sound and loads a scene. Before loading, the handlers adjust
 * SongVariables in different ways.
 */
using UnityEngine;
using UnityEngine.UI;

public class ResultLearnButtonHandler : MonoBehaviour
{
    private AudioSource clickSoundSource;

    void Start()
    {
        SongTextDatabase db = SongTextDatabase.Instance();
        SongModel song = db.GetSongById(SongVariables.currentSongId);
        GameObject.Find("SongTitle").GetComponent<Text>().text = song.Name;
        GameObject.Find("Author").GetComponent<Text>().text = song.Author;

        clickSoundSource = gameObject.AddComponent<AudioSource>();
        // The as cast leaves the clip null if the resource is missing or is not an AudioClip.
        clickSoundSource.clip = Resources.Load("MenuSounds/Button1") as AudioClip;
    }

    public void HandleBackButton()
    {
        // Setting -1 clears the selected song.
        SongVariables.currentSongId = -1;
        clickSoundSource.Play();
        Application.LoadLevel("PianoScene");
    }

    public void HandlePlayModeButton()
    {
        // This switches to play mode for the same song.
        SongVariables.learn = false;
        clickSoundSource.Play();
        Application.LoadLevel("PianoScene");
    }

    public void HandleRepeatButton()
    {
        // The song and mode are left as they were, so the same session is loaded again.
        clickSoundSource.Play();
        Application.LoadLevel("PianoScene");
    }

    public void HandleTryAnother()
    {
        SongVariables.currentSongId = -1;
        clickSoundSource.Play();
        Application.LoadLevel("PlaySongsMenu");
        Debug.Log("zmiana piosenki");
    }

}
