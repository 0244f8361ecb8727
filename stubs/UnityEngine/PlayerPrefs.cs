// Stand-in for the Unity engine's PlayerPrefs: kept in a file under persistentDataPath, written by
// Save and read when first used.
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
	public static class PlayerPrefs
	{
		internal static Dictionary<string, string> values;

		static string FilePath { get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.json"); } }

		static Dictionary<string, string> Values
		{
			get
			{
				if (values == null)
				{
					values = File.Exists(FilePath)
						? JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(FilePath))
						: new Dictionary<string, string>();
				}
				return values;
			}
		}

		public static int GetInt(string key, int defaultValue = 0)
		{
			string text;
			int value;
			// Values are untyped here, so a number set with SetString reads back through GetInt.
			// Unity would give the default.
			return Values.TryGetValue(key, out text) && int.TryParse(text, out value) ? value : defaultValue;
		}

		public static void SetInt(string key, int value)
		{
			Values[key] = value.ToString(CultureInfo.InvariantCulture);
		}

		public static float GetFloat(string key, float defaultValue = 0)
		{
			string text;
			float value;
			return Values.TryGetValue(key, out text) && float.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out value) ? value : defaultValue;
		}

		public static void SetFloat(string key, float value)
		{
			Values[key] = value.ToString("R", CultureInfo.InvariantCulture);
		}

		public static string GetString(string key, string defaultValue = "")
		{
			string text;
			return Values.TryGetValue(key, out text) ? text : defaultValue;
		}

		public static void SetString(string key, string value)
		{
			Values[key] = value;
		}

		public static void DeleteKey(string key)
		{
			Values.Remove(key);
		}

		public static void Save()
		{
			if (values != null) File.WriteAllText(FilePath, JsonSerializer.Serialize(values));
		}
	}
}
