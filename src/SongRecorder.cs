/*
 * Records played notes as timed Tone entries and writes them to a numbered text file under the
 * app's persistent data folder. Update advances the clock only while recording is on and not
 * paused, and AddNewTone stamps each note with that clock in milliseconds. StopRecording writes
 * the file and bumps the saved record counter.
 */
using System.Collections;
using System.Collections.Generic;
using System.IO;
using Assets;
using UnityEngine;

public class SongRecorder : MonoBehaviour {

    private Queue tones = new Queue();

    private string filename;
    private int recordId;

    FileInfo file;

    private bool isRecordOn;
    private bool isPaused;
    private float seconds;
    private bool isOn;
    private Tone lastTone;
    private string filepath;

    void Start () {
	    filepath = Application.persistentDataPath + "/records/";
	    isRecordOn = isPaused = false;
	    seconds = 0;

	    if (!Directory.Exists(filepath)) {
		    Directory.CreateDirectory(filepath);
	    }
    }

    void Update () {
	    if (isRecordOn && !isPaused) {
		    seconds += Time.deltaTime;
	    }
    }

    public void StartRecording () {	
	    isOn = true;
	    isRecordOn = true;
	    // Numbering starts at 1000 when no counter has been saved, so the first file is
	    // record1000.txt.
	    recordId = PlayerPrefs.GetInt("recordID", 1000);
	    filename = "record" + recordId;
	    lastTone = null;
	    tones.Clear();
    }


    public void StopRecording () {
	    isOn = true;
	    isRecordOn = false;
	    seconds = 0;
	    SaveRecordedMusic();
    }

    public void PauseRecording () {
	    isPaused = true;
    }

    public void UnpauseRecording () {
	    isPaused = false;
    }

    public void AddNewTone (int n, bool isOn) {
	    // The clock is cut to whole milliseconds, so 1.2345 seconds is stored as 1234.
	    Tone tone = new Tone((int)(seconds * 1000), isOn, 1, n, 80);
	    tones.Enqueue(tone);
	    lastTone = new Tone(tone);
    }

    private void SaveRecordedMusic () {
	    // Nothing is written and the counter stays the same when no tone was added. Otherwise the
	    // header line reads like "1000.record1000", followed by one line per tone in the order
	    // added.
	    if (tones.Count > 0) {
		    file = new FileInfo(filepath + filename + ".txt");

		    StreamWriter sw = file.CreateText();
		    sw.WriteLine(recordId + "." + filename);
		    foreach (Tone tone in tones) {
			    sw.WriteLine(tone.GetToneInTextForm());
		    }
		    sw.Close();

		    SongVariables.lastRecordingId = recordId;

		    recordId++;
		    PlayerPrefs.SetInt("recordID", recordId);
	    }
    }

    public bool IsRecordingOn () {
	    return isRecordOn;
    }

    internal bool IsPaused() {
	    return isPaused;
    }
}
