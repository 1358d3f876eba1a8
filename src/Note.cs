/*
 * Holds one parsed note for MusicPlayer: its start and end clock values, its note id, and flags
 * showing whether it is sounding, has been stopped, or has been given an end.
 */
using UnityEngine;

public class Note : MonoBehaviour
{

	private int _start;
	private int _end;
	private bool _isPlayed;
	private bool _isMuted;
	private int _midiId;
	private bool _isEndTimeSet;

	public Note (int start, int midiId)
	{
		
		_start = start;
		_midiId = midiId;

	}

	public int Start {
		get { return _start; }
	}

	public bool IsEndTimeSet {
		get { return _isEndTimeSet; }
		set { _isEndTimeSet = value; }
	}

	public bool IsPlayed {
		get { return _isPlayed; }
		set { _isPlayed = value; }
	}

	public bool IsMuted {
		get { return _isMuted; }
		set { _isMuted = value; }
	}

	public int End {
		get { return _end; }
		set { _end = value; }
	}

	public int MidiId {
		get { return _midiId; }
	}
}
