// The example: it plays Unity's part for the scripts in src/. It starts at the splash, then runs
// the frames and takes the player's input as typed commands, one a line (see Game.Do).
using System;
using System.IO;
using UnityEngine;

public static class Program
{
    /// <param name="args">The scene the splash loads: Scene_Menu (the default) or Scene_MainMenu.</param>
    public static void Main(string[] args)
    {
        string prefs = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "unity-scripts-example", "PlayerPrefs.txt");
        Game.Start(args.Length > 0 ? args[0] : null, prefs);
        string line;
        while (!Game.quit && (line = Console.ReadLine()) != null)
        {
            Console.WriteLine("> " + line);
            Game.Do(line);
        }
        // Unity saves PlayerPrefs when the application quits.
        PlayerPrefs.Save();
    }
}
