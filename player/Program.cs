using System;
using UnityEngine;

/// <summary>
/// dotnet run --project player [-- SCENE [ARGS]]: starts SCENE (default Menu) and reads one command a line
/// from standard input until "quit" or the end of input; then the application quits.
/// </summary>
public static class Program
{
    public static void Main(string[] args)
    {
        Player player = new Player(args);
        string line;
        while ((line = Console.ReadLine()) != null && player.Do(line))
        {
        }
        Engine.Quit();
    }
}
