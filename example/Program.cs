using System;

namespace Synthesis.Example
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            Game game = new Game(args.Length > 0 ? args[0] : Game.ShippedData);
            Console.Write(game.Frame());
            string line;
            while ((line = Console.ReadLine()) != null && line.Trim() != "quit")
            {
                Console.WriteLine("> " + line);
                Console.Write(game.Command(line));
            }
        }
    }
}
