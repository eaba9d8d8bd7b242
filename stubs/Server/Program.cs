// Stand-in for the game's web server: `dotnet run --project stubs/Server -- ADS_FOLDER PORT [COUPON=LINK ...]`,
// where each COUPON=LINK names a coupon texture (its file name in the game's Coupons folder) and the link it opens.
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
				for (int i = 2; i < args.Length; i++)
				{
					int eq = args[i].IndexOf('=');
					if (eq > 0)
						server.CouponLinks[args[i].Substring(0, eq)] = args[i].Substring(eq + 1);
				}
				Console.WriteLine("Game server stand-in on " + server.BaseUrl + ", ads from " + folder);
				Thread.Sleep(Timeout.Infinite);
			}
		}
	}
}
