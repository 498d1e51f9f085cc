// The LS library's globals, written from their callers: the device's id, the app's ids, and values saved through PlayerPrefs.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace com.webclap.unityLibraries {
	public partial class LS {
		public static class Globals {
			public static string UUID;
			public static string webclapAppId_android;
			public static string webclapAppId;
			public static string webclapAppCategory;
			public static string androidPackage;
			public static string appAppleId;

			// The device's id: made once, then kept in PlayerPrefs.
			public static void init() {
				UUID = PlayerPrefs.GetString("LS_UUID");
				if (UUID == string.Empty) {
					UUID = Guid.NewGuid().ToString("N");
					PlayerPrefs.SetString("LS_UUID", UUID);
					PlayerPrefs.Save();
				}
			}

			public static void SetWebclapAppIDs(string android, string iOS) {
				webclapAppId_android = android;
				webclapAppId = android;
			}

			// Named integer values, all kept under one PlayerPrefs key, saved at every write; one instance a key.
			public abstract class Saved {
				static readonly Dictionary<string, Saved> instances = new Dictionary<string, Saved>();
				readonly string prefsKey;
				readonly Dictionary<string, int> values = new Dictionary<string, int>();

				protected Saved(string prefsKey) {
					this.prefsKey = prefsKey;
					foreach (string pair in PlayerPrefs.GetString(prefsKey).Split(';', StringSplitOptions.RemoveEmptyEntries)) {
						string[] parts = pair.Split('=');
						values[parts[0]] = int.Parse(parts[1]);
					}
				}

				protected static T Instance<T>(string prefsKey, Func<string, T> create) where T : Saved {
					if (!instances.ContainsKey(prefsKey)) instances[prefsKey] = create(prefsKey);
					return (T)instances[prefsKey];
				}

				protected int Get(string key) {
					int value;
					return values.TryGetValue(key, out value) ? value : 0;
				}

				protected void Set(string key, int value) {
					values[key] = value;
					Save();
				}

				public void deleteAll() {
					values.Clear();
					Save();
				}

				void Save() {
					List<string> pairs = new List<string>();
					foreach (KeyValuePair<string, int> pair in values) pairs.Add(pair.Key + "=" + pair.Value);
					PlayerPrefs.SetString(prefsKey, string.Join(";", pairs));
					PlayerPrefs.Save();
				}
			}

			public class SavableBool : Saved {
				SavableBool(string prefsKey) : base(prefsKey) { }

				public static SavableBool GetInstance(string name) {
					return Instance("SavableBool_" + name, key => new SavableBool(key));
				}

				public bool this[string key] {
					get { return Get(key) != 0; }
					set { Set(key, value ? 1 : 0); }
				}
			}

			public class SavableInt : Saved {
				SavableInt(string prefsKey) : base(prefsKey) { }

				public static SavableInt GetInstance(string name) {
					return Instance("SavableInt_" + name, key => new SavableInt(key));
				}

				public int this[string key] {
					get { return Get(key); }
					set { Set(key, value); }
				}

				public int this[int key] {
					get { return this[key.ToString()]; }
					set { this[key.ToString()] = value; }
				}
			}
		}
	}
}
