// Stand-in for Unity's value types and small static classes (Vector2, Vector3, Time, Mathf,
// Debug, Application, Resources, TextAsset, WaitForSeconds, TextAnchor), with only the members
// that the game's scripts, the example and the tests call.
using System;
using System.IO;

namespace UnityEngine {

	public struct Vector2 {
		public float x, y;

		public Vector2 (float x, float y) {
			this.x = x;
			this.y = y;
		}

		public static implicit operator Vector3 (Vector2 v) {
			return new Vector3 (v.x, v.y, 0);
		}

		public static implicit operator Vector2 (Vector3 v) {
			return new Vector2 (v.x, v.y);
		}
	}

	public struct Vector3 {
		public float x, y, z;

		public Vector3 (float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 operator + (Vector3 a, Vector3 b) {
			return new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z);
		}

		public static Vector3 operator - (Vector3 a, Vector3 b) {
			return new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z);
		}
	}

	public static class Time {
		/// <summary>
		/// The time at the start of this frame, in seconds since the host started.
		/// </summary>
		public static float time { get; internal set; }

		public static float deltaTime {
			get { return Host.frameTime; }
		}
	}

	public static class Mathf {
		public static float Clamp01 (float value) {
			return Math.Max (0f, Math.Min (1f, value));
		}
	}

	public static class Debug {
		public static void Log (object message) {
			Console.WriteLine (message);
		}
	}

	public static class Application {
		public static string loadedLevelName { get; internal set; }

		/// <summary>
		/// The folder for saved data; the host sets it.
		/// </summary>
		public static string persistentDataPath { get; set; }

		/// <summary>
		/// Carried out by Host at the end of the frame.
		/// </summary>
		public static void LoadLevel (string name) {
			Host.levelToLoad = name;
		}
	}

	public static class Resources {
		/// <summary>
		/// The file Resources/path.txt beside the program, as a TextAsset; null when there is none.
		/// </summary>
		public static Object Load (string path, Type systemTypeInstance) {
			string file = Path.Combine (AppContext.BaseDirectory, "Resources", path + ".txt");
			return File.Exists (file) ? new TextAsset (File.ReadAllText (file)) : null;
		}
	}

	public class TextAsset : Object {
		public TextAsset (string text) {
			this.text = text;
		}

		public string text { get; private set; }
	}

	public class WaitForSeconds {
		internal readonly float seconds;

		public WaitForSeconds (float seconds) {
			this.seconds = seconds;
		}
	}

	public enum TextAnchor {
		UpperCenter
	}
}
