// The LS library (com.webclap.unityLibraries.LS), written from its callers: sceneries, clicks, objects, images, easing and the black cover.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace com.webclap.unityLibraries {
	public partial class LS {
		public static bool debugMode;
		static GameObject layout;
		static GameObject blackCover;
		static UIAtlas atlas;

		public static void Set_LS_Layout(GameObject lsLayout) {
			layout = lsLayout;
			blackCover = lsLayout.transform.Find("LS_black").gameObject;
		}

		public static void Set_LS_AtlasFromHierarchy(UIAtlas lsAtlas) {
			atlas = lsAtlas;
		}

		// Hides every screen, initializes every scenery once, then shows the first scenery.
		public static void GameStart() {
			foreach (GameObject l in Control.layouts.Values) l.SetActive(false);
			foreach (GameObject l in Control.subLayouts.Values) l.SetActive(false);
			foreach (ISceneryBase script in Control.scripts.Values) script.Initialize();
			Control.changeScenery(Control.gameFirstSencery);
		}

		// Called every frame.
		public static void Loop() {
			if (AppStartTimeRectangleAd.waitingFirstLoop) {
				AppStartTimeRectangleAd.waitingFirstLoop = false;
				Console.WriteLine("ad: app-start rectangle ad shown");
			}
			if (FiveStarReview.waitingFirstLoop) {
				FiveStarReview.waitingFirstLoop = false;
				Console.WriteLine("review: five-star review prompt shown");
			}
			Easing.Advance();
			if (UnityEngine.Input.GetKeyDown(KeyCode.Escape) && Control.backKeyEvent != null) Control.backKeyEvent();
			if (Control.nowScenery != null) Control.scripts[Control.nowScenery].Loop();
		}

		public interface ISceneryBase {
			void Initialize();
			void OnChangeScenery();
			void Loop();
		}

		public class SceneryBase {
			public GameObject selfLayout;

			public SceneryBase(string layoutName) {
				selfLayout = GameObject.Find(layoutName);
			}

			public GameObject Find(string path) {
				Transform found = selfLayout.transform.Find(path);
				return found == null ? null : found.gameObject;
			}
		}

		public static class Control {
			public static Dictionary<string, GameObject> layouts = new Dictionary<string, GameObject>();
			public static Dictionary<string, GameObject> subLayouts = new Dictionary<string, GameObject>();
			public static Dictionary<string, ISceneryBase> scripts = new Dictionary<string, ISceneryBase>();
			public static string gameFirstSencery;
			internal static string nowScenery;
			internal static Action backKeyEvent;

			// Shows that scenery's layout alone, with no sub-layout, and lets its script take over.
			public static void changeScenery(string name) {
				foreach (KeyValuePair<string, GameObject> pair in layouts) pair.Value.SetActive(pair.Key == name);
				foreach (GameObject sub in subLayouts.Values) sub.SetActive(false);
				nowScenery = name;
				Effect.FadeAway();
				scripts[name].OnChangeScenery();
			}

			public static void SetBackKeyEvent(Action action) {
				backKeyEvent = action;
			}

			public static void SetChildrenActive(GameObject parent, bool active) {
				foreach (Transform child in parent.transform) {
					child.gameObject.SetActive(active);
					SetChildrenActive(child.gameObject, active);
				}
			}
		}

		public static class ClickEvent {
			public static void SetOnClickEvent(GameObject target, Action action, UIButtonMessage.Trigger trigger = UIButtonMessage.Trigger.OnClick) {
				UIButtonMessage message = target.GetComponent<UIButtonMessage>() ?? target.AddComponent<UIButtonMessage>();
				message.trigger = trigger;
				message.action = action;
			}

			public static void SetOnClickEvent(Transform target, Action action, UIButtonMessage.Trigger trigger = UIButtonMessage.Trigger.OnClick) {
				SetOnClickEvent(target.gameObject, action, trigger);
			}
		}

		public static class GameObjectUtils {
			// Every object under that one, active or not, by name.
			public static Dictionary<string, GameObject> FindAllChildrenGameObject(GameObject parent) {
				Dictionary<string, GameObject> found = new Dictionary<string, GameObject>();
				AddChildren(parent.transform, found);
				return found;
			}

			static void AddChildren(Transform parent, Dictionary<string, GameObject> found) {
				foreach (Transform child in parent) {
					found[child.gameObject.name] = child.gameObject;
					AddChildren(child, found);
				}
			}
		}

		public static class ImageUtils {
			public static void ChangeSprite(GameObject target, string spriteName) {
				target.GetComponent<UISprite>().spriteName = spriteName;
			}

			public static void ChangeSprite(Transform target, string spriteName) {
				ChangeSprite(target.gameObject, spriteName);
			}

			public static void ChangeAtlasTexture(GameObject atlasObject, string texturePath, string dataPath) {
				UIAtlas target = atlasObject.GetComponent<UIAtlas>();
				target.texture = Resources.Load<Texture2D>(texturePath);
				target.spriteData = Resources.Load<TextAsset>(dataPath);
			}

			// One digit a sprite, digits[0] the highest place; a leading zero shows the blank sprite.
			public static void SetImageNumbers(int value, Transform[] digits) {
				string text = value.ToString();
				for (int i = 0; i < digits.Length; i++) {
					int index = text.Length - digits.Length + i;
					ChangeSprite(digits[i], index < 0 ? "dummy" : "number_" + text[index]);
				}
			}
		}

		public static class Easing {
			public enum Type { Linear }

			class Run {
				public float duration, from, to, elapsed;
				public Action<float> onUpdate;
				public Action onComplete;
			}

			static readonly Dictionary<string, Run> runs = new Dictionary<string, Run>();

			// Over duration seconds of frames, hands onUpdate the value from "from" to "to", then calls onComplete once.
			public static void EasyStart(string name, Type type, float duration, float from, float to, Action<float> onUpdate, Action onComplete) {
				runs[name] = new Run { duration = duration, from = from, to = to, onUpdate = onUpdate, onComplete = onComplete };
			}

			internal static void Advance() {
				foreach (KeyValuePair<string, Run> pair in new List<KeyValuePair<string, Run>>(runs)) {
					Run run = pair.Value;
					Run current;
					if (!runs.TryGetValue(pair.Key, out current) || current != run) continue;
					run.elapsed += Time.deltaTime;
					float progress = Math.Min(run.elapsed / run.duration, 1f);
					run.onUpdate(run.from + (run.to - run.from) * progress);
					if (progress >= 1f) {
						runs.Remove(pair.Key);
						run.onComplete();
					}
				}
			}
		}

		public static class Effect {
			public static void InstantBlackOut() {
				blackCover.SetActive(true);
				blackCover.GetComponent<UISprite>().alpha = 1f;
			}

			internal static void FadeAway() {
				if (!blackCover.activeSelf) return;
				Easing.EasyStart("LS_blackCover", Easing.Type.Linear, 0.5f, 1f, 0f,
					(alpha) => blackCover.GetComponent<UISprite>().alpha = alpha,
					() => blackCover.SetActive(false));
			}
		}

		public static class Input {
			// The pointer in the layout's coordinates: BASE_WIDTH x BASE_HEIGHT, centre 0,0.
			public static Vector3 GetMousePosition() {
				Vector3 mouse = UnityEngine.Input.mousePosition;
				return new Vector3((mouse.x / Screen.width - 0.5f) * webclapUnityPlugin2.BASE_WIDTH, (mouse.y / Screen.height - 0.5f) * webclapUnityPlugin2.BASE_HEIGHT, 0f);
			}
		}
	}
}
