/*
 * Steps through the note rectangles in order and, for each, raises flags in a caller-supplied
 * should-be-played array, then waits until a caller-supplied correctly-played array shows every
 * needed key pressed and again until one is released. Both arrays are indexed by ParentKeyId and
 * must be set through the two setters before Start, which blocks until every rectangle is done.
 * Stop sets a volatile flag so another thread can end both waits.
 */
using System.Collections.Generic;
using UnityEngine;
public class LearnModeManager
{
	List<NoteRect> _noteRects;

	bool[] _shouldBePlayed;
	bool[] _correctlyPlayed;

	volatile bool _isStopped;

	public LearnModeManager (List<NoteRect> noteRects)
	{
		_noteRects = noteRects;
	}

	public void SetShouldBePlayedArray (ref bool[] shouldBePlayed)
	{
		_shouldBePlayed = shouldBePlayed;
	}

	public void SetCorrectlyPlayedArray (ref bool[] correctlyPlayed)
	{
		_correctlyPlayed = correctlyPlayed;
	}

	public void Stop ()
	{
		_isStopped = true;
	}

	public void Start ()
	{
		for (int i = 0; i < _noteRects.Count; i++) {
			// The current rect is added first and the inner loop matches it again, since its
			// PlayTime lies in its own span; the repeat only sets one flag twice and counts once
			// more toward the check. Example: A spans 0–100 and B spans 50–150; for B, A also
			// matches because 50 >= 0 and 50 < 100, so both keys are held together.
			List<NoteRect> rectsToPlay = new List<NoteRect> ();

			rectsToPlay.Add (_noteRects [i]);
			foreach (NoteRect item in _noteRects) {
				if (_noteRects [i].PlayTime >= item.PlayTime && _noteRects [i].PlayTime < item.EndTime) {
					rectsToPlay.Add (item);
				}
			}
			PlayRects (rectsToPlay);
		}
	}

	private void PlayRects (List<NoteRect> notesToPlay)
	{
		SetShouldBePlayedFlags (notesToPlay, true);
		// The second wait is the negation of the first, so the step ends once at least one needed
		// key stops reading as correctly played.
		while (!_isStopped && !AreNotesCorrectlyPlayed (notesToPlay)) { }

		while (!_isStopped && AreNotesCorrectlyPlayed (notesToPlay)) { }

		SetShouldBePlayedFlags (notesToPlay, false);
	}

	private void SetShouldBePlayedFlags (List<NoteRect> notesToSet, bool shouldBePlayedFlag)
	{
		foreach (NoteRect note in notesToSet) {
			int id = note.ParentKeyId;
			_shouldBePlayed [id] = shouldBePlayedFlag;
		}
	}

	private bool AreNotesCorrectlyPlayed (List<NoteRect> rectsToCheck)
	{
		// Counts down once per list entry whose key is marked; an empty list gives zero and so
		// returns true.
		int numberOfNoteRectsToPlay = rectsToCheck.Count;


		for (int i = 0; i < rectsToCheck.Count; i++) {
			if (_correctlyPlayed [rectsToCheck [i].ParentKeyId]) {
				numberOfNoteRectsToPlay--;
			}
		}

		if (numberOfNoteRectsToPlay == 0) {
			return true;
		} else {
			return false;
		}
	}

}
