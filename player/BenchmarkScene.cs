using TMPro.Examples;
using UnityEngine;

/// <summary>
/// Builds the scene "Benchmark": Benchmark03 with its SpawnType and NumberOfNPC, and a font.
/// </summary>
public static class BenchmarkScene
{
    public static void Build(Assets assets, int spawnType, int numberOfNpc)
    {
        Benchmark03 benchmark = Ui.Add<Benchmark03>("Benchmark", null);
        benchmark.SpawnType = spawnType;
        benchmark.NumberOfNPC = numberOfNpc;
        benchmark.TheFont = assets.Font;
    }
}
