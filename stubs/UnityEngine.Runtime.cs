// Stand-in for the Unity engine (the host program, not rebuilt): the application, saved preferences,
// resources, input, time, colours, animation and web requests the scripts use. Resources and
// StreamingAssets are the folders copied beside the game; the host sets persistentDataPath.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine
{
	public static class Application
	{
		public static string persistentDataPath = Path.Combine (AppContext.BaseDirectory, "save");

		public static string streamingAssetsPath {
			get { return Path.Combine (AppContext.BaseDirectory, "StreamingAssets"); }
		}

		public static string loadedLevelName { get; internal set; }

		public static void LoadLevel (string name)
		{
			Engine.levelToLoad = name;
		}

		public static void Quit ()
		{
			Debug.Log ("Application: quit");
			Engine.QuitRequested = true;
		}

		/// <summary>
		/// Only prints the URL here, where Unity opens it in the platform's browser or store.
		/// </summary>
		public static void OpenURL (string url)
		{
			Debug.Log ("Application: open " + url);
		}
	}

	/// <summary>Kept in the file PlayerPrefs.txt under persistentDataPath, one "key type value" a line.</summary>
	public static class PlayerPrefs
	{
		private static readonly object sync = new object ();
		private static Dictionary<string, string> values;
		private static string loadedFrom;

		private static string File {
			get { return Path.Combine (Application.persistentDataPath, "PlayerPrefs.txt"); }
		}

		private static Dictionary<string, string> Values {
			get {
				if (loadedFrom != File) {
					values = new Dictionary<string, string> ();
					loadedFrom = File;
					if (System.IO.File.Exists (File)) {
						foreach (string line in System.IO.File.ReadAllLines (File)) {
							string[] parts = line.Split (new char[] { '\t' }, 2);
							values [parts [0]] = parts [1];
						}
					}
				}
				return values;
			}
		}

		public static bool HasKey (string key)
		{
			lock (sync) {
				return Values.ContainsKey (key);
			}
		}

		/// <summary>
		/// A value that is not a number makes int.Parse throw here, where Unity's GetInt returns
		/// the default.
		/// </summary>
		public static int GetInt (string key, int defaultValue = 0)
		{
			string value = GetString (key, null);
			return value == null ? defaultValue : int.Parse (value, CultureInfo.InvariantCulture);
		}

		public static void SetInt (string key, int value)
		{
			SetString (key, value.ToString (CultureInfo.InvariantCulture));
		}

		public static string GetString (string key, string defaultValue = "")
		{
			lock (sync) {
				string value;
				return Values.TryGetValue (key, out value) ? value : defaultValue;
			}
		}

		/// <summary>
		/// Each set rewrites the whole file at once, while Unity keeps changes in memory until
		/// PlayerPrefs.Save or quit.
		/// </summary>
		public static void SetString (string key, string value)
		{
			lock (sync) {
				Values [key] = value;
				Directory.CreateDirectory (Application.persistentDataPath);
				List<string> lines = new List<string> ();
				foreach (KeyValuePair<string, string> pair in values) {
					lines.Add (pair.Key + "\t" + pair.Value);
				}
				System.IO.File.WriteAllLines (File, lines);
			}
		}
	}

	public class TextAsset : Object
	{
		public byte[] bytes;
	}

	public class Sprite : Object
	{
	}

	public class AudioClip : Object
	{
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;

		/// <summary>
		/// Empty here, so no sound is played, unlike Unity.
		/// </summary>
		public void Play ()
		{
		}
	}

	/// <summary>Files under the Resources folder beside the game, named by path without their last extension.</summary>
	public static class Resources
	{
		public static Object Load (string path)
		{
			string folder = Path.Combine (AppContext.BaseDirectory, "Resources", Path.GetDirectoryName (path));
			if (Directory.Exists (folder)) {
				foreach (string file in Directory.GetFiles (folder)) {
					if (Path.GetFileNameWithoutExtension (file) == Path.GetFileName (path)) {
						return Asset (file);
					}
				}
			}
			return null;
		}

		public static T Load<T> (string path) where T : Object
		{
			return Load (path) as T;
		}

		public static T[] LoadAll<T> (string path) where T : Object
		{
			List<T> assets = new List<T> ();
			string folder = Path.Combine (AppContext.BaseDirectory, "Resources", path);
			if (Directory.Exists (folder)) {
				string[] files = Directory.GetFiles (folder);
				Array.Sort (files, StringComparer.Ordinal);
				foreach (string file in files) {
					T asset = Asset (file) as T;
					if (asset != null) {
						assets.Add (asset);
					}
				}
			}
			return assets.ToArray ();
		}

		private static Object Asset (string file)
		{
			string name = Path.GetFileNameWithoutExtension (file);
			switch (Path.GetExtension (file).ToLowerInvariant ()) {
			case ".png":
			case ".jpg":
				return new Sprite { name = name };
			case ".wav":
			case ".mp3":
			case ".ogg":
				return new AudioClip { name = name };
			default:
				return new TextAsset { name = name, bytes = File.ReadAllBytes (file) };
			}
		}
	}

	public static class Debug
	{
		public static void Log (object message)
		{
			Console.WriteLine (message);
		}
	}

	public enum KeyCode
	{
		None,
		Escape
	}

	public static class Input
	{
		public static bool GetKey (KeyCode key)
		{
			return Engine.keys.Contains (key);
		}

		/// <summary>The host presses a key for one frame, so it goes down on that frame.</summary>
		public static bool GetKeyDown (KeyCode key)
		{
			return Engine.keys.Contains (key);
		}
	}

	public static class Time
	{
		public static float deltaTime;
		public static float unscaledDeltaTime;
		public static float maximumDeltaTime = 1f / 3f;
	}

	public static class Mathf
	{
		public static float Min (float a, float b)
		{
			return Math.Min (a, b);
		}
	}

	public enum FontStyle
	{
		Normal,
		Bold
	}

	public struct Color
	{
		public float r, g, b, a;

		public Color (float r, float g, float b, float a = 1f)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}

		public static Color white { get { return new Color (1, 1, 1); } }

		public static Color black { get { return new Color (0, 0, 0); } }

		public static Color yellow { get { return new Color (1, 0.92f, 0.016f); } }

		public static bool operator == (Color x, Color y)
		{
			return x.r == y.r && x.g == y.g && x.b == y.b && x.a == y.a;
		}

		public static bool operator != (Color x, Color y)
		{
			return !(x == y);
		}

		/// <summary>Reads RRGGBB or RRGGBBAA.</summary>
		public static bool TryParseHexString (string hex, out Color color)
		{
			color = new Color ();
			uint value;
			if ((hex.Length != 6 && hex.Length != 8) || !uint.TryParse (hex, NumberStyles.HexNumber, CultureInfo.InvariantCulture, out value)) {
				return false;
			}
			if (hex.Length == 6) {
				value = (value << 8) | 0xff;
			}
			color = new Color ((value >> 24) / 255f, ((value >> 16) & 0xff) / 255f, ((value >> 8) & 0xff) / 255f, (value & 0xff) / 255f);
			return true;
		}

		/// <summary>
		/// Prints "#RRGGBBAA" in hex, where Unity prints "RGBA(...)" with decimals. For example,
		/// Color.yellow gives 1, 0.92 and 0.016 times 255, rounded to 255, 235 and 4, which prints
		/// as #FFEB04FF.
		/// </summary>
		public override string ToString ()
		{
			return "#" + Hex (r) + Hex (g) + Hex (b) + Hex (a);
		}

		private static string Hex (float channel)
		{
			return ((int)Math.Round (channel * 255)).ToString ("X2");
		}
	}

	public struct Color32
	{
		public byte r, g, b, a;

		public Color32 (byte r, byte g, byte b, byte a)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}
	}

	public struct Rect
	{
		public float x, y, width, height;

		public Rect (float x, float y, float width, float height)
		{
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}

		public float yMin { get { return y; } }

		public float yMax { get { return y + height; } }
	}

	public class WaitForSeconds
	{
		internal float seconds;

		public WaitForSeconds (float seconds)
		{
			this.seconds = seconds;
		}
	}

	/// <summary>Fetches its URL on a worker (file:// from disk); error is set when that fails.</summary>
	public class WWW
	{
		private static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds (10) };
		private volatile bool done;

		public string error;
		public byte[] bytes;

		public WWW (string url)
		{
			Task.Run (async () => {
				try {
					Uri uri = new Uri (url);
					bytes = uri.IsFile ? File.ReadAllBytes (uri.LocalPath) : await client.GetByteArrayAsync (uri);
				} catch (Exception e) {
					error = e.Message;
				}
				done = true;
			});
		}

		public bool isDone {
			get { return done; }
		}
	}

	/// <summary>Clips are added by the host with their length; Sample shows nothing here.</summary>
	public class Animation : Behaviour
	{
		private readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState> ();

		public AnimationState this [string name] {
			get { return states [name]; }
		}

		public void AddClip (string name, float length)
		{
			states [name] = new AnimationState { length = length };
		}

		/// <summary>
		/// Only logs and returns true, even for a clip never added, and the state's time never
		/// advances. Unity plays the clip and returns false when there is none.
		/// </summary>
		public bool Play (string name)
		{
			Debug.Log ("Animation: " + gameObject.name + " plays " + name);
			return true;
		}

		/// <summary>
		/// Empty here, where Unity applies the current animation state to the object.
		/// </summary>
		public void Sample ()
		{
		}
	}

	public class AnimationState
	{
		public float time;
		public float length;
		public bool enabled;
	}
}
