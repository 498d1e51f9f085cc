// Unity engine stand-in: vectors, time, randomness, input, the screen, the application and the log.
namespace UnityEngine {
	public struct Vector3 {
		public float x, y, z;

		public Vector3(float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}
	}

	public static class Time {
		public static float deltaTime;
		public static float time;
	}

	public static class Random {
		static readonly System.Random random = new System.Random();

		// As the engine's: min inclusive, max exclusive.
		public static int Range(int min, int max) {
			return random.Next(min, max);
		}
	}

	public enum KeyCode { Escape }

	public static class Input {
		internal static bool mouseDown;
		internal static bool backKeyDown;
		public static Vector3 mousePosition;

		public static bool GetMouseButtonDown(int button) {
			// Only button 0 can be down, and only during the one frame of a tap command.
			return button == 0 && mouseDown;
		}

		public static bool GetKeyDown(KeyCode key) {
			return key == KeyCode.Escape && backKeyDown;
		}
	}

	public static class Screen {
		/// <summary>
		/// The screen size is fixed here, while Unity reports the device's.
		/// </summary>
		public static int width = 720;
		public static int height = 1120;
	}

	public enum NetworkReachability { NotReachable, ReachableViaLocalAreaNetwork }

	public static class Application {
		internal static bool quitting;
		public static NetworkReachability internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;

		public static void OpenURL(string url) {
			System.Console.WriteLine("url: " + url);
		}

		public static void Quit() {
			System.Console.WriteLine("application: quit");
			quitting = true;
		}
	}

	public static class Debug {
		public static void Log(object message) {
			System.Console.WriteLine("log: " + message);
		}

		public static void LogError(object message) {
			System.Console.WriteLine("error: " + message);
		}
	}
}
