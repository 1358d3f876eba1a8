/*
 * Plays back a saved recording from the records folder under the persistent data path. Play finds
 * the scene's buttons and either starts a new thread or, when paused, just clears the pause flag.
 * That thread parses the file into Note objects and runs a System.Timers.Timer whose ticks advance
 * a shared clock and send the synthesizer start or stop messages as the clock enters or leaves
 * each note's window. Playback ends when the last parsed note has been stopped or there are none,
 * after which the clock is reset to zero.
 */
using System;
using System.IO;
using System.Collections;
using System.Collections.Generic;
using System.Threading;
using System.Timers;
using UnityEngine;
using UnityEngine.UI;

public class MusicPlayer : MonoBehaviour
{

	private bool _isPaused;

	/// <summary>
	/// Stays -1 until Play is called; Pause returns early on it.
	/// </summary>
	private int _songId = -1;

	private string filepath;
	private string _stringNotes;

	private FileInfo file;

	/// <summary>
	/// Advanced by 10 on each unpaused timer tick and reset to 0 when a playback ends.
	/// </summary>
	private int _currentTime;

	/// <summary>
	/// Sets the timer interval to 50 / 4 = 12.5 ms, so the clock advances 10 units every 12.5 ms,
	/// about 800 units a second.
	/// </summary>
	private double _tempoModifier = 4; 

	private List<Note> notes;
	/// <summary>
	/// Starts true, so IsRecordFinished reports true before anything has been played.
	/// </summary>
	private bool _isFinished = true;

	int midiVolume = 120;

	/// <summary>
	/// Delay in seconds that NoteOffEnumerator waits before sending its stop message.
	/// </summary>
	float midiSustain = .3f;



	/// <summary>
	/// The recordings scene's buttons, found by Play: no scene lookup is allowed in an initializer.
	/// </summary>
	public static Button play;
	public static Button pause;
	public static Button delete;

	/// <summary>
	/// The recordings scene's player, set by its Awake.
	/// </summary>
	public static MusicPlayer PLAYER;

	public void Awake ()
	{
		PLAYER = this;
		filepath = Application.persistentDataPath + "/records/";
		CSharpSynthScript.ShortMessage (193, SongVariables.currentInstrumentId, 0);
	}

	public void DeleteSong (int songId)
	{
		// Example: songId 3 gives records/record3.txt; a missing file is left alone.
		FileInfo file = new FileInfo (filepath + "record" + songId + ".txt");
		Debug.Log (file.ToString ());
		if (file.Exists) {
			Debug.Log ("delete");
			file.Delete ();
		}
	}

	public void Play ()
	{
		Debug.Log (SongVariables.lastRecordingId);
		Play (SongVariables.lastRecordingId);
	}

	public void Play (int songId)
	{
		_songId = songId;
		_isFinished = false;
		// GameObject.Find returns null when no object has that name, so these three buttons must
		// exist in the loaded scene.
		play = GameObject.Find ("Play").GetComponent<Button> ();
		pause = GameObject.Find ("Pause").GetComponent<Button> ();
		delete = GameObject.Find ("Delete").GetComponent<Button> ();
		play.interactable = false;
		pause.interactable = true;
		delete.interactable = false;

		// A paused playback still has its thread and timer running, so clearing the flag resumes
		// it from the same clock value.
		if (!_isPaused) {

			Thread thread = new Thread (new ThreadStart (PlayThread));
			thread.Start ();
		} else {
			_isPaused = false;
		}
	}

	public void Pause ()
	{
		//this is for situation when there is not recorded song
		if (_songId == -1) {
			return;
		}
		play.interactable = true;

		pause.interactable = false;

		_isPaused = true;
	}

	public bool IsRecordFinished ()
	{
		return _isFinished;
	}

	public bool IsRecordingPaused ()
	{
		return _isPaused;
	}

	private void PlayThread ()
	{
		notes = GetNotesFromString (ReadFile (_songId));
		foreach (var item in notes) {
			item.IsPlayed = false;
			item.IsMuted = false;
		}
		System.Timers.Timer timer = new System.Timers.Timer ();
		timer.Elapsed += new ElapsedEventHandler (TimerMethod);

		timer.Interval = 50 / _tempoModifier;
		timer.Enabled = true;

		// Waits here until TimerMethod sets the finished flag.
		while (!_isFinished) { }
           
		timer.Enabled = false;

		_currentTime = 0;

	}

	private string ReadFile (int id = -1)
	{
		string lastFileNumberString;

		// An id of -1 falls back to the last recording id.
		if (id == -1) {
			lastFileNumberString = "record" + SongVariables.lastRecordingId;
		} else {
			lastFileNumberString = "record" + id;
		}

		file = new FileInfo (filepath + lastFileNumberString + ".txt");
		StreamReader sr = file.OpenText ();
		// The first line holds instrument data and is kept out of the returned text; ReadToEnd
		// returns every line after it.
		string instrumentTxt = sr.ReadLine ();
		string[] instrumentTable = instrumentTxt.Split ('.');
		_stringNotes = sr.ReadToEnd ();
		sr.Close ();
		return _stringNotes;
	}

	private void TimerMethod (System.Object source, ElapsedEventArgs e)
	{
		// While paused the clock stays put but the loop still runs, so notes already sounding keep
		// sounding.
		if (!_isPaused) {
			_currentTime += 10;
		}
		foreach (var note in notes) {
			// Both bounds are strict: a note from 100 to 200 sounds while the clock is 110 to 190.
			if (_currentTime > note.Start && _currentTime < note.End) {
				if (!note.IsPlayed) {
					CSharpSynthScript.ShortMessage (145, (byte)note.MidiId, 127);
					note.IsPlayed = true;
					Debug.Log ("PlayedNote :" + note.MidiId);
				}
			} else if (note.IsPlayed) {
				CSharpSynthScript.ShortMessage (129, (byte)note.MidiId, 0);
				note.IsPlayed = false;
				note.IsMuted = true;
				Debug.Log ("MutingNote :" + note.MidiId);
			}
		}

		// Only the last note in file order is checked, so playback ends when it has been stopped.
		if (notes.Count == 0 || notes [notes.Count - 1].IsMuted) {
			_isFinished = true;
		}
	}

	private IEnumerator NoteOffEnumerator (byte id)
	{
		yield return new WaitForSeconds (midiSustain);
		CSharpSynthScript.ShortMessage (129, id, 0);
	}

	private List<Note> GetNotesFromString (string noteString)
	{
		List<Note> notes = new List<Note> ();
		Dictionary<int, string> noteAndTimeDictionary = new Dictionary<int, string> ();

		string[] split = noteString.Split (new string[]{ "\r\n", "\n" }, StringSplitOptions.None);

		int index = 0;
		foreach (var item in split) {
			// Empty and single-space lines are dropped, and keys stay dense from 0 so the loop
			// below can index them.
			if (!item.Equals (string.Empty) && !item.Equals (" ")) {
				noteAndTimeDictionary.Add (index++, item);
			}
		}

		for (int i = 0; i < noteAndTimeDictionary.Count; i++) {
			// Each line needs five space-separated fields: time, On or Off, a track field, a note
			// field parsed after its first two characters, and a velocity.
			string[] splitedNote = noteAndTimeDictionary [i].Split (' ');
			int timeStamp = int.Parse (splitedNote [0]);
			string noteOn = splitedNote [1];
			string track = splitedNote [2];
			int midiNote = int.Parse (splitedNote [3].Substring (2));
			string velocity = splitedNote [4];
			if (noteOn.Equals ("On")) {
				Note note = new Note (timeStamp, midiNote);
				notes.Add (note);
			} else if (noteOn.Equals ("Off")) {
				// Every earlier open note with the same id is closed; On at 100 and 200 followed
				// by Off at 300 ends both at 300.
				for (int j = 0; j < notes.Count; j++) {
					if (!notes [j].IsEndTimeSet && notes [j].Start < timeStamp && notes [j].MidiId == midiNote) {
						notes [j].End = timeStamp;
						notes [j].IsEndTimeSet = true;
					}
				}
			}
		}
		return notes;
	}
}
