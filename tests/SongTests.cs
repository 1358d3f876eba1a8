/*
 * The short test song, started from the songs menu and played through the console host in each mode.
 */
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

public class SongTests
{
	/// <summary>
	/// Each step clicks a control by its shown label. The modes other than Mode1 also take level6.
	/// </summary>
	private static void StartTheShortSong (Host host, string mode)
	{
		host.Send ("click Songs", "click Three Notes - Test", "click " + mode);
		if (mode != "Mode1") {
			host.Send ("click level6");
		}
	}

	/// <summary>
	/// Plays along while the song runs, one frame a look at the lit keys: each lit key is pressed and held
	/// while it is lit, or let go of on the next frame; returns the screen that follows the song.
	/// </summary>
	private static string PlayAlong (Host host, bool pressLitKeys, bool letGoAtOnce)
	{
		HashSet<string> held = new HashSet<string> ();
		Stopwatch clock = Stopwatch.StartNew ();
		string screen = host.Show ();
		// The 30-second limit ends a stuck song on a piano screen, which the callers' StartsWith
		// checks reject.
		while (screen.StartsWith ("== PianoScene ==") && clock.Elapsed.TotalSeconds < 30) {
			HashSet<string> lit = Regex.Matches (screen, @"image Key(\d+):").Select (m => m.Groups [1].Value).ToHashSet ();
			bool letGo = false;
			// Iterating a copy lets keys be removed from the set inside the loop.
			foreach (string key in held.ToList ()) {
				if (letGoAtOnce || !lit.Contains (key)) {
					host.Send ("release " + key);
					held.Remove (key);
					letGo = true;
				}
			}
			// When letting go at once, a pass that released keys presses nothing, so the release
			// shows on its own frame before the next press.
			if (pressLitKeys && !(letGoAtOnce && letGo)) {
				foreach (string key in lit.Except (held).ToList ()) {
					host.Send ("press " + key);
					held.Add (key);
				}
			}
			screen = host.Show ();
		}
		return screen;
	}

	[Fact]
	public void HoldingEachLitKeyScoresThreeStarsAndSavesTheProgress ()
	{
		using Host host = new Host ();
		StartTheShortSong (host, "Mode2");
		string result = PlayAlong (host, true, false);
		host.Send ("click Back", "click Songs");
		string menu = host.Show ();
		host.Quit ();

		Assert.StartsWith ("== ResultScene ==", result);
		Assert.True (int.Parse (Regex.Match (result, @"text Percentage: (\d+)%").Groups [1].Value) >= 90, result);
		Assert.Equal (3, Regex.Matches (result, "image Star.: star_earned").Count);
		// Cash of 22 to 25 on the result and 222 to 225 in the prefs means the seed of 200 plus
		// this play's coins was saved.
		Assert.Matches ("text Cash: 2[2-5]\n", result);
		// The menu, reached again through Back, must show the stored percentage and all three
		// stars.
		Assert.Matches ("text Name: Three Notes - Test\ntext Percentage: (9\\d|100)%\nimage Star1: star_earned .*\nimage Star2: star_earned .*\nimage Star3: star_earned", menu);
		Assert.Matches ("cash\t22[2-5]\n", host.Prefs ());
	}

	[Fact]
	public void ASongPlayedNoBetterGivesTheCoinsItShows ()
	{
		using Host host = new Host ();
		StartTheShortSong (host, "Mode2");
		string first = PlayAlong (host, true, false);
		host.Send ("click Try again!");
		string second = PlayAlong (host, true, false);
		host.Quit ();

		int firstCoins = int.Parse (Regex.Match (first, @"text Cash: (\d+)").Groups [1].Value);
		int secondCoins = int.Parse (Regex.Match (second, @"text Cash: (\d+)").Groups [1].Value);
		Assert.True (secondCoins > 0, second);
		// The saved total is the seed plus both shown rewards, so a play that does no better is
		// still paid.
		Assert.Contains ("cash\t" + (200 + firstCoins + secondCoins) + "\n", host.Prefs ());
	}

	[Fact]
	public void HoldingNothingScoresUnderThirtyAndOneStar ()
	{
		using Host host = new Host ();
		StartTheShortSong (host, "Mode2");
		string result = PlayAlong (host, false, false);
		host.Quit ();

		Assert.StartsWith ("== ResultScene ==", result);
		Assert.True (int.Parse (Regex.Match (result, @"text Percentage: (\d+)%").Groups [1].Value) < 30, result);
		Assert.Matches ("image Star1: star_earned .*\nimage Star2: star_unearned .*\nimage Star3: star_unearned", result);
	}

	[Fact]
	public void LearningWaitsForEachLitKeyAndEndsOnItsResultScreen ()
	{
		using Host host = new Host ();
		StartTheShortSong (host, "Mode1");
		// After 1.5 seconds the piano still shows, with 60 as the first lit key.
		host.Send ("wait 1.5");
		string waiting = host.Show ();
		// Letting go at once makes each press a separate one, even for a key that stays lit.
		string result = PlayAlong (host, true, true);
		host.Send ("click Back");
		string back = host.Show ();
		host.Quit ();

		Assert.StartsWith ("== PianoScene ==", waiting);
		Assert.Equal ("60", Regex.Match (waiting, @"image Key(\d+):").Groups [1].Value);
		Assert.Contains ("== ResultLearnScene ==\ntext SongTitle: Three Notes\ntext Author: Test\n", result);
		Assert.StartsWith ("== PianoScene ==", back);
	}

	[Fact]
	public void ListeningSoundsTheSongAndReturnsToTheDifficulties ()
	{
		using Host host = new Host ();
		StartTheShortSong (host, "Mode3");
		// The first read skips output up to the difficulty scene. The second then holds only the
		// log until that scene returns, which must list the three notes on and off in order.
		host.ReadUntil ("Scene: DifficultyScene");
		string song = host.ReadUntil ("Scene: DifficultyScene");
		host.Quit ();

		Assert.Equal (new string[] { "on 60", "off 60", "on 64", "off 64", "on 67", "off 67" },
			Regex.Matches (song, @"Synth: ch=1 note (o\w+ \d+)").Select (m => m.Groups [1].Value));
	}
}
