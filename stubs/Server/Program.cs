// Stand-in for the game's web server: `dotnet run --project stubs/Server -- ADS_FOLDER PORT`.
using System;
using System.Threading;

namespace Server
{
	public static class Program
	{
		public static void Main(string[] args)
		{
			string folder = args.Length > 0 ? args[0] : "ads";
			int port = args.Length > 1 ? int.Parse(args[1]) : 8642;
			using (GameServer server = new GameServer(folder, port))
			{
				Console.WriteLine("Game server stand-in on " + server.BaseUrl + ", ads from " + folder);
				Thread.Sleep(Timeout.Infinite);
			}
		}
	}
}
