/*
 * The piano scene's script. Its 88 keys are numbered as NoteRectsUtils' midiNote table: a press sounds
 * the key on the synthesizer and, while the SongRecorder beside it records, becomes a recorded tone.
 * The main screen's buttons open the other screens. When a song was chosen, Start builds its notes on a
 * worker thread, and the song then runs in play, learn or listen mode as SongVariables say.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using UnityEngine;
using UnityEngine.UI;

public class PianoTouchScript : MonoBehaviour
{
	/// <summary>
	/// The app variant, 0 to 3, that picks every reskin and id.
	/// </summary>
	public static int version;

	/// <summary>
	/// The keys' images, lit while the key is to be played.
	/// </summary>
	public Image[] keys;

	/// <summary>
	/// The notes fall through this space, one unit a millisecond of the song; the play line is in its
	/// middle, so a note crosses it while its key is to be held.
	/// </summary>
	private const int animationSpaceSize = 9600;

	private NoteRectsUtils noteRectsUtils = new NoteRectsUtils ();
	private SongRecorder recorder;
	private SongModel song;
	private List<NoteRect> noteRects;
	private PlayModeManager playModeManager;
	private LearnModeManager learnModeManager;

	private bool[] shouldBePlayed = new bool[88];
	private bool[] correctlyPlayed = new bool[88];
	private bool[] sounding = new bool[88];
	private int[] points = new int[88];

	private volatile bool isSongGenerated;
	private volatile bool isLearningFinished;

	void Start ()
	{
		PaymentVariables.InitPlayerPrefs ();
		CSharpSynthScript.ShortMessage (193, SongVariables.currentInstrumentId, 0);
		recorder = GetComponent<SongRecorder> ();

		if (SongVariables.currentSongId != -1) {
			song = SongTextDatabase.Instance ().GetSongById (SongVariables.currentSongId);
			Thread generator = new Thread (GenerateNotes);
			generator.IsBackground = true;
			generator.Start ();
		}
	}

	private void GenerateNotes ()
	{
		try {
			noteRects = noteRectsUtils.GenerateNotesFromString (song.Notes, 1);
			noteRectsUtils.CalculateNoteSize (noteRects, animationSpaceSize, animationSpaceSize);
			isSongGenerated = true;
		} catch (PlatformNotSupportedException) {
			// The generator aborts its thread on a bad song, which .NET can't do; the song is cleared.
		}
	}

	void Update ()
	{
		if (isSongGenerated) {
			isSongGenerated = false;
			StartSong ();
		}
		if (playModeManager != null) {
			// The play mode's timer moves the notes on another thread.
			lock (noteRects) {
				foreach (NoteRect note in noteRects) {
					if (note.IsActivated) {
						note.Rect = new Rect (note.ParentKeyId, (note.Progress + 1) / 2 * animationSpaceSize, 1, note.Height);
					}
				}
				if (SongVariables.listen) {
					SoundKeysToBePlayed ();
				}
				if (playModeManager.IsGameFinished ()) {
					FinishSong ();
				}
			}
		}
		if (isLearningFinished) {
			isLearningFinished = false;
			PlaySongsAd.EnableAds ();
			Application.LoadLevel ("ResultLearnScene");
		}
		for (int i = 0; i < keys.Length; i++) {
			keys [i].color = shouldBePlayed [i] ? Color.yellow : Color.white;
		}
	}

	private void StartSong ()
	{
		if (SongVariables.learn) {
			learnModeManager = new LearnModeManager (noteRects);
			learnModeManager.SetShouldBePlayedArray (ref shouldBePlayed);
			learnModeManager.SetCorrectlyPlayedArray (ref correctlyPlayed);
			Thread learning = new Thread (() => {
				learnModeManager.Start ();
				isLearningFinished = true;
			});
			learning.IsBackground = true;
			learning.Start ();
		} else {
			playModeManager = new PlayModeManager (noteRects, 1, animationSpaceSize, animationSpaceSize);
			playModeManager.SetShouldBePlayedArray (ref shouldBePlayed, animationSpaceSize / 2);
			playModeManager.SetCorrectlyPlayedArray (ref correctlyPlayed);
			playModeManager.SetAnimationPointsProgress (ref points);
			// A tempo of 100 plays the song as written.
			playModeManager.SetTempo (noteRectsUtils.CalculateTempo (song.Tempo, SongVariables.difficulty) / 100);
			playModeManager.Start ();
		}
	}

	private void SoundKeysToBePlayed ()
	{
		for (int i = 0; i < 88; i++) {
			if (shouldBePlayed [i] != sounding [i]) {
				sounding [i] = shouldBePlayed [i];
				CSharpSynthScript.ShortMessage (sounding [i] ? 145 : 129, noteRectsUtils.midiNote [i], sounding [i] ? 127 : 0);
			}
		}
	}

	private void FinishSong ()
	{
		playModeManager.Stop ();
		playModeManager = null;
		PlaySongsAd.EnableAds ();
		if (SongVariables.listen) {
			Application.LoadLevel ("DifficultyScene");
		} else {
			SongVariables.resultScore = noteRectsUtils.CountScore (noteRects);
			SongVariables.resultStars = noteRectsUtils.CountStars (noteRects);
			Application.LoadLevel ("ResultScene");
		}
	}

	/// <summary>
	/// Leaving the scene mid-song ends the song's timer or learning thread.
	/// </summary>
	void OnDestroy ()
	{
		if (playModeManager != null) {
			playModeManager.Stop ();
		}
		if (learnModeManager != null) {
			learnModeManager.Stop ();
		}
	}

	public void KeyDown (int keyId)
	{
		correctlyPlayed [keyId] = true;
		CSharpSynthScript.ShortMessage (145, noteRectsUtils.midiNote [keyId], 127);
		if (recorder.IsRecordingOn () && !recorder.IsPaused ()) {
			recorder.AddNewTone (noteRectsUtils.midiNote [keyId], true);
		}
	}

	public void KeyUp (int keyId)
	{
		correctlyPlayed [keyId] = false;
		CSharpSynthScript.ShortMessage (129, noteRectsUtils.midiNote [keyId], 0);
		if (recorder.IsRecordingOn () && !recorder.IsPaused ()) {
			recorder.AddNewTone (noteRectsUtils.midiNote [keyId], false);
		}
	}

	/// <summary>
	/// The main screen's buttons: PlaySongsMenu, InstrumentsScene, RecordingsScene, TutorialScene or
	/// SchedulerScene.
	/// </summary>
	public void OpenScreen (string sceneName)
	{
		Application.LoadLevel (sceneName);
	}
}
