using System.Diagnostics;
using System.Net;
using System.Net.Sockets;

/// <summary>
/// Runs the host as a player would: a script of console commands on standard input, in its own
/// process with its own data folders; the stub servers run in this process on a free port.
/// </summary>
public sealed class Play : IDisposable
{
	public readonly string Dir = Directory.CreateTempSubdirectory("game-test-").FullName;
	public readonly Dictionary<string, string> Env = new Dictionary<string, string>();
	public string Errors { get; private set; } = "";
	StubServer server;

	public Play(string language = "English")
	{
		Env["GAME_DATA_DIR"] = Path.Combine(Dir, "save");
		Env["GAME_CLOUD_DIR"] = Path.Combine(Dir, "cloud");
		Env["GAME_LANGUAGE"] = language;
		Env["GAME_SEED"] = "7";
		Env["GAME_HOSTS"] = "coupon.example=127.0.0.1:9,backup.example=127.0.0.1:9";
	}

	/// <summary>Commands that bring a returning player (the values set first) into the main scene,
	/// the day's free-charge popup closed.</summary>
	public static string ToMain(string set = "")
	{
		return "wait 2\ncall jUserData setShownTutorial true\n" + (set == "" ? "" : set.TrimEnd('\n') + "\n") +
			"call jUIManager gotoScene scMain\nwait 3\ncall midCheckManager clickedButton_Close\n";
	}

	/// <summary>Starts the stub servers and points the game's hosts at them.</summary>
	public Play WithServers()
	{
		var probe = new TcpListener(IPAddress.Loopback, 0);
		probe.Start();
		int port = ((IPEndPoint)probe.LocalEndpoint).Port;
		probe.Stop();
		server = StubServer.Start(port);
		Env["GAME_HOSTS"] = $"coupon.example=127.0.0.1:{port},backup.example=127.0.0.1:{port}";
		return this;
	}

	public void StopServers() { server?.Dispose(); server = null; }

	/// <summary>Runs the commands (one a line) and returns what the host printed.</summary>
	public string Run(string script)
	{
		var info = new ProcessStartInfo("dotnet", Path.Combine(AppContext.BaseDirectory, "Host.dll"))
		{
			RedirectStandardInput = true, RedirectStandardOutput = true, RedirectStandardError = true,
			StandardOutputEncoding = System.Text.Encoding.UTF8,
		};
		foreach (var kv in Env) info.Environment[kv.Key] = kv.Value;
		using var p = Process.Start(info);
		var err = p.StandardError.ReadToEndAsync();
		foreach (string line in (script.Replace("\r", "") + "\nquit").Split('\n'))
		{
			// "#sleep <seconds>", a comment to the host, lets real time pass (the servers' clock).
			if (line.StartsWith("#sleep ")) Thread.Sleep(TimeSpan.FromSeconds(double.Parse(line[7..])));
			p.StandardInput.WriteLine(line);
		}
		p.StandardInput.Close();
		string output = p.StandardOutput.ReadToEnd();
		if (!p.WaitForExit(120000)) p.Kill();
		Errors = err.Result;
		return output;
	}

	public void Dispose()
	{
		StopServers();
		try { Directory.Delete(Dir, true); } catch (IOException) { }
	}
}
