// Stand-in for the Unity engine's runtime services: application, time, input set by the host,
// screen, logging and gizmos (printed), coroutine waits and the enums the scripts name.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace UnityEngine {

	public enum SystemLanguage { English, Spanish }

	public enum RuntimePlatform { OSXEditor, WindowsEditor, LinuxPlayer }

	public enum TextureFormat { RGB24 }

	public enum RenderTextureFormat { RGB565 }

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public static class Application {
		internal static string pending;

		public static string loadedLevelName { get; internal set; }
		public static int loadedLevel { get { return Host.LevelIndex(loadedLevelName); } }

		/// <summary>The level loads at the end of the frame (Host.Step).</summary>
		public static void LoadLevel(string name) { pending = name; }
		public static void LoadLevel(int index) { pending = Host.Level(index); }

		/// <summary>The last address asked for; it is printed, not opened.</summary>
		public static string openedURL { get; internal set; }

		public static void OpenURL(string url) {
			openedURL = url;
			Console.WriteLine("OpenURL: " + url);
		}

		public static SystemLanguage systemLanguage {
			get { return CultureInfo.CurrentUICulture.TwoLetterISOLanguageName == "es" ? SystemLanguage.Spanish : SystemLanguage.English; }
		}

		public static RuntimePlatform platform { get { return RuntimePlatform.LinuxPlayer; } }

		public static string dataPath { get { return Path.Combine(Directory.GetCurrentDirectory(), "Data"); } }
	}

	public static class Time {
		public static float time { get; internal set; }
		public static float deltaTime { get; internal set; }
	}

	public struct Touch {
		public Vector2 position;
		public TouchPhase phase;
	}

	/// <summary>The host sets the touches, buttons, keys and axes; what is pressed this frame is
	/// cleared, and a touch that began becomes stationary, at the end of each frame.</summary>
	public static class Input {
		public static readonly List<Touch> touchList = new List<Touch>();
		public static readonly HashSet<int> mouseButtonsHeld = new HashSet<int>();
		public static readonly HashSet<int> mouseButtonsPressed = new HashSet<int>();
		public static readonly HashSet<string> keysPressed = new HashSet<string>();
		public static readonly Dictionary<string, float> axes = new Dictionary<string, float>();

		public static int touchCount { get { return touchList.Count; } }
		public static Touch GetTouch(int index) { return touchList[index]; }
		public static bool GetMouseButton(int button) { return mouseButtonsHeld.Contains(button); }
		public static bool GetMouseButtonDown(int button) { return mouseButtonsPressed.Contains(button); }
		public static bool GetKeyDown(string name) { return keysPressed.Contains(name); }
		public static float GetAxis(string name) { return axes.TryGetValue(name, out float value) ? value : 0; }

		internal static void EndFrame() {
			mouseButtonsPressed.Clear();
			keysPressed.Clear();
			for (int i = 0; i < touchList.Count; i++)
				if (touchList[i].phase == TouchPhase.Began) touchList[i] = new Touch { position = touchList[i].position, phase = TouchPhase.Stationary };
		}

		internal static void Clear() {
			mouseButtonsPressed.Clear();
			keysPressed.Clear();
			touchList.Clear();
			mouseButtonsHeld.Clear();
			axes.Clear();
		}
	}

	public static class Screen {
		public static int width = 800, height = 480;
	}

	public static class Debug {
		public static void Log(object message, Object context = null) { Console.WriteLine(message); }
	}

	public static class Gizmos {
		public static Color color;

		public static void DrawLine(Vector3 from, Vector3 to) { Console.WriteLine($"Gizmo line {from} to {to} in {color}"); }
	}

	public class WaitForSeconds {
		internal readonly float seconds;

		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	[AttributeUsage(AttributeTargets.Field)]
	public class RangeAttribute : Attribute {
		public RangeAttribute(float min, float max) { }
	}
}
