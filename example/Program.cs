// The start: builds the scene, then runs the player's typed commands from standard input, one a line,
// printing what the screen shows after each. Saved values are kept in playerprefs.txt in the working
// folder, or at the path given as the first argument.
using System;

public static class Program
{
    public static void Main(string[] args)
    {
        var player = new Player(GameScene.Launch(args.Length > 0 ? args[0] : "playerprefs.txt"));
        Console.WriteLine(Player.usage);
        Console.WriteLine(player.Status());
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            if (line.Trim().Length > 0)
            {
                Console.WriteLine(player.Do(line));
            }
        }
    }
}
