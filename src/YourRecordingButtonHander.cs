/*
 * Controls the recordings screen. Play, pause and delete act through the shared MusicPlayer on the
 * recording currently selected in the ScrollView's CreateScrollRecordings. Update then sets which
 * buttons can be pressed on each frame.
 */
using UnityEngine;
using UnityEngine.UI;

public class YourRecordingButtonHander : MonoBehaviour
{
    private AudioSource clickSoundSource;
    private MusicPlayer player;

    void Awake()
    {
        clickSoundSource = gameObject.AddComponent<AudioSource>();
        clickSoundSource.clip = Resources.Load("MenuSounds/Button1") as AudioClip;
    }

    void Start()
    {
        // MusicPlayer's Awake sets the player, and every Awake runs before the first Start.
        player = MusicPlayer.PLAYER;
    }

    public void HandleBackButton()
    {
        // Setting -1 clears the selected song.
        SongVariables.currentSongId = -1;
        Application.LoadLevel("PianoScene");
        clickSoundSource.Play();
    }

    public void HandlePlayButton()
    {
        CreateScrollRecordings creator = GameObject.Find("ScrollView").GetComponent<CreateScrollRecordings>();
        player.Play(creator.CurrentRecordingId);
        clickSoundSource.Play();
    }
    public void HandlePauseButton()
    {
        player.Pause();
        clickSoundSource.Play();
    }
    public void HandleDeleteButton()
    {
        CreateScrollRecordings creator = GameObject.Find("ScrollView").GetComponent<CreateScrollRecordings>();
        player.DeleteSong(creator.CurrentRecordingId);
        RecordingsInitializer initializer = GameObject.Find("RecordingsManager").GetComponent<RecordingsInitializer>();
        // Rebuilding the list from disk also makes the first remaining file the current selection.
        initializer.Initialize();
        clickSoundSource.Play();
    }


    void Update()
    {
        // A finished recording re-enables Play and Delete and disables Pause.
        if (player.IsRecordFinished())
        {
            GameObject.Find("Play").GetComponent<Button>().interactable = true;
            GameObject.Find("Pause").GetComponent<Button>().interactable = false;
            GameObject.Find("Delete").GetComponent<Button>().interactable = true;
        }

        // This runs after the finished check, so an empty list disables all three buttons even
        // when playback has finished.
        CreateScrollRecordings creator = GameObject.Find("ScrollView").GetComponent<CreateScrollRecordings>();
        if (creator.IsListEmpty())
        {
            GameObject.Find("Play").GetComponent<Button>().interactable = false;
            GameObject.Find("Pause").GetComponent<Button>().interactable = false;
            GameObject.Find("Delete").GetComponent<Button>().interactable = false;
        }
    }

}
