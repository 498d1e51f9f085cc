// Unity engine stand-in: saved values, kept in PlayerPrefs.txt in the folder the player runs in.
using System.Collections.Generic;
using System.IO;

namespace UnityEngine {
	public static class PlayerPrefs {
		const string fileName = "PlayerPrefs.txt";
		static Dictionary<string, string> values;

		static Dictionary<string, string> Values {
			get {
				if (values == null) {
					values = new Dictionary<string, string>();
					if (File.Exists(fileName)) {
						foreach (string line in File.ReadAllLines(fileName)) {
							int tab = line.IndexOf('\t');
							if (tab > 0) values[line.Substring(0, tab)] = line.Substring(tab + 1);
						}
					}
				}
				return values;
			}
		}

		public static int GetInt(string key, int defaultValue = 0) {
			string value;
			// Ints and strings share one table, so GetInt parses whatever string is stored and
			// throws on one that is not a number; Unity keeps the two types apart.
			return Values.TryGetValue(key, out value) ? int.Parse(value) : defaultValue;
		}

		public static void SetInt(string key, int value) {
			Values[key] = value.ToString();
		}

		public static string GetString(string key, string defaultValue = "") {
			string value;
			return Values.TryGetValue(key, out value) ? value : defaultValue;
		}

		public static void SetString(string key, string value) {
			Values[key] = value;
		}

		public static void Save() {
			List<string> lines = new List<string>();
			foreach (KeyValuePair<string, string> pair in Values) lines.Add(pair.Key + "\t" + pair.Value);
			File.WriteAllLines(fileName, lines);
		}
	}
}
