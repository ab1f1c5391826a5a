/*
 * Stand-in for the game's server: `dotnet run --project stubs/GameServer [PORT]` serves the
 * scripts' user_c requests on http://localhost:PORT/ from settings.json beside the built server,
 * until it is killed. The port is the first argument, else the PORT environment variable, else
 * 5080. Tests start a Server in-process instead.
 */
using System;
using System.Threading;

namespace GameServer
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            string text = args.Length > 0 ? args[0] : Environment.GetEnvironmentVariable("PORT");
            int port = string.IsNullOrEmpty(text) ? 5080 : int.Parse(text);

            Server server = new Server(Settings.Load());
            server.Start(port);
            Console.WriteLine("Game server stand-in on " + server.Url);
            Thread.Sleep(Timeout.Infinite);
        }
    }
}
