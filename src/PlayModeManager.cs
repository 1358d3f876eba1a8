/*
 * Drives a play-along session from a timer. Each tick moves song time forward by the tick length
 * scaled by the tempo, places every note whose time window is open, and flags which of the 88 keys
 * have a note crossing the play line. It also updates per-key score levels for those keys. The
 * three shared arrays must be set through the Set methods before Start, because each tick indexes
 * them directly. The tick runs on a timer thread and holds the note list's lock for its whole
 * body, and Stop needs Start to have run first.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class PlayModeManager
{
    private List<NoteRect> _noteRects;
    private float _oneBeatMultiplier;
    private int _animationSpaceSize;
    private int _beatsPerAnimationSpace;
    /// <summary>
    /// Ticks are this many beats long, so the interval set below spans ten beat units.
    /// </summary>
    private int _numberOfSkipedBeats = 10;
    /// <summary>
    /// Scales the song time added per tick: 1 keeps the real pace, 0.5 adds half as much time per
    /// tick.
    /// </summary>
    private float _slow = 1;
    private int _currentTime;
    private bool _isGameFinished;

    private int _timerInterval;
    private bool[] _shouldBePlayedArray;
    private bool[] _correctrlyPlayed;
    private int _playPosition;
    private int[] _pointProgress;
    private System.Timers.Timer _timer;

    public PlayModeManager(List<NoteRect> noteRects, float oneBeatMultiplier, int animationSpaceSize, int beatsPerAnimationSpace, int currentTime = 1600)
    {
        _noteRects = noteRects;
        _oneBeatMultiplier = oneBeatMultiplier;
        _animationSpaceSize = animationSpaceSize;
        _beatsPerAnimationSpace = beatsPerAnimationSpace;
        _currentTime = currentTime;
        // Truncated to whole milliseconds, for example a multiplier of 48.5 gives 485.
        _timerInterval = (int)(_oneBeatMultiplier * _numberOfSkipedBeats);
    }

    public void Start()
    {
        _timer = new System.Timers.Timer();
        _timer.Elapsed += new System.Timers.ElapsedEventHandler(TimerPlayMethod);
        _timer.Interval = _timerInterval;
        _timer.Enabled = true;
    }

    public void Stop()
    {
        _timer.Dispose();
    }

    // Runs on a thread-pool thread: the notes are locked while it moves them, as the game loop does.
    private void TimerPlayMethod(object source, System.Timers.ElapsedEventArgs e)
    {
        lock (_noteRects)
        {
            // With a 485 interval and a tempo of 0.5, song time advances by 242 per tick.
            _currentTime += (int)(_timerInterval * _slow);
            // The game counts as finished once the last note in list order has moved past the end,
            // so the list must not be empty.
            if (_noteRects[_noteRects.Count - 1].Progress > 1)
            {
                _isGameFinished = true;
            }
            UpdateNoteState();
        }
    }

    private void UpdateNoteState()
    {
        // This is a fresh scratch array each tick, so a key left with no crossing note ends up
        // false.
        bool[] shouldNoteBePlayedHelper = new bool[88];
        ChangeAllArrayElementsToVallue(ref shouldNoteBePlayedHelper, false);
        foreach (var note in _noteRects)
        {
            // A note is live only while the time is strictly after its EndTime and before EndTime
            // plus beatsPerAnimationSpace plus 10000.
            if (_currentTime > note.EndTime && _currentTime < note.EndTime + _beatsPerAnimationSpace + 10000)
            {
                note.IsActivated = true;
                ChangeNotePosition(note);
                if (CheckShouldNoteBePlayed(note, ref shouldNoteBePlayedHelper))
                {
                    CheckIsNoteCorrectrlyPlayed(note);
                }
            }
            else
            {
                note.IsActivated = false;
            }
        }
        // Values are copied element by element into the caller's array, so the caller's reference
        // sees each tick's result.
        for (int i = 0; i < 88; i++)
        {
            if (shouldNoteBePlayedHelper[i])
            {
                _shouldBePlayedArray[i] = true;
            }
            else
            {
                _shouldBePlayedArray[i] = false;
            }
        }
    }

    private void ChangeAllArrayElementsToVallue(ref bool[] array, bool value)
    {
        for (int i = 0; i < 88; i++)
        {
            array[i] = value;
        }
    }

    private void ChangeNotePosition(NoteRect note)
    {
        // Progress is only recomputed while it is within -1 to 1, so a note that has gone past 1
        // keeps its last value.
        if (note.Progress >= -1 && note.Progress <= 1)
        {
            int passedTime = _currentTime - note.EndTime;
            // Elapsed time maps linearly: 0 gives -1, 4800 gives 0 and 9600 gives 1.
            note.Progress = (passedTime / 4800f) - 1;
        }
    }

    private bool CheckShouldNoteBePlayed(NoteRect note, ref bool[] shouldNoteBePlayedHelper)
    {
        if (note.IsActivated)
        {
            // The note's rect must strictly straddle the play position; touching an edge does not
            // count.
            if (note.Rect.yMax > _playPosition)
            {
                if (note.Rect.yMin < _playPosition)
                {
                    shouldNoteBePlayedHelper[note.ParentKeyId] = true;
                    note.ShouldBePlayed = true;
                    return true;
                }
            }
            
        }
        note.ShouldBePlayed = false;
        return false;
    }


    private void CheckIsNoteCorrectrlyPlayed(NoteRect note)
    {
        if (_correctrlyPlayed[note.ParentKeyId])
        {
            note.Score += 1;
            // The result is truncated, so a Score of 5 on a Height of 100 gives 5, which lands in
            // the middle level 1.
            int percentPerformance = (int)((note.Score * 100f) / note.Height);
            // Below 2 percent gives level 0, above 8 percent gives level 2, and anything in
            // between gives level 1.
            if (percentPerformance < 2)
            {
                _pointProgress[note.ParentKeyId] = 0;
            }
            else if (percentPerformance > 8)
            {
                _pointProgress[note.ParentKeyId] = 2;
            }
            else
            {
                _pointProgress[note.ParentKeyId] = 1;
            }
        }
        else
        {
            // A key not held while its note crosses the line loses a point and gets level -1.
            note.Score -= 1;
            _pointProgress[note.ParentKeyId] = -1;
        }
    }

    public void SetTempo(float tempo)
    {
        _slow = tempo;
    }

    public void SetShouldBePlayedArray(ref bool[] shouldBePlayed, int playPosition)
    {
        // The array is kept by reference, so later writes from each tick appear in the caller's
        // array.
        _shouldBePlayedArray = shouldBePlayed;
        _playPosition = playPosition;
    }

    public void SetCorrectlyPlayedArray(ref bool[] correctlyPlayed)
    {
        _correctrlyPlayed = correctlyPlayed;
    }

    public void SetAnimationPointsProgress(ref int[] progress)
    {
        _pointProgress = progress;
    }

    public bool IsGameFinished()
    {
        return _isGameFinished;
    }
}
