/*
 * The console host, doing Unity's part for the game: it builds each scene when it loads (Scenes), runs
 * the frames in real time and takes one command a frame from standard input, typed, from a file or a pipe:
 *   click NAME-OR-LABEL    press MIDI-NOTE    release MIDI-NOTE    slider SliderHolderN VALUE
 *   back                   wait SECONDS       show                 quit
 * The game quits when the input ends.
 * Usage: piano [--variant 0-3] [--save FOLDER]
 */
using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Threading;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
	private const int frameMilliseconds = 33;

	public static void Main (string[] args)
	{
		Application.persistentDataPath = Path.Combine (Environment.GetFolderPath (Environment.SpecialFolder.UserProfile), ".piano-game");
		for (int i = 0; i + 1 < args.Length; i += 2) {
			if (args [i] == "--variant") {
				PianoTouchScript.version = int.Parse (args [i + 1]);
			} else if (args [i] == "--save") {
				Application.persistentDataPath = Path.GetFullPath (args [i + 1]);
			}
		}
		Directory.CreateDirectory (Application.persistentDataPath);

		BlockingCollection<string> commands = new BlockingCollection<string> ();
		Thread reader = new Thread (() => {
			string line;
			while ((line = Console.ReadLine ()) != null) {
				commands.Add (line);
			}
			commands.CompleteAdding ();
		});
		reader.IsBackground = true;
		reader.Start ();

		Engine.BuildScene = Scenes.Build;
		Engine.LoadLevel ("PianoScene");
		Stopwatch clock = Stopwatch.StartNew ();
		double lastFrame = 0, waitUntil = 0;
		while (!Engine.QuitRequested) {
			Thread.Sleep ((int)Math.Max (0, lastFrame * 1000 + frameMilliseconds - clock.ElapsedMilliseconds));
			double now = clock.Elapsed.TotalSeconds;
			string command = null;
			if (now >= waitUntil && !commands.TryTake (out command) && commands.IsCompleted) {
				command = "quit";
			}
			Engine.Frame ((float)(now - lastFrame), command == null ? null : (Action)(() => waitUntil = now + Run (command)));
			lastFrame = now;
		}
		// Like a phone ending the app: the game's own threads end with it.
		Environment.Exit (0);
	}

	/// <summary>Carries out one command; returns how long to wait before the next.</summary>
	private static double Run (string command)
	{
		string[] words = command.Trim ().Split (new char[] { ' ' }, 2);
		string argument = words.Length > 1 ? words [1] : string.Empty;
		switch (words [0]) {
		case "click":
			Click (argument);
			break;
		case "press":
		case "release":
			int keyId = Array.IndexOf (new NoteRectsUtils ().midiNote, int.Parse (argument));
			if (Scenes.Piano == null || keyId < 0) {
				Console.WriteLine ("no piano key " + argument + " here");
			} else if (words [0] == "press") {
				Scenes.Piano.KeyDown (keyId);
			} else {
				Scenes.Piano.KeyUp (keyId);
			}
			break;
		case "slider":
			string[] parts = argument.Split (' ');
			GameObject holder = GameObject.Find (parts [0]);
			if (holder == null || !Scenes.SliderMoved.ContainsKey (parts [0])) {
				Console.WriteLine ("no slider " + parts [0] + " here");
			} else {
				holder.GetComponentInChildren<Slider> ().value = float.Parse (parts [1], CultureInfo.InvariantCulture);
				Scenes.SliderMoved [parts [0]] ();
			}
			break;
		case "back":
			Engine.PressKey (KeyCode.Escape);
			break;
		case "wait":
			return double.Parse (argument, CultureInfo.InvariantCulture);
		case "show":
			Console.WriteLine ("== " + Application.loadedLevelName + " ==");
			foreach (GameObject root in Engine.Roots ()) {
				Show (root);
			}
			Console.WriteLine ("== end ==");
			break;
		case "quit":
			Application.Quit ();
			break;
		case "":
			break;
		default:
			Console.WriteLine ("unknown command: " + command);
			break;
		}
		return 0;
	}

	/// <summary>Clicks the button of that name, or the list entry whose label reads so.</summary>
	private static void Click (string nameOrLabel)
	{
		foreach (Button button in UnityEngine.Object.FindObjectsOfType<Button> ()) {
			Text label = button.GetComponentInChildren<Text> ();
			if (button.name == nameOrLabel || (label != null && label.text == nameOrLabel)) {
				if (button.IsInteractable ()) {
					button.onClick.Invoke ();
				} else {
					Console.WriteLine (nameOrLabel + " can't be clicked");
				}
				return;
			}
		}
		Console.WriteLine ("no button " + nameOrLabel + " here");
	}

	/// <summary>Prints the texts, the buttons and the images given a sprite or a colour of an object and its children.</summary>
	private static void Show (GameObject go)
	{
		if (!go.activeInHierarchy) {
			return;
		}
		foreach (Component component in Engine.Components (go)) {
			Text text = component as Text;
			Button button = component as Button;
			Image image = component as Image;
			if (text != null && text.enabled) {
				Console.WriteLine ("text " + go.name + ": " + text.text);
			} else if (button != null) {
				Console.WriteLine ("button " + go.name + (button.IsInteractable () ? string.Empty : " (off)"));
			} else if (image != null && image.enabled && (image.sprite != null || image.color != Color.white)) {
				Console.WriteLine ("image " + go.name + ": " + (image.sprite == null ? "no sprite" : image.sprite.name) + " " + image.color);
			}
		}
		foreach (Transform child in Engine.Children (go)) {
			Show (child.gameObject);
		}
	}
}
