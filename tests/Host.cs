/*
 * Runs the console host as a player would, in a process of its own (the game's state is static, as in
 * Unity), with a fresh save folder; commands go to its input and its console is read back.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Threading.Tasks;

sealed class Host : IDisposable
{
	private readonly Process process;
	private readonly StringBuilder output = new StringBuilder ();

	public readonly string SaveFolder = Directory.CreateTempSubdirectory ("piano-test").FullName;

	public Host (int variant = 0)
	{
		ProcessStartInfo start = new ProcessStartInfo ("dotnet") {
			RedirectStandardInput = true,
			RedirectStandardOutput = true,
			UseShellExecute = false
		};
		foreach (string argument in new string[] { typeof(Scenes).Assembly.Location, "--variant", variant.ToString (), "--save", SaveFolder }) {
			start.ArgumentList.Add (argument);
		}
		process = Process.Start (start);
		// A game that hangs is ended, so that a read of its console ends too.
		Task.Delay (TimeSpan.FromMinutes (3)).ContinueWith (_ => Dispose ());
	}

	/// <summary>All the host has printed so far.</summary>
	public string Output {
		get { return output.ToString (); }
	}

	/// <summary>The saved preferences, as the game has written them.</summary>
	public string Prefs ()
	{
		return File.ReadAllText (Path.Combine (SaveFolder, "PlayerPrefs.txt"));
	}

	public void Send (params string[] commands)
	{
		foreach (string command in commands) {
			process.StandardInput.WriteLine (command);
		}
		process.StandardInput.Flush ();
	}

	/// <summary>Reads the console up to and with the first line that starts so, and returns what it read.</summary>
	public string ReadUntil (string lineStart)
	{
		StringBuilder read = new StringBuilder ();
		string line;
		while ((line = process.StandardOutput.ReadLine ()) != null) {
			output.AppendLine (line);
			read.AppendLine (line);
			if (line.StartsWith (lineStart, StringComparison.Ordinal)) {
				return read.ToString ();
			}
		}
		throw new InvalidOperationException ("the host ended before \"" + lineStart + "\":\n" + Output);
	}

	/// <summary>The screen as the show command prints it, from its scene's name on.</summary>
	public string Show ()
	{
		Send ("show");
		string read = "\n" + ReadUntil ("== end ==");
		return read.Substring (read.LastIndexOf ("\n== ", read.Length - 12, StringComparison.Ordinal) + 1);
	}

	/// <summary>Quits the game and returns all it printed.</summary>
	public string Quit ()
	{
		Send ("quit");
		output.Append (process.StandardOutput.ReadToEnd ());
		process.WaitForExit ();
		return Output;
	}

	public void Dispose ()
	{
		lock (process) {
			if (!process.HasExited) {
				process.Kill ();
				process.WaitForExit ();
			}
			if (Directory.Exists (SaveFolder)) {
				Directory.Delete (SaveFolder, true);
			}
		}
	}
}
