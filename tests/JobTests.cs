/*
 * One test a job, played through the console host as a player would.
 */
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

/// <summary>
/// Every test builds its own Host in a using declaration, so it runs in a fresh process with an
/// empty save folder. Dispose deletes that folder only when the test method ends, so reading
/// host.Prefs() or files under SaveFolder after Quit still finds what the game wrote.
/// </summary>
public class JobTests
{
	/// <summary>
	/// The pattern is a regular expression, so dots, brackets and parentheses in it are special.
	/// Matches are counted without overlap.
	/// </summary>
	private static int Count (string text, string pattern)
	{
		return Regex.Matches (text, pattern).Count;
	}

	[Fact]
	public void TheFirstStartOpensThePianoAndSeedsTheGame ()
	{
		using Host host = new Host ();
		// Show keeps only the text from the last "== " header before the "== end ==" line, so the
		// returned screen starts with its scene's name.
		string screen = host.Show ();
		string output = host.Quit ();

		Assert.StartsWith ("== PianoScene ==", screen);
		Assert.Contains ("button Songs", screen);
		// Preferences are saved as one key, a tab and a value per line, so this checks the key
		// together with its value. Contains would also accept a longer value such as 2000.
		Assert.Contains ("cash\t200", host.Prefs ());
		Assert.Contains ("song1\t1", host.Prefs ());
		Assert.Contains ("song3\t-1", host.Prefs ());
		Assert.Contains ("instrument24\t1", host.Prefs ());
		Assert.Contains ("instrument25\t-1", host.Prefs ());
		Assert.True (File.Exists (Path.Combine (host.SaveFolder, "database.txt")));
		// The regex counts repeating notifications whose id begins with 16 or 17, so ids such as
		// 16, 17 and 170 all count toward the 13.
		Assert.Equal (13, Count (output, "Notification: repeating id=1[67]"));
		Assert.Contains ("Ads: banner loaded (YOUR_BANNER_AD_UNIT_ID_1)", output);
		// Engine.Guard prints a caught script exception starting with its type name, so this fails
		// if any script threw during the run.
		Assert.DoesNotContain ("Exception", output);
	}

	[Fact]
	public void FreePlaySoundsTheKeysWithTheChosenInstrument ()
	{
		using Host host = new Host ();
		host.Send ("click Instruments", "wait 0.2", "click Electric Piano 1", "press 60", "release 60");
		string output = host.Quit ();

		// Each (.*\n) spans one whole line, because the dot does not match a newline. This asks
		// for these four lines in this order, with any lines between them.
		Assert.Matches ("Scene: PianoScene\n(.*\n)*Synth: ch=1 program 4\n(.*\n)*Synth: ch=1 note on 60 v=127\n(.*\n)*Synth: ch=1 note off 60", output);
	}

	[Fact]
	public void ARecordingLeavesOutWhatIsPlayedWhilePaused ()
	{
		using Host host = new Host ();
		host.Send ("click Record", "press 60", "wait 0.2", "release 60", "click PauseRecording", "press 62", "release 62",
			"click Resume", "press 64", "release 64", "click Stop");
		host.Quit ();

		string[] lines = File.ReadAllLines (Path.Combine (host.SaveFolder, "records", "record1000.txt"));
		Assert.Equal ("1000.record1000", lines [0]);
		// The replace cuts lines shaped "<number> <event> ch=1 n=<note> v=80" down to event and
		// note. A line of any other shape stays whole and fails the comparison, so channel 1 and
		// velocity 80 are checked too. Note 62, played while paused, must be missing.
		Assert.Equal (new string[] { "On n=60", "Off n=60", "On n=64", "Off n=64" }, lines.Skip (1).Select (l => Regex.Replace (l, @"^\d+ (\w+) ch=1 (n=\d+) v=80$", "$1 $2")));
		// The leading number of the Off line must exceed that of the On line by at least 150, with
		// a wait of 0.2 between the press and the release.
		Assert.True (int.Parse (lines [2].Split (' ') [0]) - int.Parse (lines [1].Split (' ') [0]) >= 150);
	}

	[Fact]
	public void EachTakeSavesItsOwnTones ()
	{
		using Host host = new Host ();
		host.Send ("click Record", "press 60", "release 60", "click Stop", "click Record", "press 67", "release 67", "click Stop");
		host.Quit ();

		string[] second = File.ReadAllLines (Path.Combine (host.SaveFolder, "records", "record1001.txt"));
		// Three lines are the header plus the on and the off of note 67. A second take still
		// holding the first take's note 60 would be longer and would fail the n=67 check.
		Assert.Equal (3, second.Length);
		Assert.All (second.Skip (1), line => Assert.Contains ("n=67", line));
	}

	[Fact]
	public void TheSongsMenuShowsACategorysSongsAndItsInterstitialOnce ()
	{
		using Host host = new Host ();
		host.Send ("click Songs", "click Category1");
		string screen = host.Show ();
		host.Send ("click Back", "click Songs");
		host.Show ();
		string output = host.Quit ();

		Assert.Contains ("text Cash: 200", screen);
		Assert.Matches ("text Name: Ode to Joy - Beethoven\nimage Locked: lock .*\nimage PriceIcon: coin .*\ntext Price: 150\n", screen);
		Assert.Matches ("text Name: Frere Jacques - Traditional\ntext Percentage: 0%\nimage Star1: star_unearned", screen);
		Assert.DoesNotContain ("Twinkle", screen);
		// Songs is opened twice, yet the interstitial line must appear only once in the whole run.
		Assert.Equal (1, Count (output, "Ads: interstitial shown"));
	}

	[Fact]
	public void BuyingASongSpendsItsCoinsAndTheBuyButtonIsOffWhenTooDear ()
	{
		using Host host = new Host ();
		host.Send ("click Songs", "click Category1", "click Ode to Joy - Beethoven");
		string shop = host.Show ();
		host.Send ("click BuyButton", "click Category1");
		string menu = host.Show ();
		host.Send ("click Category2", "click Fur Elise - Beethoven");
		string tooDear = host.Show ();
		host.Send ("click BuyButton");
		string output = host.Quit ();

		Assert.Contains ("text Cash: 200\ntext SongTitle: Ode to Joy\ntext Author: Beethoven\ntext Price: 150\n", shop);
		// 200 coins less the price of 150 leave 50, and the bought song now shows a percentage
		// where its price was.
		Assert.Contains ("text Cash: 50\n", menu);
		Assert.Contains ("text Name: Ode to Joy - Beethoven\ntext Percentage: 0%\n", menu);
		Assert.Contains ("button BuyButton (off)", tooDear);
		// With 50 coins left, Fur Elise's BuyButton is off, so the click on it buys nothing and
		// the saved cash stays at 50.
		Assert.Contains ("BuyButton can't be clicked", output);
		Assert.Contains ("cash\t50", host.Prefs ());
	}

	[Fact]
	public void AModeAndADifficultyStartTheSong ()
	{
		using Host host = new Host ();
		host.Send ("click Songs", "click Three Notes - Test", "click Mode2");
		string waiting = host.Show ();
		host.Send ("click level6");
		string song = host.Show ();
		// The piano screen can appear before its keys are on it, so the screen is shown again, up
		// to 300 more times, until a Key image is there.
		for (int frame = 0; frame < 300 && !song.Contains ("image Key"); frame++) {
			song = host.Show ();
		}
		host.Quit ();

		Assert.StartsWith ("== DifficultyScene ==", waiting);
		Assert.StartsWith ("== PianoScene ==", song);
		Assert.Contains ("image Key60: no sprite", song);
	}

	[Fact]
	public void InstrumentsArePagedAndALockedOneIsBoughtInTheShop ()
	{
		using Host host = new Host ();
		host.Send ("click Instruments", "wait 0.2");
		string first = host.Show ();
		host.Send ("click Right", "wait 0.2");
		string second = host.Show ();
		host.Send ("click Acoustic Guitar (steel)");
		string shop = host.Show ();
		host.Send ("click BuyButton", "click Instruments");
		for (int page = 1; page <= 5; page++) {
			host.Send ("click Right", "wait 0.2");
		}
		string last = host.Show ();
		string output = host.Quit ();

		// A page holds 25 instrument names, and the first page has Left off.
		Assert.Equal (25, Count (first, "text Name:"));
		Assert.Contains ("text Name: Acoustic Grand Piano\n", first);
		Assert.Contains ("text Name: Acoustic Guitar (nylon)\n", first);
		Assert.Contains ("button Left (off)", first);
		Assert.Equal (25, Count (second, "text Name:"));
		Assert.Matches ("text Name: Acoustic Guitar \\(steel\\)\nimage Locked", second);
		Assert.Contains ("text Name: String Ensemble 2\n", second);
		Assert.Contains ("text SongTitle: Acoustic Guitar (steel)\ntext Price: 20\n", shop);
		// Program 25 must be the very next line after the scene line, with nothing printed between
		// them.
		Assert.Matches ("Scene: PianoScene\nSynth: ch=1 program 25\n", output);
		// 200 coins less the price of 20 leave 180.
		Assert.Contains ("cash\t180", host.Prefs ());
		Assert.Equal (new string[] { "Helicopter", "Applause", "Gunshot" }, Regex.Matches (last, "text Name: (.*)").Select (m => m.Groups [1].Value));
		Assert.Contains ("button Right (off)", last);
	}

	[Fact]
	public void RecordingsAreListedChosenPlayedPausedAndDeleted ()
	{
		using Host host = new Host ();
		host.Send ("click Record", "press 60", "wait 0.1", "release 60", "click Stop",
			"click Record", "press 64", "wait 0.1", "release 64", "click Stop", "click Recordings", "wait 0.1");
		string list = host.Show ();
		host.Send ("click record1001", "click Play");
		string playing = host.Show ();
		host.Send ("click Pause");
		string paused = host.Show ();
		host.Send ("click Play", "wait 1");
		host.Send ("click Delete", "wait 0.1");
		string left = host.Show ();
		string output = host.Quit ();

		Assert.Contains ("text Name: record1000\n", list);
		Assert.Contains ("text Name: record1001\n", list);
		Assert.Contains ("button Pause (off)", list);
		Assert.Contains ("button Play (off)", playing);
		Assert.Contains ("button Pause\n", playing);
		Assert.Contains ("button Play\n", paused);
		// Only record1001, the take of note 64, is played, so note 60 from record1000 must never
		// be reported.
		Assert.Contains ("PlayedNote :64", output);
		Assert.DoesNotContain ("PlayedNote :60", output);
		Assert.DoesNotContain ("record1001", left);
		Assert.False (File.Exists (Path.Combine (host.SaveFolder, "records", "record1001.txt")));
	}

	[Fact]
	public void ATakeSoundsEachKeyTillItsOwnReleaseAndATakeOfReleasesAloneEnds ()
	{
		using Host host = new Host ();
		// Key 62 is pressed before the first take starts and released inside it, so record1000
		// holds a release with no press. record1001 holds 60 and 64 pressed together, with 60
		// released after 0.2 and 64 after a further 1.
		host.Send ("press 62", "click Record", "release 62", "click Stop",
			"click Record", "press 60", "press 64", "wait 0.2", "release 60", "wait 1", "release 64", "click Stop",
			"click Recordings", "wait 0.1", "click record1001", "click Play", "wait 0.6");
		string chord = host.Show ();
		host.Send ("wait 1.5", "click record1000", "click Play", "wait 0.3");
		string releases = host.Show ();
		host.Quit ();

		// At 0.6 into the chord take, playback is still running, so Play stays off.
		Assert.Contains ("button Play (off)", chord);
		// The take holding only a release must have finished within 0.3, since Play is on again.
		Assert.Contains ("button Play\n", releases);
	}

	[Fact]
	public void ThePlannerKeepsAWeeklyReminderForEachDayOn ()
	{
		using Host host = new Host ();
		host.Send ("click Menu", "click Planner");
		string first = host.Show ();
		host.Send ("click Check2", "slider SliderHolder3 0.75", "click Back", "click Menu", "click Planner");
		string again = host.Show ();
		string output = host.Quit ();

		// The lazy (.*\n)*? ends each match at the nearest Hour line, so each of the seven days is
		// counted separately with its Yes label and 12:00 hour.
		Assert.Equal (7, Count (first, "text Label: Yes\n(.*\n)*?text Hour: 12:00\n"));
		Assert.Contains ("Notification: cancel id=65487", output);
		// 604800 seconds is seven days. Moving slider 3 must cancel id 65488 and schedule it
		// again, after that id's first scheduling.
		Assert.Matches ("Notification: repeating id=65488 in \\d+s every 604800s \"Piano Learn\": Scheduler: Time to learn!\n(.*\n)*Notification: cancel id=65488\nNotification: repeating id=65488", output);
		// The stub's Color.ToString prints #RRGGBBAA, so #FFFFFFFF is opaque white.
		Assert.Contains ("image Check2: check button 0 #FFFFFFFF\nbutton Check2\ntext Label: No\n", again);
		Assert.Contains ("text Hour: 18:00", again);
	}

	[Fact]
	public void TheTutorialPagesThroughItsPicturesAndBackToThePiano ()
	{
		using Host host = new Host ();
		host.Send ("click Menu", "click Tutorial");
		string first = host.Show ();
		host.Send ("click Right", "click Right");
		string last = host.Show ();
		host.Send ("click Right");
		string after = host.Show ();
		host.Quit ();

		Assert.Contains ("image Picture: page1", first);
		Assert.Contains ("button Left (off)", first);
		Assert.Contains ("image Picture: page3", last);
		Assert.StartsWith ("== PianoScene ==", after);
	}

	[Fact]
	public void TheCommercialBreakComesAfterItsTimeAndPaysFiveCoins ()
	{
		using Host host = new Host ();
		// After a wait of 61, the back key opens the Comercial scene rather than quitting as it
		// does in TheBackKey test.
		host.Send ("wait 61", "back");
		string ad = host.Show ();
		host.Send ("click FullVersion", "click Continue");
		string paid = host.Show ();
		host.Send ("click Continue");
		string back = host.Show ();
		string output = host.Quit ();

		Assert.StartsWith ("== Comercial ==", ad);
		Assert.Contains ("Application: open market://", output);
		Assert.Contains ("Ads: interstitial shown (YOUR_INTERSTITIAL_AD_UNIT_ID_1)", output);
		Assert.Contains ("text Title: Here is your 5", paid);
		Assert.StartsWith ("== PianoScene ==", back);
		// The 200 starting coins plus the 5 paid make 205.
		Assert.Contains ("cash\t205", host.Prefs ());
	}

	[Fact]
	public void TheBackKeyReturnsToThePianoAndQuitsFromIt ()
	{
		using Host host = new Host ();
		host.Send ("click Songs", "back");
		string piano = host.Show ();
		host.Send ("click Instruments", "back");
		string fromInstruments = host.Show ();
		// After back from the piano the game quits, so the show sent after it must not print
		// another piano screen before the quit line.
		host.Send ("back", "show");
		string output = host.ReadUntil ("Application: quit");

		Assert.StartsWith ("== PianoScene ==", piano);
		Assert.StartsWith ("== PianoScene ==", fromInstruments);
		Assert.DoesNotContain ("== PianoScene ==", output);
		// Across the three visits to the piano, the banner is loaded only once.
		Assert.Equal (1, Count (host.Output, "Ads: banner loaded"));
		Assert.DoesNotContain ("Exception", host.Output);
	}

	[Fact]
	public void TheMenuPanelShowsAndHidesWithItsClips ()
	{
		using Host host = new Host ();
		host.Send ("click Menu");
		string open = host.Show ();
		host.Send ("click Close");
		string closing = host.Show ();
		host.Send ("wait 0.7");
		string closed = host.Show ();
		string output = host.Quit ();

		Assert.Contains ("button Planner", open);
		Assert.Contains ("button Planner", closing);
		// The panel is still listed while its hide clip runs, and it is gone after 0.7 more.
		Assert.DoesNotContain ("button Planner", closed);
		Assert.Matches ("Animation: MenuPanel plays show\nGUIAnim: In Move\n(.*\n)*Animation: MenuPanel plays hide\nGUIAnim: Out Move\n", output);
	}

	[Fact]
	public void AVariantPicksItsOwnSkinsAndIds ()
	{
		using Host host = new Host (3);
		host.Send ("click Songs");
		string menu = host.Show ();
		string output = host.Quit ();

		Assert.Contains ("image Background: background 3", menu);
		Assert.Contains ("image Category0: category button 3", menu);
		Assert.Contains ("image Scrollbar: scrollbar 3", menu);
		Assert.Contains ("Ads: banner failed to load", output);
		// Variant 3's ads fail to load, and the failed interstitial is requested more than once.
		// No notification is scheduled or cancelled in this variant.
		Assert.True (Count (output, "Ads: interstitial failed to load") > 1, "a failed interstitial is asked for again");
		Assert.DoesNotContain ("Notification:", output);
	}
}
