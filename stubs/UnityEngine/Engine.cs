// Stand-in for the Unity engine's static services, values and attributes, written for this
// project's scripts: only the members they call. PlayerLoop advances the clocks and the input.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public override string ToString()
		{
			return string.Format("({0:F1}, {1:F1}, {2:F1})", x, y, z);
		}
	}

	public static class Mathf
	{
		public static int RoundToInt(float f)
		{
			return (int)Math.Round(f);
		}

		public static int Clamp(int value, int min, int max)
		{
			return Math.Max(min, Math.Min(max, value));
		}
	}

	public static class Random
	{
		static System.Random random = new System.Random();

		/// <summary>
		/// NextDouble stays below 1, so this is never 1 here. Unity's Random.value may be 1.
		/// </summary>
		public static float value { get { return (float)random.NextDouble(); } }
	}

	public static class Time
	{
		public static float timeScale = 1;
		public static float deltaTime;
		public static float fixedDeltaTime = 0.02f;
		public static float realtimeSinceStartup;
		public static float timeSinceLevelLoad;
	}

	public enum RuntimePlatform { LinuxPlayer }

	public enum LogType { Error, Log }

	public static class Application
	{
		public delegate void LogCallback(string condition, string stackTrace, LogType type);

		public static int targetFrameRate = -1;
		public static RuntimePlatform platform = RuntimePlatform.LinuxPlayer;
		public static event LogCallback logMessageReceived;
		static string dataPath = Path.Combine(Path.GetTempPath(), "match3-game");

		/// <summary>
		/// The host may point it elsewhere; the folder is made when it is read.
		/// </summary>
		public static string persistentDataPath
		{
			get { Directory.CreateDirectory(dataPath); return dataPath; }
			set { dataPath = value; }
		}

		internal static void Log(object message, LogType type)
		{
			string text = Convert.ToString(message);
			Console.WriteLine(type == LogType.Log ? text : type + ": " + text);
			if (logMessageReceived != null) logMessageReceived(text, Environment.StackTrace, type);
		}
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Application.Log(message, LogType.Log);
		}

		public static void LogError(object message)
		{
			Application.Log(message, LogType.Error);
		}

		/// <summary>
		/// This stub ignores the context, unlike Unity, which uses it to point at the object in the
		/// editor.
		/// </summary>
		public static void LogError(object message, Object context)
		{
			Application.Log(message, LogType.Error);
		}
	}

	public static class Screen
	{
		/// <summary>
		/// Fixed sizes here, where Unity reports the real screen.
		/// </summary>
		public static int width = 1024;
		public static int height = 768;
		public static bool fullScreen;
	}

	public static class QualitySettings
	{
		internal static int level;

		public static int GetQualityLevel()
		{
			return level;
		}

		public static void SetQualityLevel(int index, bool applyExpensiveChanges)
		{
			level = index;
		}
	}

	public enum KeyCode { Return, LeftControl, RightControl, LeftAlt, RightAlt }

	public static class Input
	{
		static List<KeyCode> held = new List<KeyCode>();
		static List<KeyCode> next = new List<KeyCode>();

		public static bool GetKey(KeyCode key)
		{
			return held.Contains(key);
		}

		public static bool GetKeyDown(KeyCode key)
		{
			return held.Contains(key);
		}

		/// <summary>
		/// Host part: the keys go down, together, in the next frame.
		/// </summary>
		public static void Press(params KeyCode[] keys)
		{
			next.AddRange(keys);
		}

		internal static void NextFrame()
		{
			held = next;
			next = new List<KeyCode>();
		}
	}

	public class GUIStyle
	{
		public int fontSize;
	}

	public static class GUILayout
	{
		/// <summary>
		/// Host part: the labels drawn in the last frame, that is the screen.
		/// </summary>
		public static readonly List<string> labels = new List<string>();

		public static void BeginHorizontal() { }

		public static void EndHorizontal() { }

		public static void Label(string text, GUIStyle style = null)
		{
			labels.Add(text);
		}
	}

	[Flags]
	public enum HideFlags { None = 0, HideInHierarchy = 1, HideInInspector = 2 }

	public class TooltipAttribute : Attribute
	{
		public TooltipAttribute(string tooltip) { }
	}

	public class DisallowMultipleComponent : Attribute { }

	public class ExecuteInEditMode : Attribute { }

	public class WaitForSeconds
	{
		internal float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}
}
