// The host program: starts the game and taps each button named on the command line, e.g.
//   dotnet run --project Play -- StartBtn
// After each tap the game runs on for two seconds and the open screen and its texts are printed.
// Progress is kept in PlayerPrefs.txt beside the program between runs.
using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
    public static int Main(string[] args)
    {
        PlayerPrefs.FilePath = Path.Combine(AppContext.BaseDirectory, "PlayerPrefs.txt");
        Scene.Build();
        Scene.Run(1);
        Console.WriteLine(Scene.Show());
        foreach (string name in args)
        {
            Button button = Scene.FindButton(name);
            if (button == null)
            {
                Console.WriteLine("No button named " + name + " is showing.");
                return 1;
            }
            Console.WriteLine("> " + name);
            button.onClick.Invoke();
            Scene.Run(2);
            Console.WriteLine(Scene.Show());
        }
        return 0;
    }
}
