/*
 * Runs the game from the console: each line of standard input goes to Game.Do and its printed text
 * is written out, until the game ends or input runs out.
 */
using System;

namespace Host
{
    public static class Program
    {
        // dotnet run --project host -- [--prefs FILE]; commands one a line on standard input.
        public static void Main(string[] args)
        {
            string prefs = Environment.GetEnvironmentVariable("PET_PREFS") ?? "pet.prefs";
            // A later --prefs wins; a trailing one with no value is ignored.
            for (int i = 0; i + 1 < args.Length; i++)
                if (args[i] == "--prefs")
                    prefs = args[i + 1];
            var game = new Game(prefs);
            string line;
            while (!game.Ended && (line = Console.ReadLine()) != null)
                Console.Write(game.Do(line));
            // Input ran out before the game ended, so it is quit here.
            if (!game.Ended)
                Console.Write(game.Do("quit"));
        }
    }
}
