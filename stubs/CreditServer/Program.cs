// Stands in for the game's HTTP credit server and remote-config server: the console entry.
// dotnet run --project stubs/CreditServer -- [port=8787] [signKey=YOUR_SIGN_KEY]
using System;
using System.Threading;

namespace CreditServer
{
	public static class Program
	{
		public static void Main(string[] args)
		{
			int port = args.Length > 0 ? int.Parse(args[0]) : 8787;
			var server = new Server(args.Length > 1 ? args[1] : Server.DEFAULT_SIGN_KEY) { log = Console.Out };
			server.Start(port);
			Console.WriteLine("Credit server stand-in on " + server.url + "/ (Ctrl+C stops it)");
			Thread.Sleep(Timeout.Infinite);
		}
	}
}
