// Stand-in for the maker's hint-coin point server (LinkBlast): balances kept in PointServer.txt in the folder the player runs in; unreachable while the device has no connection.
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

namespace com.webclap.unityLibraries {
	public partial class LS {
		public class LinkBlastPointServerUtils {
			public enum PointUpResult { SUCCESS, CONNECTION_ERROR }

			const string fileName = "PointServer.txt";
			static LinkBlastPointServerUtils instance;

			public static LinkBlastPointServerUtils GetInstance() {
				if (instance == null) instance = new LinkBlastPointServerUtils();
				return instance;
			}

			static bool Reachable() {
				if (Application.internetReachability != NetworkReachability.NotReachable) return true;
				Console.WriteLine("point server: unreachable");
				return false;
			}

			static Dictionary<string, int> Balances() {
				Dictionary<string, int> balances = new Dictionary<string, int>();
				if (File.Exists(fileName)) {
					foreach (string line in File.ReadAllLines(fileName)) {
						string[] parts = line.Split('\t');
						balances[parts[0]] = int.Parse(parts[1]);
					}
				}
				return balances;
			}

			static void Save(Dictionary<string, int> balances) {
				List<string> lines = new List<string>();
				foreach (KeyValuePair<string, int> pair in balances) lines.Add(pair.Key + "\t" + pair.Value);
				File.WriteAllLines(fileName, lines);
			}

			static int Balance(Dictionary<string, int> balances, string userId) {
				int balance;
				return balances.TryGetValue(userId, out balance) ? balance : 0;
			}

			// The user's balance, or -1 where the server can't be reached.
			public int GetPointByServer(string userId, int n) {
				if (!Reachable()) return -1;
				int balance = Balance(Balances(), userId);
				Console.WriteLine("point server: balance " + balance);
				return balance;
			}

			public PointUpResult ServerPointUp(int points, string userId) {
				if (!Reachable()) return PointUpResult.CONNECTION_ERROR;
				Dictionary<string, int> balances = Balances();
				balances[userId] = Balance(balances, userId) + points;
				Save(balances);
				Console.WriteLine("point server: +" + points + ", balance " + balances[userId]);
				return PointUpResult.SUCCESS;
			}

			// Takes the points where the balance covers them; else takes nothing.
			public bool ServerPointUse(string userId, int points, string[] tags) {
				if (!Reachable()) return false;
				Dictionary<string, int> balances = Balances();
				int balance = Balance(balances, userId);
				if (balance < points) {
					Console.WriteLine("point server: " + points + " asked for " + tags[0] + ", balance " + balance + " does not cover it");
					return false;
				}
				balances[userId] = balance - points;
				Save(balances);
				Console.WriteLine("point server: -" + points + " for " + tags[0] + ", balance " + balances[userId]);
				return true;
			}
		}
	}
}
