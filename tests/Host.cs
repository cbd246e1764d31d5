// Runs the console host as a player would: a fresh process on its own data folder, fed commands.
using System;
using System.Diagnostics;
using System.IO;
using System.Text.RegularExpressions;

static class Host
{
	/// <summary>From the start to the saved level, once the title shows Continue.</summary>
	public const string Continue = "wait 8; tap GUIContinue; wait 0.5; ";

	/// <summary>A data folder with these saved preferences (key=value lines).</summary>
	public static string Data(params string[] prefs)
	{
		string dir = Path.Combine(Path.GetTempPath(), "wigo-" + Guid.NewGuid().ToString("N"));
		Directory.CreateDirectory(dir);
		File.WriteAllLines(Path.Combine(dir, "PlayerPrefs.txt"), prefs);
		return dir;
	}

	public static string Prefs(string data) { return File.ReadAllText(Path.Combine(data, "PlayerPrefs.txt")); }

	/// <summary>What the host prints for the commands, separated by "; ", less the log lines.</summary>
	public static string Play(string data, string commands, string args = "")
	{
		var start = new ProcessStartInfo("dotnet", "player.dll --data " + data + " " + args)
		{
			WorkingDirectory = AppContext.BaseDirectory,
			RedirectStandardInput = true,
			RedirectStandardOutput = true,
		};
		using Process host = Process.Start(start);
		host.StandardInput.Write(commands.Replace("; ", "\n") + "\n");
		host.StandardInput.Close();
		string output = host.StandardOutput.ReadToEnd();
		host.WaitForExit();
		return Regex.Replace(output, "^log .*\n", "", RegexOptions.Multiline);
	}

	/// <summary>What was printed after the last time the line was.</summary>
	public static string After(string output, string line)
	{
		return output.Substring(output.LastIndexOf(line + "\n") + line.Length);
	}
}
