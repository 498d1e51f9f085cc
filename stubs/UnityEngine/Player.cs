// Unity engine stand-in: the player. Builds the scene from Scene.txt, starts its components, runs frames and takes the user's commands on standard input.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;
using com.webclap.unityLibraries;

namespace UnityEngine {
	public static class Player {
		const int framesPerSecond = 30;
		static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();

		public static void Main() {
			Build(Path.Combine(AppContext.BaseDirectory, "Scene.txt"));
			// Only Start is called, once, and only on objects active at this moment; unlike Unity,
			// Awake never runs, and an object activated later never gets Start.
			CallAll("Start");
			Frame();
			string line;
			while (!Application.quitting && (line = Console.ReadLine()) != null) {
				line = line.Trim();
				if (line == string.Empty || line.StartsWith("#")) continue;
				Console.WriteLine("> " + line);
				Command(line);
			}
			PlayerPrefs.Save();
		}

		static void Build(string sceneFile) {
			Dictionary<string, GameObject> byPath = new Dictionary<string, GameObject>();
			foreach (string line in File.ReadAllLines(sceneFile)) {
				if (line.Trim() == string.Empty || line.StartsWith("#")) continue;
				string[] parts = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
				string path = parts[0];
				int slash = path.LastIndexOf('/');
				GameObject go = new GameObject(path.Substring(slash + 1));
				if (slash < 0) GameObject.roots.Add(go);
				else go.transform.SetParent(byPath[path.Substring(0, slash)].transform);
				byPath[path] = go;
				if (parts.Length == 1) go.AddComponent<UISprite>();
				for (int i = 1; i < parts.Length; i++) go.AddComponent(typeof(Player).Assembly.GetType(parts[i], true));
			}
		}

		static List<Transform> AllObjects() {
			List<Transform> all = new List<Transform>();
			foreach (GameObject root in GameObject.roots) all.AddRange(root.transform.SelfAndDescendants());
			return all;
		}

		// Calls that method on every component of every active object, as the engine calls Start and Update.
		static void CallAll(string methodName) {
			foreach (Transform t in AllObjects()) {
				if (!t.gameObject.activeInHierarchy) continue;
				foreach (Component c in t.gameObject.components.ToArray()) {
					MethodInfo m = Method(c.GetType(), methodName);
					if (m != null) Run(() => m.Invoke(c, null));
				}
			}
		}

		static MethodInfo Method(Type type, string name) {
			string key = type.FullName + "." + name;
			if (!methods.ContainsKey(key)) methods[key] = type.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
			return methods[key];
		}

		// As the engine does, an exception in a script is logged and the game goes on.
		static void Run(Action action) {
			try {
				action();
			} catch (TargetInvocationException e) {
				Console.WriteLine("exception: " + e.InnerException);
			}
		}

		static void Frame() {
			// Each frame moves game time on by exactly 1/30 second, unlike Unity, where deltaTime
			// follows real elapsed time; "wait 2" thus runs 60 frames.
			Time.deltaTime = 1f / framesPerSecond;
			Time.time += Time.deltaTime;
			CallAll("Update");
		}

		static void Command(string line) {
			string[] words = line.Split(' ', 2);
			string argument = words.Length > 1 ? words[1].Trim() : string.Empty;
			switch (words[0]) {
				case "tap":
					Tap(argument);
					break;
				case "back":
					Input.backKeyDown = true;
					Frame();
					Input.backKeyDown = false;
					break;
				case "wait":
					int frames = (int)Math.Round(float.Parse(argument, CultureInfo.InvariantCulture) * framesPerSecond);
					for (int i = 0; i < frames && !Application.quitting; i++) Frame();
					break;
				case "look":
					Look();
					break;
				case "network":
					Application.internetReachability = argument == "off" ? NetworkReachability.NotReachable : NetworkReachability.ReachableViaLocalAreaNetwork;
					Console.WriteLine("network: " + (argument == "off" ? "off" : "on"));
					break;
				default:
					Console.WriteLine("unknown command: " + line + " (tap NAME, back, wait SECONDS, look, network off, network on)");
					break;
			}
		}

		static bool OnScreen(Transform t) {
			for (; t != null; t = t.parent) {
				if (t.localPosition.x >= 1500f) return false;
			}
			return true;
		}

		// The finger on an object: the mouse button is down at its place for one frame, and the object gets NGUI's OnClick.
		static void Tap(string name) {
			List<Transform> named = AllObjects().FindAll(t => t.PathEndsWith(name));
			List<Transform> active = named.FindAll(t => t.gameObject.activeInHierarchy);
			List<Transform> onScreen = active.FindAll(OnScreen);
			if (named.Count == 0) {
				Console.WriteLine("tap: there is no " + name);
			} else if (active.Count == 0) {
				Console.WriteLine("tap: " + name + " is not active");
			} else if (onScreen.Count == 0) {
				Console.WriteLine("tap: " + name + " is off screen");
			} else if (onScreen.Count > 1) {
				Console.WriteLine("tap: " + name + " fits " + string.Join(", ", onScreen.ConvertAll(t => t.Path())));
			} else {
				Transform target = onScreen[0];
				float x = 0f, y = 0f;
				for (Transform t = target; t != null; t = t.parent) {
					x += t.localPosition.x;
					y += t.localPosition.y;
				}
				Input.mousePosition = new Vector3(x + Screen.width / 2f, y + Screen.height / 2f, 0f);
				Input.mouseDown = true;
				// OnClick goes straight to the one matched object through SendMessage, with no
				// raycast as NGUI makes, so nothing covering the object can block the tap.
				Run(() => target.gameObject.SendMessage("OnClick"));
				Frame();
				Input.mouseDown = false;
			}
		}

		// Prints the screen: each active layout with its objects on screen, their sprites and texts, and the ads shown.
		static void Look() {
			GameObject camera = GameObject.roots.Find(r => r.name == "Camera");
			foreach (Transform layout in camera.transform) {
				if (!layout.gameObject.activeInHierarchy) continue;
				Console.WriteLine("[" + layout.gameObject.name + "]");
				int prefix = layout.Path().Length + 1;
				foreach (Transform t in layout.SelfAndDescendants()) {
					if (t == layout || !t.gameObject.activeInHierarchy || !OnScreen(t)) continue;
					string shown = "  " + t.Path().Substring(prefix);
					UILabel label = t.GetComponent<UILabel>();
					UISprite sprite = t.GetComponent<UISprite>();
					if (label != null) shown += " \"" + label.text.Replace("\n", "\\n") + "\"";
					if (sprite != null && sprite.spriteName != string.Empty) shown += " = " + sprite.spriteName;
					if (sprite != null && sprite.alpha < 1f) shown += " (alpha " + sprite.alpha.ToString("0.00", CultureInfo.InvariantCulture) + ")";
					Console.WriteLine(shown);
				}
			}
			List<string> ads = new List<string>();
			foreach (LS.AdManager.Ad ad in LS.AdManager.GetInstance().ads.Values) {
				if (ad.shown) ads.Add(ad.key + " (" + ad.x + ", " + ad.y + ")");
			}
			Console.WriteLine("ads: " + (ads.Count == 0 ? "none" : string.Join(", ", ads)));
		}
	}
}
