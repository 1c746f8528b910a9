using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// A fresh world for one test: the player started on its own save folder, its output read back.
/// </summary>
public sealed class World : IDisposable
{
    static readonly TextWriter Console0 = Console.Out;
    readonly StringWriter output = new StringWriter();
    int read;
    public readonly string DataPath;
    public readonly Player Player;

    public World(params string[] args) : this(Directory.CreateTempSubdirectory().FullName, args)
    {
    }

    public World(string dataPath, string[] args)
    {
        DataPath = Application.persistentDataPath = dataPath;
        Console.SetOut(output);
        UnityEngine.Random.InitState(1);
        Player = new Player(args);
    }

    public string SaveFile
    {
        get { return Path.Combine(DataPath, "playerDatav0_1.dat"); }
    }

    /// <summary>
    /// Types the commands and returns what was printed since the last call; no script may throw.
    /// </summary>
    public string Do(params string[] commands)
    {
        foreach (string command in commands)
            Player.Do(command);
        string printed = output.ToString().Substring(read);
        read += printed.Length;
        Assert.DoesNotContain("Exception", printed);
        return printed;
    }

    public string ToMissions(string tribe, string enemy)
    {
        return Do("click Start", "click " + tribe, "click Battlefield", "click " + enemy);
    }

    // Into the Game scene's first mission, until the unit picker opens.
    public string ToBattle(string tribe, string enemy)
    {
        return ToMissions(tribe, enemy) + Do("click Mission 1", "wait 3.2");
    }

    public void Dispose()
    {
        Console.SetOut(Console0);
    }
}
