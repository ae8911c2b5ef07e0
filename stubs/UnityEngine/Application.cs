// Stand-in for Unity's application services: UnityEngine.Application, Screen, Time, PlayerPrefs (kept in a file beside the program), Resources (read from the Resources folder beside the program), Social (no player is ever signed in) and iPhoneKeyboard (typed by the host).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public enum RuntimePlatform
	{
		OSXEditor,
		LinuxPlayer,
	}

	public static class Application
	{
		public static int targetFrameRate;

		public static RuntimePlatform platform
		{
			// Always LinuxPlayer in this stub, whatever the machine; Unity reports the platform
			// actually running.
			get { return RuntimePlatform.LinuxPlayer; }
		}

		public static void LoadLevel(string name)
		{
			Player.LoadLevel(name);
		}

		public static void Quit()
		{
			// Unity's Quit closes the player; this stub only sets the flag the host loop checks
			// and logs the call.
			Player.quit = true;
			Player.Log("quit");
		}

		public static void OpenURL(string url)
		{
			Player.Log("open " + url);
		}
	}

	public static class Screen
	{
		/// <summary>
		/// Screen is fixed at 1080 by 640 here, while Unity reports the real screen or window size.
		/// </summary>
		public static int width
		{
			get { return 1080; }
		}

		public static int height
		{
			get { return 640; }
		}
	}

	public static class Time
	{
		public static float timeScale = 1f;

		public static float deltaTime { get; internal set; }

		public static float time
		{
			get { return (float)Player.time; }
		}

		public static float timeSinceLevelLoad
		{
			get { return (float)(Player.time - Player.levelLoadTime); }
		}
	}

	public static class PlayerPrefs
	{
		private static readonly string file = Path.Combine(AppContext.BaseDirectory, "PlayerPrefs.txt");
		private static Dictionary<string, string> values = new Dictionary<string, string>();

		public static int GetInt(string key, int defaultValue)
		{
			string value;
			return values.TryGetValue("int " + key, out value) ? int.Parse(value) : defaultValue;
		}

		public static void SetInt(string key, int value)
		{
			Set("int " + key, value.ToString());
		}

		public static string GetString(string key, string defaultValue)
		{
			string value;
			return values.TryGetValue("string " + key, out value) ? value : defaultValue;
		}

		public static void SetString(string key, string value)
		{
			Set("string " + key, value);
		}

		public static void DeleteAll()
		{
			values.Clear();
			File.Delete(file);
		}

		private static void Set(string key, string value)
		{
			values[key] = value;
			File.WriteAllLines(file, values.Select(pair => pair.Key + "\t" + pair.Value));
		}

		internal static void Load()
		{
			values = File.Exists(file) ? File.ReadAllLines(file).Select(line => line.Split('\t')).ToDictionary(pair => pair[0], pair => pair[1]) : new Dictionary<string, string>();
		}
	}

	public static class Resources
	{
		public static Object Load(string path)
		{
			string folder = Path.Combine(AppContext.BaseDirectory, "Resources", Path.GetDirectoryName(path));
			string name = Path.GetFileName(path);
			string file = Directory.Exists(folder) ? Directory.GetFiles(folder, name + ".*").FirstOrDefault() : null;
			switch (file == null ? null : Path.GetExtension(file))
			{
				case ".png":
					byte[] png = File.ReadAllBytes(file);
					return new Texture2D(png[16] << 24 | png[17] << 16 | png[18] << 8 | png[19], png[20] << 24 | png[21] << 16 | png[22] << 8 | png[23]) { name = name };
				case ".wav":
					return new AudioClip { name = name };
				case ".ttf":
					return new Font { name = name };
				default:
					return null;
			}
		}
	}

	public static class Social
	{
		public static void ReportScore(long score, string board, Action<bool> callback)
		{
			Player.Log("score " + score + " to " + board + ": no player is signed in");
			callback(false);
		}
	}

	public enum iPhoneKeyboardType
	{
		Default,
	}

	public sealed class iPhoneKeyboard
	{
		internal static iPhoneKeyboard current;
		public static bool hideInput;
		public string text;
		public bool active;

		public static iPhoneKeyboard Open(string text, iPhoneKeyboardType keyboardType, bool autocorrection, bool multiline, bool secure, bool alert)
		{
			if (current != null)
			{
				current.active = false;
			}
			current = new iPhoneKeyboard { text = text, active = true };
			return current;
		}
	}
}
