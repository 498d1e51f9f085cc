using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Text;

namespace Escape.Tests {
	// Starts the built game as its own process, in a fresh folder of its own, feeds it commands and returns what it printed.
	public sealed class Player : IDisposable {
		/// <summary>
		/// Each Player has its own folder, so saves never pass between tests. Separate Play calls
		/// on one Player share the folder, and that is how the restart tests keep a save.
		/// </summary>
		public readonly string folder = Path.Combine(Path.GetTempPath(), "escape-test-" + Guid.NewGuid().ToString("N"));

		public Player() {
			Directory.CreateDirectory(folder);
		}

		// Commands, one a line; a line "@name" plays the commands of Data/name.txt.
		public string Play(string commands) {
			StringBuilder input = new StringBuilder();
			foreach (string line in commands.Split('\n')) {
				string command = line.Trim();
				// Lines are trimmed. An "@" line is replaced by the whole text of its file, so a
				// file's commands run where the line stood.
				input.AppendLine(command.StartsWith("@") ? File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "Data", command.Substring(1) + ".txt")) : command);
			}
			ProcessStartInfo start = new ProcessStartInfo("dotnet", "\"" + Path.Combine(AppContext.BaseDirectory, "Escape.dll") + "\"") {
				WorkingDirectory = folder,
				RedirectStandardInput = true,
				RedirectStandardOutput = true,
				StandardOutputEncoding = Encoding.UTF8,
				StandardInputEncoding = new UTF8Encoding(false),
				UseShellExecute = false,
			};
			using (Process game = Process.Start(start)) {
				game.StandardInput.Write(input.ToString());
				// Closing input tells the game no commands follow. The read below then waits for
				// all of its output.
				game.StandardInput.Close();
				string output = game.StandardOutput.ReadToEnd();
				game.WaitForExit();
				return output;
			}
		}

		// The title's Start, then taps through the opening story's eleven lines.
		public static readonly string Opening = "tap title_button_start\n" + Taps(11);

		public static string Taps(int count) {
			// Repeats the tap line count times. Taps(0) is empty.
			return new StringBuilder().Insert(0, "tap EventModeTapArea\n", count).ToString();
		}

		// What each "look" of a run printed, in order.
		public static string[] Looks(string output) {
			List<string> looks = new List<string>();
			// The text before the first look is dropped. Each look ends at the next "\n> " command
			// echo.
			foreach (string part in output.Split("\n> look\n")[1..]) looks.Add(part.Split("\n> ")[0]);
			return looks.ToArray();
		}

		public static string LastLook(string output) {
			string[] looks = Looks(output);
			// Output with no look gives an empty array, so this index is -1 and throws.
			return looks[looks.Length - 1];
		}

		// A saved game written as the player keeps it, for a state that play does not reach.
		public void Save(string prefs) {
			File.WriteAllText(Path.Combine(folder, "PlayerPrefs.txt"), prefs);
		}

		public void Dispose() {
			Directory.Delete(folder, true);
		}
	}
}
