// Stand-ins for the services LS reaches: the ad networks, the maker's native plugin (full-screen ad, offer wall, analytics) and the app-start, review and quit prompts. Each prints what it is asked to do.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace com.webclap.unityLibraries {
	public partial class LS {
		public interface IAdParamSet {
		}

		public abstract class AdParamSet : IAdParamSet {
			public string key;
			public int x, y, width, height;
		}

		public class IMobileIconAd {
			public class ParamSet : AdParamSet {
				public int android_mediaId, android_spotId, iOS_mediaId, iOS_spotId, iconNums, size;
				public bool titleEnable;
			}
		}

		public class IMobileBannerAd {
			public class ParamSet : AdParamSet {
				public int android_mediaId, android_spotId, iOS_mediaId, iOS_spotId;
			}
		}

		public class WebclapWebViewAd {
			public class ParamSet : AdParamSet {
				public string url;
			}
		}

		public class AdManager {
			public class Ad {
				public readonly string key;
				public int x, y;
				public bool shown;

				public Ad(string key, int x, int y) {
					this.key = key;
					this.x = x;
					this.y = y;
				}

				public void Move(int newX, int newY) {
					x = newX;
					y = newY;
					Console.WriteLine("ad: " + key + " moved to (" + x + ", " + y + ")");
				}
			}

			static AdManager instance;
			internal readonly Dictionary<string, Ad> ads = new Dictionary<string, Ad>();

			public static AdManager GetInstance() {
				if (instance == null) instance = new AdManager();
				return instance;
			}

			public void Init(int mediaId) {
				Console.WriteLine("ad: initialized");
			}

			public void Add(IAdParamSet[] paramSets) {
				foreach (AdParamSet p in paramSets) ads[p.key] = new Ad(p.key, p.x, p.y);
			}

			public Ad Get(string key) {
				Ad ad;
				ads.TryGetValue(key, out ad);
				return ad;
			}

			// Shows those ads, and those alone.
			public void ShowSelect(string[] keys) {
				foreach (Ad ad in ads.Values) ad.shown = Array.IndexOf(keys, ad.key) >= 0;
				Console.WriteLine("ad: show " + string.Join(", ", keys));
			}

			public void HideAll() {
				foreach (Ad ad in ads.Values) ad.shown = false;
			}
		}

		public static class webclapUnityPlugin2 {
			public static float BASE_WIDTH = 720f;
			public static float BASE_HEIGHT = 1120f;

			public static void Initialize() {
				Console.WriteLine("plugin: initialized");
			}

			public static void setStageSizeFitBaseSize(GameObject camera) {
				Console.WriteLine("plugin: stage fitted to " + BASE_WIDTH + "x" + BASE_HEIGHT);
			}

			public static void initIMobileFullScreenAd(int androidMediaId, int androidSpotId, int iOSMediaId, int iOSSpotId, int publisherId) {
				Console.WriteLine("ad: full-screen ad ready");
			}

			public static void showIMobileFullScreenAd(int publisherId, int spotId) {
				Console.WriteLine("ad: full-screen ad shown");
			}

			public static void initialize_metaps(string iOSAppId, string androidAppId, string userId, bool testMode) {
				Console.WriteLine("offer wall: ready");
			}

			// The offer wall opens; here it grants nothing.
			public static void launchOfferWall_metaps(string userId, string scenarioId) {
				Console.WriteLine("offer wall: opened");
			}

			public static void startGoogleAnalyticsCombo(string trackingId, string appName) {
				Console.WriteLine("analytics: started");
			}

			public static void sendGoogleAnalyticsEvent(string category, string action, string label) {
				Console.WriteLine("analytics: " + category + " " + action + " " + label);
			}
		}

		public static class AppStartTimeRectangleAd {
			public static bool waitingFirstLoop;
		}

		public static class FiveStarReview {
			public static bool waitingFirstLoop;
		}

		public static class AppFinishTimeConfirmAd {
			// The quit-confirmation ad: the stand-in confirms, and the app quits.
			public static void Run() {
				Console.WriteLine("ad: quit-confirmation ad shown, quit confirmed");
				Application.Quit();
			}
		}
	}
}
