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

			// Named integer values, all kept under one PlayerPrefs key, saved at every write.
			class Saved {
				readonly string prefsKey;
				readonly Dictionary<string, int> values = new Dictionary<string, int>();

				public Saved(string prefsKey) {
					this.prefsKey = prefsKey;
					foreach (string pair in PlayerPrefs.GetString(prefsKey).Split(';', StringSplitOptions.RemoveEmptyEntries)) {
						string[] parts = pair.Split('=');
						values[parts[0]] = int.Parse(parts[1]);
					}
				}

				public int Get(string key) {
					int value;
					return values.TryGetValue(key, out value) ? value : 0;
				}

				public void Set(string key, int value) {
					values[key] = value;
					Save();
				}

				public void Clear() {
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

			public class SavableBool {
				static readonly Dictionary<string, SavableBool> instances = new Dictionary<string, SavableBool>();
				readonly Saved saved;

				SavableBool(string name) {
					saved = new Saved("SavableBool_" + name);
				}

				public static SavableBool GetInstance(string name) {
					if (!instances.ContainsKey(name)) instances[name] = new SavableBool(name);
					return instances[name];
				}

				public bool this[string key] {
					get { return saved.Get(key) != 0; }
					set { saved.Set(key, value ? 1 : 0); }
				}

				public void deleteAll() {
					saved.Clear();
				}
			}

			public class SavableInt {
				static readonly Dictionary<string, SavableInt> instances = new Dictionary<string, SavableInt>();
				readonly Saved saved;

				SavableInt(string name) {
					saved = new Saved("SavableInt_" + name);
				}

				public static SavableInt GetInstance(string name) {
					if (!instances.ContainsKey(name)) instances[name] = new SavableInt(name);
					return instances[name];
				}

				public int this[string key] {
					get { return saved.Get(key); }
					set { saved.Set(key, value); }
				}

				public int this[int key] {
					get { return this[key.ToString()]; }
					set { this[key.ToString()] = value; }
				}

				public void deleteAll() {
					saved.Clear();
				}
			}
		}
	}
}
