// Runs StubServer on GAME_SERVER_PORT (default 8780) until the process is killed.
public static class Program
{
	public static void Main()
	{
		var env = Environment.GetEnvironmentVariable("GAME_SERVER_PORT");
		var port = int.TryParse(env, out var p) ? p : 8780;
		StubServer.Start(port);
		Console.Error.WriteLine($"stub servers on 127.0.0.1:{port}");
		Thread.Sleep(Timeout.Infinite);
	}
}
