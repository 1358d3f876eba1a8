/*
 * The rules the jobs rest on, run in this process against a fresh save folder.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Assets;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>
/// xUnit builds a new test object for each fact, so each fact gets its own NoteRectsUtils.
/// </summary>
public class NoteRectsUtilsTests
{
	private readonly NoteRectsUtils utils = new NoteRectsUtils ();

	[Fact]
	public void AnOnLineOpensANoteAndAnOffLineOrNoVelocityClosesTheOneOpenOnItsKey ()
	{
		// Scale 2 doubles every time. Note 60 runs from 0 to its Off at 300, giving 600. Note 64
		// stays open past the other lines until its Off at 600, giving 1200. Note 67 is closed by
		// the v=0 On at 500, giving 1000. The line without a time is skipped.
		List<NoteRect> notes = utils.GenerateNotesFromString (
			"0 On ch=1 n=60 v=80\n100 On ch=1 n=64 v=80\n300 Off ch=1 n=60 v=0\nskipped line\n400 On ch=1 n=67 v=80\n500 On ch=1 n=67 v=0\n600 Off ch=1 n=64 v=0", 2);

		Assert.Equal (new int[] { 0, 200, 800 }, notes.Select (n => n.PlayTime));
		Assert.Equal (new int[] { 600, 1200, 1000 }, notes.Select (n => n.EndTime));
		Assert.Equal (new int[] { 23, 25, 27 }, notes.Select (n => n.ParentKeyId));
	}

	[Fact]
	public void ANoteWithoutOffGetsTheDefaultLength ()
	{
		// The start 10 becomes 20 under scale 2. With no closing line the end is that start plus
		// 440, and IsEndTimeSet stays false.
		NoteRect note = utils.GenerateNotesFromString ("10 On ch=1 n=60 v=80", 2).Single ();

		Assert.Equal (20 + 440, note.EndTime);
		Assert.False (note.IsEndTimeSet);
	}

	[Fact]
	public void ABadLineClearsTheCurrentSong ()
	{
		// The id is static state that the parser resets to -1 when a line's time is not a number.
		SongVariables.currentSongId = 3;

		Assert.Throws<PlatformNotSupportedException> (() => utils.GenerateNotesFromString ("soon On ch=1 n=60 v=80", 1));
		Assert.Equal (-1, SongVariables.currentSongId);
	}

	/// <summary>
	/// Each counted note adds ten points out of ten notes. The star edges are 100 giving 3, 90 and
	/// 30 giving 2, and 20 giving 1.
	/// </summary>
	[Theory]
	[InlineData (10, 100, 3)]
	[InlineData (9, 90, 2)]
	[InlineData (3, 30, 2)]
	[InlineData (2, 20, 1)]
	public void TheScoreCountsNotesAboveMinusFourAndSetsTheStars (int played, int score, int stars)
	{
		List<NoteRect> notes = new List<NoteRect> ();
		for (int i = 0; i < 10; i++) {
			// -3 still counts as played, -4 does not.
			notes.Add (new NoteRect (0) { Score = i < played ? -3 : -4 });
		}

		Assert.Equal (score, utils.CountScore (notes));
		Assert.Equal (stars, utils.CountStars (notes));
	}

	[Fact]
	public void EachDifficultyHasItsTempo ()
	{
		float[] tempos = Enumerable.Range (1, 6).Select (difficulty => utils.CalculateTempo (120, difficulty)).ToArray ();

		// For tempo 120 the six difficulties scale it by 0.5, 2/3, 1, 2, 2.5 and 3.
		Assert.Equal (new float[] { 60, 80, 120, 240, 300, 360 }, tempos);
	}
}

/// <summary>
/// xUnit makes a new instance for each fact and disposes it afterwards, so each fact gets its own
/// save folder.
/// </summary>
public class SaveTests : IDisposable
{
	private readonly string saveFolder = Directory.CreateTempSubdirectory ("piano-rules").FullName;

	public SaveTests ()
	{
		// As at a new start: no catalogue loaded yet, and an empty save folder.
		foreach (SongTextDatabase db in UnityEngine.Object.FindObjectsOfType<SongTextDatabase> ()) {
			UnityEngine.Object.Destroy (db.gameObject);
		}
		// Unity carries out Destroy at the end of a frame, so one frame is stepped before the fact
		// runs.
		Engine.Frame (0, null);
		Application.persistentDataPath = saveFolder;
	}

	public void Dispose ()
	{
		// A recursive delete removes whatever the fact wrote.
		Directory.Delete (saveFolder, true);
	}

	[Fact]
	public void TheCatalogueIsCopiedFromStreamingAssetsOnFirstUse ()
	{
		string copy = Path.Combine (saveFolder, "database.txt");
		Assert.False (File.Exists (copy));

		List<SongModel> songs = SongTextDatabase.Instance ().GetAllSongs ();

		// The copy must hold the shipped text unchanged.
		Assert.Equal (File.ReadAllText (Path.Combine (Application.streamingAssetsPath, "database.txt")), File.ReadAllText (copy));
		Assert.Equal ("Three Notes", songs.Single (s => s.Id == 1).Name);
	}

	[Fact]
	public void AReplacedSongIsSavedAndReadBack ()
	{
		SongTextDatabase db = SongTextDatabase.Instance ();
		int count = db.GetAllSongs ().Count;
		SongModel song = db.GetSongById (3);
		song.Percentage = 77;
		song.Stars = 2;

		db.AddOrReplaceSong (song);

		SongModel saved = db.GetSongById (3);
		// Replacing song 3 keeps the song count, stores the new percentage and stars, and leaves
		// the name, price and notes as read.
		Assert.Equal (count, db.GetAllSongs ().Count);
		Assert.Equal (new object[] { 77, 2, "Ode to Joy", 150, song.Notes }, new object[] { saved.Percentage, saved.Stars, saved.Name, saved.Price, saved.Notes });
	}

	[Fact]
	public void TheFirstUseSeedsCoinsSongsOfOwnerOneAndTheFirstFifthOfTheInstruments ()
	{
		// No seeding call comes first, so the getters alone must give 200 coins, songs 1, 2, 4, 6
		// and 8, and instruments 0 to 24 but not 25 or 127.
		Assert.Equal (200, PaymentVariables.GetPlayersCash ());
		Assert.Equal (new int[] { 1, 2, 4, 6, 8 }, PaymentVariables.GetPlayerSongs ());
		Assert.True (PaymentVariables.IsInstrumentEnable (0));
		Assert.True (PaymentVariables.IsInstrumentEnable (24));
		Assert.False (PaymentVariables.IsInstrumentEnable (25));
		Assert.False (PaymentVariables.IsInstrumentEnable (127));
	}

	[Fact]
	public void CoinsAreSpentAndAddedAndSeedingLeavesThem ()
	{
		// 200 seeded, minus 150, plus 5 leaves 55. The later InitPlayerPrefs call must not reset
		// that, song 3 or instrument 25.
		PaymentVariables.SumtractPlayersCash (150);
		PaymentVariables.AddPlayersCash (5);
		PaymentVariables.SetSongEnable (3);
		PaymentVariables.SetInstrumentEnable (25);

		PaymentVariables.InitPlayerPrefs ();

		Assert.Equal (55, PaymentVariables.GetPlayersCash ());
		Assert.True (PaymentVariables.IsSongEnable (3));
		Assert.True (PaymentVariables.IsInstrumentEnable (25));
	}
}

public class ToneTests
{
	[Fact]
	public void AToneIsTheTextLineThatPlayersRead ()
	{
		// The arguments map in order to the time, On or Off, ch, n and v of the text line.
		Tone on = new Tone (1234, true, 1, 60, 80);
		Tone off = new Tone (new Tone (1500, false, 1, 60, 80));

		Assert.Equal ("1234 On ch=1 n=60 v=80", on.GetToneInTextForm ());
		Assert.Equal ("1500 Off ch=1 n=60 v=80", off.GetToneInTextForm ());
		// Scale 1 keeps the times, so the Off at 1500 closes the note from 1234 even with v=80.
		NoteRect note = new NoteRectsUtils ().GenerateNotesFromString (on.GetToneInTextForm () + "\n" + off.GetToneInTextForm (), 1).Single ();
		Assert.Equal (new int[] { 1234, 1500 }, new int[] { note.PlayTime, note.EndTime });
	}
}
