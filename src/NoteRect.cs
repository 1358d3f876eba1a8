/*
 * One rectangle for a note on one key, with the key index fixed at construction and timing, size,
 * progress and score set by other code through properties. Rects sort by PlayTime through
 * IComparable, and the key index is what LearnModeManager uses to index its flag arrays.
 */
using System;
using UnityEngine;

/*
 * Class representing 
 * single note to play/learn.
 * */
public class NoteRect : MonoBehaviour, IComparable<NoteRect>
{

	private float _progress;
	private int _beatsProgress;
	private float _height;
	private int _parentKeyId;
	private Rect _rect;
	private int _playTime;
	private int _endTime;
	/// <summary>
	/// Set once an Off line has given EndTime, so later Off lines for the same key skip this rect.
	/// </summary>
	private bool _isEndTimeSet;
	private bool _isActivated;
	private bool _shouldBePlayed;
	/// <summary>
	/// CountScore counts a rect as correct when this is above -4.
	/// </summary>
	private int _score;

	/// <summary>
	/// NoteRectsUtils passes the result of Array.IndexOf, which is -1 when a note is not in its
	/// table.
	/// </summary>
	public NoteRect (int parentKeyId = -1)
	{
		_parentKeyId = parentKeyId;

	}

	/// <summary>
	/// Equal play times compare as 0, so List.Sort may leave rects with the same PlayTime in any
	/// order.
	/// </summary>
	int IComparable<NoteRect>.CompareTo (NoteRect compareRect)
	{
		if (_playTime < compareRect.PlayTime) {
			return -1;
		}
		if (_playTime == compareRect.PlayTime) {
			return 0;
		}
		return 1;
	}

	#region Getters/Setters

	public bool IsActivated {
		get { return _isActivated; }
		set { _isActivated = value; }
	}

	public int Score {
		get { return _score; }
		set { _score = value; }
	}

	public int PlayTime {
		get{ return _playTime; }
		set { _playTime = value; }
	}

	public bool ShouldBePlayed {
		get{ return _shouldBePlayed; }
		set { _shouldBePlayed = value; }
	}

	public int EndTime {
		get{ return _endTime; }
		set { _endTime = value; }
	}

	public bool IsEndTimeSet {
		get{ return _isEndTimeSet; }
		set { _isEndTimeSet = value; }
	}

	public float Progress {
		get { return _progress; }
		set { _progress = value; }
	}

	public int BeatsProgress {
		get { return _beatsProgress; }
		set { _beatsProgress = value; }
	}

	public float Height {
		get { return _height; }
		set { _height = value; }
	}

	public int ParentKeyId {
		get { return _parentKeyId; }
	}


	public Rect Rect {
		get { return _rect; }
		set { _rect = value; }
	}

	#endregion

}
