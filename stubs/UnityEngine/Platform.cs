// Stand-in for Unity's platform services: PlayerPrefs (kept in a file), Application.platform,
// Screen, QualitySettings, Resources (read from the Resources folder beside the program), Debug,
// and the inspector attributes.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	/// <summary>Kept in PlayerPrefs.txt in the working folder, one "key<TAB>type<TAB>value" a line,
	/// written on every change so that it lasts from one run to the next.</summary>
	public static class PlayerPrefs
	{
		const string file = "PlayerPrefs.txt";
		static Dictionary<string, object> prefs;

		static Dictionary<string, object> Prefs
		{
			get
			{
				if (prefs != null) return prefs;
				prefs = new Dictionary<string, object>();
				if (File.Exists(file))
					foreach (string line in File.ReadAllLines(file))
					{
						string[] parts = line.Split('\t');
						prefs[parts[0]] = parts[1] == "int" ? (object)int.Parse(parts[2]) : parts[2];
					}
				return prefs;
			}
		}

		public static bool HasKey(string key) { return Prefs.ContainsKey(key); }
		public static int GetInt(string key) { return Prefs.TryGetValue(key, out object v) && v is int i ? i : 0; }
		public static void SetInt(string key, int value) { Prefs[key] = value; Save(); }
		public static void SetString(string key, string value) { Prefs[key] = value; Save(); }
		public static void DeleteAll() { Prefs.Clear(); Save(); }

		static void Save()
		{
			List<string> lines = new List<string>();
			foreach (KeyValuePair<string, object> p in prefs)
				lines.Add(p.Key + "\t" + (p.Value is int ? "int" : "string") + "\t" + p.Value);
			File.WriteAllLines(file, lines);
		}
	}

	public enum RuntimePlatform
	{
		OSXEditor, OSXPlayer, WindowsPlayer, WindowsEditor, IPhonePlayer, Android, LinuxPlayer,
		WebGLPlayer, PS4, XboxOne, tvOS, Switch
	}

	public static class Application
	{
		/// <summary>LinuxPlayer unless the start or a test names another.</summary>
		public static RuntimePlatform platform { get; set; } = RuntimePlatform.LinuxPlayer;
	}

	public struct Resolution
	{
		public int width, height;
	}

	public static class Screen
	{
		public static int width { get; private set; } = 1920;
		public static int height { get; private set; } = 1080;
		public static bool fullScreen { get; private set; }
		public static Resolution currentResolution { get { return new Resolution { width = width, height = height }; } }

		public static void SetResolution(int w, int h, bool full) { width = w; height = h; fullScreen = full; }
	}

	public static class QualitySettings
	{
		static int level = 5;

		/// <summary>Unity's six default quality levels.</summary>
		public static string[] names { get { return new[] { "Very Low", "Low", "Medium", "High", "Very High", "Ultra" }; } }

		public static int GetQualityLevel() { return level; }
		public static void SetQualityLevel(int index, bool applyExpensiveChanges) { level = index; }
	}

	public static class Resources
	{
		/// <summary>A PNG comes back as a Texture2D named by its path, a .txt as a TextAsset;
		/// anything else is null.</summary>
		public static Object Load(string path)
		{
			string stem = Path.Combine(AppContext.BaseDirectory, "Resources", path);
			if (File.Exists(stem + ".png")) return new Texture2D { name = path };
			if (File.Exists(stem + ".txt")) return new TextAsset { name = path, text = File.ReadAllText(stem + ".txt") };
			return null;
		}
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
	}

	[AttributeUsage(AttributeTargets.Field)]
	public class SerializeField : Attribute { }

	[AttributeUsage(AttributeTargets.Field)]
	public class TooltipAttribute : Attribute
	{
		public TooltipAttribute(string tooltip) { }
	}

	[AttributeUsage(AttributeTargets.Field)]
	public class RangeAttribute : Attribute
	{
		public RangeAttribute(float min, float max) { }
	}

	[AttributeUsage(AttributeTargets.Field)]
	public class TextAreaAttribute : Attribute
	{
		public TextAreaAttribute(int minLines, int maxLines) { }
	}
}

// src/ names these two namespaces in its using lines and uses nothing from them.
namespace UnityEngine.SceneManagement
{
	public static class SceneManager { }
}

namespace UnityEngine.SocialPlatforms
{
	public interface ISocialPlatform { }
}
