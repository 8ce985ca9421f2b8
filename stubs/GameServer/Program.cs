// Runs the game-server stand-in as a console program until Enter or Ctrl+C.
using System;

namespace GameServer
{
    public static class Program
    {
        public static void Main()
        {
            using (var server = Server.Start())
            {
                Console.WriteLine("Game server stand-in listening on " + server.Address + " (Enter to stop)");
                Console.ReadLine();
            }
        }
    }
}
