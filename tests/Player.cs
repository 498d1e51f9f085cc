using System;
using System.Diagnostics;
using System.IO;
using System.Text;

namespace Escape.Tests {
	// Starts the built game as its own process, in a fresh folder of its own, feeds it commands and returns what it printed.
	public sealed class Player : IDisposable {
		public readonly string folder = Path.Combine(Path.GetTempPath(), "escape-test-" + Guid.NewGuid().ToString("N"));

		public Player() {
			Directory.CreateDirectory(folder);
		}

		// Commands, one a line; a line "@name" plays the commands of Data/name.txt.
		public string Play(string commands) {
			StringBuilder input = new StringBuilder();
			foreach (string line in commands.Split('\n')) {
				string command = line.Trim();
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
				game.StandardInput.Close();
				string output = game.StandardOutput.ReadToEnd();
				game.WaitForExit();
				return output;
			}
		}

		// What the last "look" of a run printed.
		public static string LastLook(string output) {
			return output.Substring(output.LastIndexOf("> look"));
		}

		public void Dispose() {
			Directory.Delete(folder, true);
		}
	}
}
